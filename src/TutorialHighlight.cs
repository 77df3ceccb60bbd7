using UnityEngine;

/// <summary>
/// Marker that points at what a tutorial step is about.
/// </summary>
public class TutorialHighlight : MonoBehaviour {
    public void Show(Vector3 position) {
        transform.position = position;
        gameObject.SetActiveRecursively(true);
    }

    public void Hide() {
        gameObject.SetActiveRecursively(false);
    }
}

using UnityEngine;

/// <summary>
/// Base of a tutorial step: the hero entering shows its text and starts listening; Desactive ends it.
/// </summary>
public abstract class TutorialTrigger : MonoBehaviour {
    public string textKey;
    public bool pause;
    public Transform highlightPosition;

    public virtual void OnTriggerEnter(Collider other) {
        if(!other.GetComponent<Character>())
            return;

        TutorialInfo.Instance.Show(textKey, pause, highlightPosition.position);
        AddEvent();
    }

    protected virtual void Desactive() {
        RemoveEvent();
        TutorialInfo.Instance.Hide();
        collider.enabled = false;
    }

    protected abstract void AddEvent();
    protected abstract void RemoveEvent();
}

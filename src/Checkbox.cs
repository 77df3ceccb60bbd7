using UnityEngine;

/// <summary>
/// Shows or hides its check mark child.
/// </summary>
public class Checkbox : MonoBehaviour
{
	public GameObject checkMark;

	public void Check()
	{
		checkMark.SetActiveRecursively(true);
	}

	public void Uncheck()
	{
		checkMark.SetActiveRecursively(false);
	}
}

using UnityEngine;

/// <summary>
/// A difficulty level: the forward speed that IMovement.OnLevelUpdated applies.
/// </summary>
[System.Serializable]
public class Level {
	public float speed;
}

using UnityEngine;

/// <summary>
/// Marks the light-ray effect; Transforming switches its renderer.
/// </summary>
public class Godrays : MonoBehaviour {
}

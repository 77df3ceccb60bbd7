/*
 * Assigns the configured material to this object's renderer once, at start.
 */
using UnityEngine;

public class UpdateMaterial : MonoBehaviour {
    public Material material;
    
    void Start () {
		transform.renderer.material = material;
    }
    
    void Update () {
    }
}

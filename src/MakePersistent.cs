/*
 * Keeps the attached GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class MakePersistent : MonoBehaviour 
{
    void Awake () 
    {
        DontDestroyOnLoad (this.gameObject);
	}

}

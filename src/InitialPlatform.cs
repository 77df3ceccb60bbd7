/*
 * One second after being enabled, destroys every RandomEquip object under this platform via
 * Spawner.Destroy, unless RandomEquip.UseRandomEquipInGame() returns true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(Platform))]
public class InitialPlatform : MonoBehaviour 
{
    public Platform platform;

    private void OnEnable() 
    {
        StartCoroutine(Delete());
    }

    private IEnumerator Delete() 
    {
        // Each enable starts a fresh wait; deactivating the GameObject stops a pending one.
        yield return new WaitForSeconds(1.0f);
        if(RandomEquip.UseRandomEquipInGame()) 
        {
            yield break;
        }

        List<RandomEquip> randomEquips = GetComponentsInChildren<RandomEquip>().ToList<RandomEquip>();
        randomEquips.ForEach(c => Spawner.Destroy(c.gameObject));
    }
}

/*
 * On start, spawns one prefab instance per mission. It copies each mission's title, description,
 * icon and completion check into that instance's UIMission. It stores every object in the scroll
 * list's sceneItems, then enables the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionsManager : MonoBehaviour
{
	public GameObject prefab;

    public UIScrollList scrollList;
	
	// Use this for initialization
	void Start ()
	{
		List<Mission> missions = MissionManager.AllMissions();
		
		this.scrollList.sceneItems = new GameObject[missions.Count];
		
		for (int i = 0; i < missions.Count; ++i)
		{
			Mission mission = missions[i];
			GameObject obj = Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity);
			
			UIMission uimission = obj.GetComponent<UIMission>();
			
			uimission.Title = mission.Title;
			uimission.Description = mission.Description;
			uimission.Icon = mission.Icon;
			
			if (mission.Completed)
			{
				// Only completed missions are checked; the others keep whatever check state the
				// prefab has.
				uimission.Check( true );
			}
			
			this.scrollList.sceneItems[i] = uimission.gameObject;
		}

		// The list is enabled only after every slot in sceneItems is filled.
		this.scrollList.enabled = true;
	}
}

using UnityEngine;

/// <summary>
/// Base of the in-game part of an equipment.
/// </summary>
public class EquipInGame : MonoBehaviour {
	public int level;

	protected bool isActive;

	/// <summary>False when already active.</summary>
	public virtual bool Active (int newLevel) {
		if(isActive)
			return false;
		level = newLevel;
		isActive = true;
		return true;
	}

	/// <summary>False when not active.</summary>
	public virtual bool Desactive () {
		if(!isActive)
			return false;
		isActive = false;
		return true;
	}
}

using UnityEngine;

/// <summary>
/// Changes to the hero from items and equipment: invincibility, lives, starting boost, continue,
/// and the equipped equipment's in-game part.
/// </summary>
public class AvatarChangesManager : MonoBehaviour {
	public static AvatarChangesManager Instance;

	/// <summary>Whether the continue popup is offered at death.</summary>
	public static bool CanContinue { get; private set; }

	public float naturesEssenceTime = 5;
	public VisualMod[] visualMods = new VisualMod[0];
	public StartingBoost startingBoost;
	public Boots boots;
	public Extension extension;

	void Awake () {
		Instance = this;
		// The mods read their defaults from the hero's mesh in their Start.
		foreach(VisualMod mod in visualMods)
			mod.Character = ((Character)FindObjectOfType(typeof(Character))).meshs.running.GetComponentInChildren<Renderer>().gameObject;
	}

	public static void EnableNaturesEssence () {
		EnableNaturesEssence(Instance.naturesEssenceTime);
	}

	/// <summary>
	/// Comet mode and the visual mods for that many seconds; a new call restarts the time.
	/// </summary>
	public static void EnableNaturesEssence (float time) {
		Character.Instance.CometMode = true;
		foreach(VisualMod mod in Instance.visualMods)
			mod.Apply();
		Instance.CancelInvoke("DisableNaturesEssence");
		Instance.Invoke("DisableNaturesEssence", time);
	}

	void DisableNaturesEssence () {
		Character.Instance.CometMode = false;
		foreach(VisualMod mod in visualMods)
			mod.Disapply();
	}

	public static void EnableExtraLife (int lives) {
		LifeManager.Instance.lives += lives;
	}

	public static void EnableStartingBoost (int level) {
		Instance.startingBoost.Active(level);
	}

	public static void EnableContinue (bool enable) {
		CanContinue = enable;
	}

	/// <summary>
	/// The equipped equipment's part is active while running; every other part is not.
	/// </summary>
	public void SelectAttackEquip () {
		EquipmentItemData equip = InventoryDispatcher.EquippedEquipment();
		bool running = equip != null && Character.Instance.mode == Character.Mode.Running;
		Select(boots, running && equip.group == ItemData.ItemGroup.Boots, equip);
		Select(extension, running && equip.group == ItemData.ItemGroup.Extension, equip);
	}

	static void Select (EquipInGame part, bool on, EquipmentItemData equip) {
		if(on)
			part.Active(equip.level);
		else
			part.Desactive();
	}
}

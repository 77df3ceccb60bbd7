/*
 * Lists the languages a region serves and, in Awake, indexes its child fonts by material so
 * GetFont can look them up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Region : MonoBehaviour {
	public List<SystemLanguage> languages;
	
	[HideInInspector] public RegionFont[] fonts;	
	public Dictionary<Material, RegionFont> dicFonts;
		
	void Awake() {
		fonts = GetComponentsInChildren<RegionFont>();
		dicFonts = new Dictionary<Material, RegionFont>();
		foreach (RegionFont f in fonts)
			dicFonts.Add(f.material, f);
	}
}

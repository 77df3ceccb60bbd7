/*
 * Picks a language, matches it to a child Region, and loads a translation table that static
 * helpers read through the Instance singleton. Start must run first: it gathers regions, chooses
 * the device or inspector language (English when no region lists it), retargets that region's font
 * materials, then parses the "Language" resource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager : MonoBehaviour {
	private static LanguageManager instance;
	public SystemLanguage systemLanguage;
	public bool detectSystemLanguage;
	public Dictionary<string, Dictionary<SystemLanguage, string>> texts;
	
	protected Region[] regions;
	protected Region myRegion;
	
	/// <summary>
	/// Searches the scene when read before Awake has set the field.
	/// </summary>
	public static LanguageManager Instance {
		get {
			if (instance == null)
				instance = (LanguageManager)FindObjectOfType(typeof(LanguageManager));
			return instance;
		}
	}
	
	void Awake() {
		instance = this;
	}
	
	void Start() {
		regions = GetComponentsInChildren<Region>();
		
		InitLanguage();
		LoadTexts();
	}
	
	protected void InitLanguage() {
		if (detectSystemLanguage)
			systemLanguage = Application.systemLanguage;

		myRegion = FindRegion(systemLanguage);

		if (myRegion == null) {
			systemLanguage = SystemLanguage.English;
			myRegion = FindRegion(systemLanguage);
		}
		
		foreach (RegionFont regionFont in myRegion.fonts)
			regionFont.UpdateMaterial();
	}
	
	protected Region FindRegion(SystemLanguage myLanguage) {
		foreach (Region region in regions) {
			foreach (SystemLanguage language in region.languages) {
				if (language == myLanguage)
					return region;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Row 0 names SystemLanguages after its first column; each later row is a key, then one text
	/// per header language in the same column order. "|" stands for a comma, so the row
	/// "TITLE,Hi|there" under the header "Key,English" stores "Hi,there" for English.
	/// </summary>
	protected void LoadTexts() {
		texts = new Dictionary<string, Dictionary<SystemLanguage, string>>();
		
		TextAsset file = (TextAsset) Resources.Load("Language");
		
		string[] lines = file.text.Split('\n');
		
		string[] splitLanguages = lines[0].Split(',');
		List<SystemLanguage> languages = new List<SystemLanguage>();
		for (int i = 1; i < splitLanguages.Length; i++) {
			SystemLanguage language = (SystemLanguage) Enum.Parse(typeof(SystemLanguage), splitLanguages[i]);
			languages.Add(language);
		}
		
		for (int i = 1; i < lines.Length; i++) {
			string line = lines[i];
			string[] textToLang = line.Split(',');
			
			Dictionary<SystemLanguage, string> languageDicText = new Dictionary<SystemLanguage, string>();
			
			// A repeated key is logged and its row dropped, so the first occurrence is kept.
			if (texts.ContainsKey(textToLang[0])) {
				Debug.LogError("Chave duplicada: " + textToLang[0] +", line "+ i);
				continue;
			}
			
			texts.Add(textToLang[0], languageDicText);
			for (int j = 1; j < textToLang.Length; j++) {
				string text = textToLang[j].Replace("|",",");
				languageDicText.Add(languages[j-1], text);
			}
		}
	}
	
	public static string GetText(string textKey) {		
		if (Instance == null)
			return string.Empty;
		
		Dictionary<SystemLanguage, string> languageTexts;
		string text = string.Empty;
		bool hasKey = false;
		
		// A missing key and a missing language both end in a logged error and an empty string.
		if (Instance.texts.TryGetValue(textKey, out languageTexts))
			hasKey = languageTexts.TryGetValue(Instance.systemLanguage, out text);
		
		if (hasKey) {
			// Turns a stored backslash-n pair into a real line break.
			text = text.Replace("\\n", "\n");
			return text;
		}
		
		if (textKey == string.Empty)
			textKey = "NULL";
		Debug.LogError("Texto nao encontrado: " + textKey);
		return string.Empty;
	}
	
	public static RegionFont GetFont(Material material) {		
		if (Instance == null)
			return null;

		RegionFont font;
		// Gives null when the region registers no font for this material.
		Instance.myRegion.dicFonts.TryGetValue(material, out font);
		return font;
	}
	
	public static string GetRegionName() {
		return Instance.myRegion.name;	
	}
}

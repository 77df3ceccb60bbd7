/*
 * Checks localisation. A LanguageManager with English and Chinese regions, each carrying a
 * RegionFont, feeds texts and font settings into SpriteText, buttons, toggles and LanguageDiffs
 * placements. A temporary language table checks how rows are read and which problems are logged.
 * Manager builds the regions with size, line spacing and character spacing of 2, 3 and 1. Text
 * makes a SpriteText drawn with a given material, and Key also binds a text key.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LanguageTests : SceneTest {
	/// <summary>
	/// Texts drawn with this material count as using the region font; its mainTexture becomes the
	/// chosen region's atlas, named after the language.
	/// </summary>
	static Material font = new Material("Font");

	static void Manager() {
		LanguageManager m = Scenes.Add<LanguageManager>(null, "LanguageManager");
		m.detectSystemLanguage = true;
		foreach(SystemLanguage l in new[] { SystemLanguage.English, SystemLanguage.Chinese }) {
			Region r = Scenes.Add<Region>(m.gameObject, l + "");
			r.languages = new List<SystemLanguage> { l };
			RegionFont f = Scenes.Add<RegionFont>(r.gameObject, "Font");
			f.material = font;
			f.atlas = new Texture2D { name = l + "" };
			f.characterSizeMultipler = 2;
			f.lineSpacing = 3;
			f.characterSpacing = 1;
		}
	}

	static SpriteText Text(GameObject parent, string name, Material m) {
		SpriteText t = Scenes.Add<SpriteText>(parent, name);
		t.gameObject.AddComponent<MeshRenderer>().sharedMaterial = m;
		return t;
	}

	static LanguageText Key(string key) {
		LanguageText t = Text(null, key, font).gameObject.AddComponent<LanguageText>();
		t.textKey = key;
		return t;
	}

	[Fact]
	public void LocalisedText() {
		// French has no region, and the test expects the English one to be chosen.
		Application.systemLanguage = SystemLanguage.French;
		Manager();
		LanguageText flaps = Key("TutorialFlaps");
		flaps.toUpper = true;
		SpriteText plain = Text(null, "Plain", new Material("Other"));
		// This text uses another material, so its character size stays 1 while the region-font
		// texts get 2.
		plain.gameObject.AddComponent<LanguageFontAdjust>();
		UIButton button = Scenes.Add<UIButton>(null, "Button");
		button.width = 2;
		button.height = 10;
		button.spriteText = Text(button.gameObject, "Label", font);
		// Labels typed in the editor are replaced.
		button.stateLabels[0] = "Play";
		LanguageButton lb = button.gameObject.AddComponent<LanguageButton>();
		lb.textKey = "On";
		// The colour applies to state label 1 only; every label becomes a colour string followed
		// by the text.
		lb.colors = new[] { new LanguageButton.ColorChange { stateLabel = 1, color = Color.red } };
		UIStateToggleBtn toggle = Scenes.Add<UIStateToggleBtn>(null, "Toggle");
		toggle.stateLabels = new[] { "On", "Off" };
		toggle.spriteText = Text(toggle.gameObject, "Label", font);
		LanguageToogleButton lt = toggle.gameObject.AddComponent<LanguageToogleButton>();
		lt.textKey = "On";
		lt.colors = lb.colors;
		// The toggle's state 1 gets the Off key, while its other states keep On.
		lt.otherTexts = new[] { new LanguageToogleButton.Text { stateLabel = 1, textKey = "Off" } };
		LanguageDiffs moved = Scenes.Add<LanguageDiffs>(null, "Moved"), kept = Scenes.Add<LanguageDiffs>(null, "Kept");
		// Only the English region is active, so moved gets offset (1, 2) and scale 2 while kept
		// stays at the origin.
		moved.regions = new[] { "English" };
		kept.regions = new[] { "Chinese" };
		moved.offset = kept.offset = new Vector2(1, 2);
		moved.sizeMultipler = kept.sizeMultipler = 2;
		Scenes.Live();
		Play(0.02f);

		SpriteText text = flaps.GetComponent<SpriteText>();
		Assert.Equal("English YOU ARE A BIRD NOW!\nTAP THE JUMP BUTTON TO FLAP YOUR WINGS. 2 3 1", string.Join(" ", font.mainTexture.name, text.Text, text.characterSize, text.lineSpacing, plain.characterSize));
		string white = Color.white.ToString();
		Assert.Equal(new[] { white + "On", Color.red + "On", white + "On", white + "On" }, button.stateLabels);
		// Text 4 wide, room 1.6.
		Assert.Equal(0.4f, button.spriteText.transform.localScale.x, 4);
		Assert.Equal(new[] { white + "On", Color.red + "Off" }, toggle.stateLabels);
		Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(2, 2, 2), Vector3.zero }, new[] { moved.transform.position, moved.transform.localScale, kept.transform.position });
	}

	[Fact]
	public void Language_TableRules() {
		// The table is overwritten for this test and restored in the finally block even if set-up
		// throws.
		string file = System.AppContext.BaseDirectory + "Resources/Language.txt";
		string real = System.IO.File.ReadAllText(file);
		SpriteText missing;
		try {
			// Rows: a header, A with "one|two", a duplicate A, and a row with no columns. The '|'
			// reads back as a comma, the first A wins, the duplicate is logged, and the short row
			// gives no text.
			System.IO.File.WriteAllText(file, "Key,English,Chinese\nA,one|two,x\nA,dup,y\nShort\n");
			Manager();
			missing = Key("Nope").GetComponent<SpriteText>();
			// Set beforehand so the check shows that a missing key clears the text to "".
			missing.text = "old";
			Scenes.Live();
			Play(0.02f);
		} finally {
			System.IO.File.WriteAllText(file, real);
		}
		Assert.Equal("one,two", LanguageManager.GetText("A"));
		Assert.Equal("", missing.Text + LanguageManager.GetText("Short"));
		// Only the log lines starting with "Ch" or "Te" are kept for the comparison.
		Assert.Equal(new[] { "Chave duplicada: A, line 2", "Texto nao encontrado: Nope", "Texto nao encontrado: Short" }, Host.Logs.FindAll(l => l.StartsWith("Ch") || l.StartsWith("Te")));
	}
}

/*
 * Builds each toggle state's label from a colour and a text: the colour comes from the first
 * matching ColorChange, else defaultColor, and the text from the first otherTexts entry for that
 * state, else the current sprite text.
 */
using System;

public class LanguageToogleButton : LanguageButton {
	public Text[] otherTexts;

	protected override void UpdateStateLabels() {
		UIStateToggleBtn toggleButton = (UIStateToggleBtn)button;
		
		for (int i = 0; i < toggleButton.stateLabels.Length; i++) {
			UnityEngine.Color color = defaultColor;
			
			foreach (ColorChange colorChange in colors) {
				if (i != colorChange.stateLabel)
					continue;
				color = colorChange.color;
				break;
			}
			
			string text = spriteText.text;
			
			foreach (Text t in otherTexts) {
				if (i != t.stateLabel)
					continue;
				text = LanguageManager.GetText(t.textKey);
				break;
			}
			
			// The colour goes before the text.
			toggleButton.stateLabels[i] = color + text;
			// State 0 also tints the visible sprite text.
			if (i == 0) spriteText.SetColor(color);
		}
	}
	
	[Serializable] public class Text {
		public int stateLabel;
		public string textKey;
	}
}

/*
 * Shows the translated text for textKey on a SpriteText, optionally upper-cased, and can shrink it
 * to fit a maximum width. Init runs once, guarded by hasInited, and only translates at start when
 * both updateText and translateOnStart are set.
 */
using System.Collections;
using UnityEngine;

public class LanguageText : LanguageFontAdjust {
	public string textKey;
	public bool toUpper;
	public bool translateOnStart = true;

	[SerializeField] private bool usingMaxWidth;
	[SerializeField] private float maxTextWidth;
	
	protected override void Start() {
		if (hasInited)
			return;
		
		Init();
	}
		
	public override void Init() {
		if (hasInited)
			return;

		FindReferences();
		UpdateTextProperties();
		
		if (updateText && translateOnStart)
			UpdateText(false);
				
		hasInited = true;
	}
	
	public void UpdateTextKey(string textKey) {
		this.textKey = textKey;
		UpdateText(false);
	}

	protected override void FindReferences() {
		if (!spriteText)
			spriteText = GetComponent<SpriteText>();
	}

	protected void UpdateText(bool onceTime) {
		if (!hasInited)
			FindReferences();

		string text = LanguageManager.GetText(textKey);
		
		if (toUpper)
			text = text.ToUpper();
		
		spriteText.Text = text;
		spriteText.CalcSize();
		
		if (usingMaxWidth)
			StartCoroutine(AdjustWidth());
		
		if (onceTime)
			updateText = false;
	}
	
	/// <summary>
	/// Waits a frame so the mesh holds the new text, then scales uniformly: a width of 4 against a
	/// maximum of 2 gives scale 0.5. Narrower text leaves the current scale unchanged.
	/// </summary>
	public IEnumerator AdjustWidth() {
		yield return null;

		Mesh textMesh = spriteText.GetComponent<MeshFilter>().sharedMesh;
		float textWidth = textMesh.bounds.size.x;
		if ( textWidth > maxTextWidth) {
			float newScale = maxTextWidth / textWidth;
			spriteText.transform.localScale = new Vector3(newScale, newScale, newScale);
		}
	}
}

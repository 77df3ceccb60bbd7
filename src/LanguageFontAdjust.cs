/*
 * Swaps a SpriteText to the region font mapped to its current material, adjusting spacing and
 * size. Init runs once, on Start or when another script calls it first.
 */
using UnityEngine;

public class LanguageFontAdjust : MonoBehaviour {

	protected SpriteText spriteText;
	protected bool hasInited = false;
	protected bool updateText = true;

	protected virtual void Start()
	{
		if(hasInited)
			return;

		Init();
	}

	public virtual void Init()
	{
		// The guard keeps the size multiplier from compounding, since each pass multiplies the
		// current character size.
		if(hasInited)
			return;

		FindReferences();
		UpdateTextProperties();

		hasInited = true;
	}

	protected virtual void FindReferences()
	{
		if(!spriteText)
			spriteText = GetComponent<SpriteText>();
	}

	protected void UpdateTextProperties()
	{
		RegionFont font = LanguageManager.GetFont(spriteText.renderer.sharedMaterial);

		// No mapped font leaves the text untouched.
		if(!font)
			return;

		spriteText.SetFont(font.coordinates, font.material);
		spriteText.SetLineSpacing(font.lineSpacing);
		spriteText.characterSpacing = font.characterSpacing;
		spriteText.SetCharacterSize(spriteText.characterSize * font.characterSizeMultipler);

		spriteText.CalcSize();
	}
}

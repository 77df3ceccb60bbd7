/*
 * Localizes a button's label: after the base text setup it copies the text, tinted per state, into
 * each UIButton state label, then optionally shrinks the text to fit the button.
 */
using UnityEngine;
using System;

public class LanguageButton : LanguageText
{
	[Serializable]
	public class ColorChange
	{
		public int stateLabel;
		public Color color;
	}

	protected AutoSpriteControlBase button;

	public ColorChange[] colors;

	public bool adjustSize = true;

	public Color defaultColor = Color.white;

	public override void Init()
	{
		base.Init();

		UpdateStateLabels();

		if(adjustSize)
			AdjustSize();
	}

	protected override void FindReferences()
	{
		if(!button)
			button = GetComponent<AutoSpriteControlBase>();

		if(!spriteText)
			spriteText = button.spriteText;
	}

	/// <summary>
	/// The control must be a UIButton or the cast throws. Per state index, the first ColorChange
	/// with that stateLabel wins, else defaultColor: with only {1, red} and three states, states 0
	/// and 2 get defaultColor. Only state 0's color also tints the visible text.
	/// </summary>
	protected virtual void UpdateStateLabels()
	{
		UIButton uiButton = (UIButton)button;

		for(int i = 0; i < uiButton.stateLabels.Length; i++)
		{
			Color color = defaultColor;

			foreach(ColorChange cc in colors)
			{
				if(i == cc.stateLabel)
				{
					color = cc.color;
					break;
				}
			}

			uiButton.stateLabels[i] = color + spriteText.text;

			if(i == 0)
				spriteText.SetColor(color);
		}
	}


	/// <summary>
	/// Scales the text uniformly to fit 80% of the button; 160-wide text on a 100-wide button gets
	/// 80/160 = 0.5. If both sides overflow, the height ratio, assigned last, is kept.
	/// </summary>
	protected virtual void AdjustSize()
	{
		Mesh mesh = spriteText.GetComponent<MeshFilter>().sharedMesh;

		float tWidth = mesh.bounds.size.x;
		float tHeight = mesh.bounds.size.y;
		float bWidth = button.width - (button.width * 0.2f);
		float bHeight = button.height - (button.height * 0.2f);

		if (tWidth > bWidth)
		{
			float s = bWidth / tWidth;
			spriteText.transform.localScale = new Vector3(s, s, s);
		}

		if (tHeight > bHeight)
		{
			float s = bHeight / tHeight;
			spriteText.transform.localScale = new Vector3(s, s, s);
		}
	}
}

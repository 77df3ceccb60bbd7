/*
 * Displays one mission: title, description, icon checkbox and coins marker, each an optional child
 * object. Awake caches their components, and setters skip unassigned parts.
 */
using UnityEngine;

public class UIMission : MonoBehaviour
{
	public GameObject title;
	public GameObject description;
	public GameObject icon;
	public GameObject coins;

	private LanguageFontAdjust titleFontAdjust;
	private SpriteText titleSpriteText;

	private LanguageFontAdjust descriptionFontAdjust;
	private SpriteText descriptionSpriteText;

	private Renderer iconRenderer;
	private Checkbox iconCheckbox;

	private SpriteText coinsSpriteText;

	public string Title
	{
		set
		{
			if(!title)
				return;
			
			// Runs the font swap before the text is set; Init applies it only on its first call.
			titleFontAdjust.Init();
			titleSpriteText.Text = value;
		}
	}

	public string Description
	{
		set
		{
			if(!description)
				return;
			
			descriptionFontAdjust.Init();
			descriptionSpriteText.Text = value;
		}
	}

	public Material Icon
	{
		set
		{
			// Returns when icon is unassigned, since Awake cached no renderer for it.
			if(!icon)
				return;	

			iconRenderer.material = value;
		}
	}

	void Awake()
	{
		if(title)
		{
			titleFontAdjust = title.GetComponent<LanguageFontAdjust>();
			titleSpriteText = title.GetComponent<SpriteText>();
		}

		if(description)
		{
			descriptionFontAdjust = description.GetComponent<LanguageFontAdjust>();
			descriptionSpriteText = description.GetComponent<SpriteText>();
		}

		if(icon)
		{
			iconRenderer = icon.transform.renderer;
			iconCheckbox = icon.GetComponent<Checkbox>();
		}
	}

	/// <summary>
	/// Needs an icon with a Checkbox component, as Awake does not check for one.
	/// </summary>
	public void Check(bool check)
	{
		if(check)
		{
			iconCheckbox.Check();
		}
		else
		{
			iconCheckbox.Uncheck();
		}
	}

	public void ShowCoins(bool active)
	{
		if(coins)
			coins.SetActiveRecursively(active);
	}
}

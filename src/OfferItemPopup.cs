using UnityEngine;

/// <summary>
/// Offers the item highlighted in the store before a new run; closing it raises OnClose.
/// </summary>
public class OfferItemPopup : MonoBehaviour
{
	public event System.Action OnClose;

	public SpriteText text;

	/// <summary>Shows the first highlighted item that has an offer text, else closes at once.</summary>
	public void TryToOpen()
	{
		foreach (ItemData data in InventoryDispatcher.Instance.items) {
			if (data.highlightInStore && !string.IsNullOrEmpty(data.offerItemDescription)) {
				gameObject.SetActiveRecursively(true);
				text.Text = LanguageManager.GetText(data.offerItemDescription);
				return;
			}
		}
		Close();
	}

	/// <summary>The close button's handler.</summary>
	public void Close()
	{
		gameObject.SetActiveRecursively(false);
		if (OnClose != null)
			OnClose();
	}
}

/*
 * Abstract MonoBehaviour base for list entries that show an item's name, description and icon
 * through sprite components; subclasses supply the text setup and unequip behaviour.
 */
using UnityEngine;

public abstract class Invetory : MonoBehaviour
{
    public ItemData itemData;
	public SpriteText itemName
    {
        get;
        set;
    }
	public SpriteText itemDescription
    {
        get;
        set;
    }
	public SimpleSprite icon
    {
        get;
        set;
    }

    abstract public void Init(string name, string description, string price);
    abstract public void Init(string name, string description);
	abstract public void Unequip();
}

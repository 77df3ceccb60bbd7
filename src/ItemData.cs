/*
 * Holds the inspector-set data for one purchasable item: its group, texts, icon material, two
 * prices and a store highlight flag.
 */
using UnityEngine;

public class ItemData : MonoBehaviour
{
    public enum ItemGroup
    {
        Amulet,
        Glove,
        Mask,
        Boots,
        Trampoline,
        Extension,
        Fairy,
        ExtraLife,
        Boost1,
        Boost2,
        Boost3,
        Bird,
        Wudi,
        None,
    }

    public ItemGroup group;
    public string itemName;
    public string description;
    public string offerItemDescription;
    public Material icon;
    public float normalPrice;
    public float thumbstarPrice;
    public bool highlightInStore;

	public float price
    {
        get
        {
            // price always returns normalPrice, and thumbstarPrice is not read here.
            return normalPrice;
        }
    }
}

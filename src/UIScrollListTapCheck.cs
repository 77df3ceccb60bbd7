/*
 * Turns a press and release on the same scroll-list item into a selection. Update records the item
 * and pointer position on press and checks both on release. A confirmed tap notifies the scroll
 * list, then runs the item's Item or Equipment handler.
 */
using UnityEngine;

public class UIScrollListTapCheck : MonoBehaviour
{
	private bool pressed;
	private UIListItem itemPressed;
	private Vector3 initPosition;
	private Camera mainCamera;
	private UIScrollList scrollList;

	void Start()
	{
		mainCamera = Camera.main;
		scrollList = GetComponent<UIScrollList>();
    }

    UIListItem GetListItem()
    {
        // Uses the first collider hit and accepts it only when the UIListItem is on that same
        // object.
        var ray = mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            UIListItem item = hit.collider.GetComponent<UIListItem>();
            if (item)
				return item;
        }
        return null;
    }

	private void CancelTap()
	{
		itemPressed = null;
		pressed = false;
	}

	void Update()
	{
		if(!pressed)
		{
			// A press that misses every list item is discarded at once.
			pressed = Input.GetMouseButtonDown(0);

			if(pressed)
			{
                UIListItem item = GetListItem();
                if (!item)
					pressed = false;
				else
				{
					itemPressed = item;
					initPosition = Input.mousePosition;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
            UIListItem itemSelected = GetListItem();

			// Squared distances avoid a square root. With a threshold of 10, a move of (6, 8)
			// gives 100, not greater than 100, so it still counts as a tap.
			if((Vector3.SqrMagnitude(initPosition - Input.mousePosition) > scrollList.dragThreshold * scrollList.dragThreshold) || itemSelected != itemPressed)
			{
				CancelTap();
				return;
			}


			scrollList.DidSelect(itemPressed);
                   
            scrollList.PointerReleased();

                   
            // Item takes precedence; Equipment is tried only when no Item is present.
            Item itemComponent = itemPressed.GetComponent<Item>();
            if(itemComponent){
                itemComponent.ClickMe();
            } else {
                Equipment equipmentComponent = itemPressed.GetComponent<Equipment>();
                if(equipmentComponent){
                    equipmentComponent.ClickMe();
                }
            }

			CancelTap();
		}
	}
}

/*
 * One inventory slot of the backpack screen. It shows an item's icon or stays empty, and a click
 * toggles its own selection, swaps its background sprite and reports itself through
 * CellSelectChangedEvent. The owning window numbers the slots, listens to the event, and fills or
 * clears each slot. Clicks on an empty slot are ignored, so only a slot that holds an item can
 * become selected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class BackpackCell : MonoBehaviour , IPointerClickHandler{
    /// <summary>
    /// Raised after each accepted click with this cell; the listener decides which cell stays
    /// active.
    /// </summary>
    public Action<BackpackCell> CellSelectChangedEvent;
    public int ID;
    public Image BackCell;
    public Image ItemImage;
    public Text ItemCount;
    public Sprite SelectedImage;
    public Sprite DefaultImage;

    public BackpackObject backpackObject;
    public bool IsSelected;

    /// <summary>
    /// Only resets the selection flag; the background sprite is left as it is.
    /// </summary>
    public void Init()
    {
        IsSelected = false;
    }

    public void SetBackpackObject(BackpackObject bpo)
    {
        backpackObject = bpo;
        ItemImage.sprite = bpo.icon;
        ItemImage.enabled = true;
        // The count text is blanked both when filling and when clearing, so Value is never
        // displayed here.
        ItemCount.text = string.Empty;
    }

    public void Clear()
    {
        backpackObject = null;
        ItemImage.sprite = null;
        ItemImage.enabled = false;
        ItemCount.text = string.Empty;
        // Clear resets the background but not IsSelected; callers that need a full reset set the
        // flag themselves.
        BackCell.sprite = DefaultImage;
    }
    /// <summary>
    /// Shows the selected sprite while the cell is selected, and the default one otherwise.
    /// </summary>
    IEnumerator StartSelecting()
    {
        BackCell.sprite = IsSelected ? SelectedImage : DefaultImage;
        yield return null;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Empty slots cannot be selected, so the listener always receives a cell that holds an
        // item.
        if (backpackObject == null)
            return;
        IsSelected = !IsSelected;
        // The coroutine is started by its name as a string, so renaming StartSelecting would break
        // this call.
        StartCoroutine("StartSelecting");
        if (CellSelectChangedEvent != null)
        {
            CellSelectChangedEvent(this);
        }
    }
}

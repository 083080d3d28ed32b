/*
 * Runs the backpack screen. It keeps the item list, mirrors it into a fixed array of cells, and
 * tracks the one selected cell, showing the action buttons while a cell is selected. Init must run
 * first, because it creates the list and numbers the cells 0, 1, 2, so that a cell's ID equals the
 * list index it displays. Every add or removal rebuilds all cells from the list, and using or
 * throwing acts on ActiveCell, then removes the entry and deselects. Saving drops icons, so
 * loading looks them up again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackWindow : MonoBehaviour {
    public BackpackCell[] Cells;
    /// <summary>
    /// Item i is shown in Cells[i]; AddItem never lets the list grow past Cells.Length.
    /// </summary>
    List<BackpackObject> BackPackItems;
    public BackpackCell ActiveCell;
    public GameObject Buttons;

    public Player player;

    public void Init()
    {
        BackPackItems = new List<BackpackObject>();
        int id = -1;
        foreach (var cell in Cells)
        {
            // Pre-increment makes the first ID 0.
            cell.ID = ++id;
            cell.Init();
            cell.CellSelectChangedEvent += SelectedCellsChanged;
        }
    }

	public void RefreshCells()
    {
        // Everything is cleared first so that cells past the end of a shorter list end up empty.
        // For example, after index 1 is removed from three items, the other two shift to cells 0
        // and 1 and cell 2 is cleared.
        ClearCells();
        for (int i = 0; i < BackPackItems.Count; i++)
        {
            Cells[i].SetBackpackObject(BackPackItems[i]);
        }
    }

    public void ClearCells()
    {
        foreach (var item in Cells)
        {
            item.IsSelected = false;
            item.Clear();    
        }
    }

    /// <summary>
    /// There are three cases. With nothing active, the clicked cell becomes active and the buttons
    /// show. A different cell replaces the old one, which is deselected and has its sprite reset
    /// here because it gets no click of its own. The same cell clicked again clears ActiveCell and
    /// hides the buttons.
    /// </summary>
    public void SelectedCellsChanged(BackpackCell activecell)
    {
        if (ActiveCell == null)
        {
            ActiveCell = activecell;
            Buttons.SetActive(true);
        }
        else
        {
            if (ActiveCell != activecell)
            {
                ActiveCell.IsSelected = false;
                ActiveCell.BackCell.sprite = ActiveCell.DefaultImage;
                ActiveCell = activecell;
                Buttons.SetActive(true);
            }
            else
            {
                Buttons.SetActive(false);
                ActiveCell = null;
            }
        }
    }
    public void UseItem()
    {
        // ActiveCell is set by an earlier click on a filled cell. After the removal, calling
        // SelectedCellsChanged with the same cell takes its third branch, which hides the buttons
        // and clears ActiveCell.
        UseItem(ActiveCell.backpackObject);
        RemoveItem(ActiveCell.ID);
        SelectedCellsChanged(ActiveCell);
    }

    public void ThrowItem()
    {
        // The item spawns one unit in front of the player and is pushed along SeeDirection with a
        // factor of 600.
        DropController.Instance.DropItem(ActiveCell.backpackObject, player.transform.position +player.transform.forward, player.SeeDirection * 600);
        RemoveItem(ActiveCell.ID);
        SelectedCellsChanged(ActiveCell);
    }




    public void RemoveItem(int id)
    {
        // The id works as a list index because cell IDs follow the list order.
        BackPackItems.RemoveAt(id);
        RefreshCells();
    }

    

    public void AddItem(BackpackObject obj)
    {
        // The full check comes first, so even an item that would stack is refused once the count
        // equals the number of cells.
        if (BackPackItems.Count == Cells.Length)
        {
            Debug.Log("Рюкзак полон");
            return;
        }
        switch (obj.type)
        {
            case Tags.Ak47:
            case Tags.Granade:
            case Tags.M16:
            case Tags.Pistol:
            case Tags.Rocket:
            case Tags.Shotgun:
            case Tags.Skorpion:
            case Tags.UMP45:
                {
                    // Weapon types stack: a weapon whose type is already held adds its Value to
                    // the existing entry and takes no new cell. For example, 30 plus 90 gives one
                    // entry holding 120.
                    BackpackObject checkobj = BackPackItems.Find(x => x.type == obj.type);
                    if (checkobj != null)
                        checkobj.Value += obj.Value;
                    else
                        BackPackItems.Add(obj);
                    break;
                }
            default:
                {
                    BackPackItems.Add(obj);
                    break;
                }
        }
        RefreshCells();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }



    /// <summary>
    /// Types not listed here have no effect, yet the callers still remove the item afterwards.
    /// </summary>
    public void UseItem(BackpackObject obj)
    {
        switch (obj.type)
        {
            case Tags.Aid:
                {
                    player.AddHealth(obj.Value);
                    break;
                }
            case Tags.Conserve:
                {
                    player.AddSatiety(obj.Value);
                    break;
                }
            case Tags.RadiationCure:
                {
                    // Radiation is lowered by passing the negated Value.
                    player.AddRadiation(-obj.Value);
                    break;
                }
            case Tags.Ak47:
            case Tags.Granade:
            case Tags.M16:
            case Tags.Pistol:
            case Tags.Rocket:
            case Tags.Shotgun:
            case Tags.Skorpion:
            case Tags.UMP45:
                {
                    player.UseWeapon(obj);
                    break;
                }
        }
    }
    public void UseItemFromCode(BackpackObject obj)
    {

        // Picks the first cell holding that type. If nothing matches, nothing is used and ActiveCell
        // keeps whatever it held before.
        foreach (var item in Cells)
        {
            if (item.backpackObject != null && item.backpackObject.type == obj.type)
            {
                ActiveCell = item;
                break;
            }
        }
        // ActiveCell may still hold an earlier selection when no cell matched, so the type is
        // checked again before anything is used.
        if (ActiveCell != null && ActiveCell.backpackObject.type == obj.type)
        {
            UseItem(ActiveCell.backpackObject);
            RemoveItem(ActiveCell.ID);
            // Unlike the button path, the selection is reset directly here rather than through
            // SelectedCellsChanged.
            Buttons.SetActive(false);
            ActiveCell.IsSelected = false;
            ActiveCell = null;
        }
    }
    /// <summary>
    /// Only type and Value are written for each entry, and the list order is kept.
    /// </summary>
    public List<BackpackObjectForSave> GetBackPackItemsForSave()
    {
        List<BackpackObjectForSave> listOfbackpack = new List<BackpackObjectForSave>();
        foreach (var item in BackPackItems)
        {
            BackpackObjectForSave newBackObj = new BackpackObjectForSave(item);
            listOfbackpack.Add(newBackObj);
        }
        return listOfbackpack;
    }
    

    /// <summary>
    /// Takes the last saved entry, if any, adds it and uses it at once, then removes it from the
    /// passed list. The remaining entries replace the backpack.
    /// </summary>
    public void LoadOldBackPackFromSave(List<BackpackObjectForSave> oldBackpack)
    {
        
        if (oldBackpack.Count > 0)
        {
            BackpackObject usedItem = oldBackpack[oldBackpack.Count - 1];
            AddItem(usedItem);
            UseItemFromCode(usedItem);
            // The passed list itself is shortened, so the caller also sees one entry fewer.
            oldBackpack.RemoveAt(oldBackpack.Count-1);
        }

        List<BackpackObject> newBackpack = new List<BackpackObject>();

        foreach (var oldItem in oldBackpack)
        {
            BackpackObject newbpo = oldItem;
            // Icons are not saved, so each one is taken from the StaticData entry of the same
            // type.
            newbpo.icon = StaticData.Backpackobjects.Find(x => x.type == oldItem.type).icon;
            newBackpack.Add(newbpo);
        }

        BackPackItems = newBackpack;

       RefreshCells();
    }

}

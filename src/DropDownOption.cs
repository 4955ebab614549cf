/*
 * One entry of a DropDownMenu. It shows hover and pressed textures and, on release, either toggles
 * the menu or makes itself the menu's selectedOption and closes the list.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(GUITexture))]
[Serializable]
public class DropDownOption : MonoBehaviour
{
    public DropDownMenu dropDownMenu;
    public Texture defaultTexture;
    public Texture hoverTexture;
    public Texture selectedTexture;
    private bool selectedOption;
    public virtual void OnMouseEnter()
    {
        if (!this.selectedOption)
        {
            this.guiTexture.texture = this.hoverTexture;
        }
    }
    public virtual void OnMouseExit()
    {
        this.guiTexture.texture = this.defaultTexture;
    }
    public virtual void OnMouseDown()
    {
        if (!this.selectedOption)
        {
            this.guiTexture.texture = this.selectedTexture;
        }
    }
    public virtual void OnMouseUp()
    {
        // While the list is closed the visible option is marked selected, so a click on it opens
        // the list; while open, every option is unselected, so a click picks it.
        if (this.selectedOption)
        {
            this.dropDownMenu.OnMouseUp();
        }
        else
        {
            this.guiTexture.texture = this.hoverTexture;
            this.dropDownMenu.selectedOption = this;
            this.dropDownMenu.HideList();
        }
    }
    public virtual void Select(bool isSelected)
    {
        this.selectedOption = isSelected;
    }
}

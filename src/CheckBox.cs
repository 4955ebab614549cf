/*
 * Toggle drawn with a GUITexture. The selected flag holds the state, and each mouse event picks
 * one of four textures from that state and from whether the pointer is over the box. Start shows
 * the checked texture only for a box selected in the inspector; otherwise the texture already
 * assigned stays. A completed click flips the state and sends checkedMessage or uncheckedMessage
 * to the receiver.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(GUITexture))]
[Serializable]
public class CheckBox : MonoBehaviour
{
    public Texture defaultTexture;
    public Texture hoverTexture;
    public Texture checkedTexture;
    public Texture hoverCheckedTexture;
    public GameObject receiver;
    public string checkedMessage = "";
    public string uncheckedMessage = "";
    public bool selected;
    private GUITexture thisGUITexture;
    public virtual void Start()
    {
        this.thisGUITexture = (GUITexture) this.GetComponent(typeof(GUITexture));
        if (this.selected)
        {
            this.thisGUITexture.texture = this.checkedTexture;
        }
    }
    public virtual void OnMouseEnter()
    {
        if (this.selected)
        {
            this.thisGUITexture.texture = this.hoverCheckedTexture;
        }
        else
        {
            this.thisGUITexture.texture = this.hoverTexture;
        }
    }
    public virtual void OnMouseExit()
    {
        if (this.selected)
        {
            this.thisGUITexture.texture = this.checkedTexture;
        }
        else
        {
            this.thisGUITexture.texture = this.defaultTexture;
        }
    }
    /// <summary>
    /// While the button is held, the box previews the state a click would produce, using the
    /// non-hover texture of the opposite state.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (this.selected)
        {
            this.thisGUITexture.texture = this.defaultTexture;
        }
        else
        {
            this.thisGUITexture.texture = this.checkedTexture;
        }
    }
    public virtual void OnMouseUp()
    {
        // A release off the box keeps the state, and OnMouseExit has already shown it; over the
        // box the state flips and a hover texture follows.
        if (!this.thisGUITexture.HitTest(Input.mousePosition))
        {
            return;
        }
        // The state flips only here, after HitTest confirms the pointer is still on the box, so a
        // press dragged off and released changes nothing.
        this.selected = !this.selected;
        if (this.selected)
        {
            this.thisGUITexture.texture = this.hoverCheckedTexture;
        }
        else
        {
            this.thisGUITexture.texture = this.hoverTexture;
        }
        if (this.receiver)
        {
            if (this.selected)
            {
                this.receiver.SendMessage("Message", this.checkedMessage);
            }
            else
            {
                this.receiver.SendMessage("Message", this.uncheckedMessage);
            }
        }
    }
}

/*
 * Swaps a GUITexture between default, hover and pressed textures as the mouse enters, leaves,
 * presses and releases. On a release over the button it sends a message to a receiver. The
 * mouseOver flag, set on enter and cleared on exit, decides both the texture after release and
 * whether the message is sent.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(GUITexture))]
[Serializable]
public class Button : MonoBehaviour
{
    public Texture defaultTexture;
    public Texture hoverTexture;
    public Texture clickedTexture;
    public GameObject receiver;
    public string message = "";
    private GUITexture thisGUITexture;
    private bool mouseOver;
    public virtual void Start()
    {
        this.thisGUITexture = (GUITexture) this.GetComponent(typeof(GUITexture));
    }
    public virtual void OnMouseEnter()
    {
        this.thisGUITexture.texture = this.hoverTexture;
        this.mouseOver = true;
    }
    public virtual void OnMouseExit()
    {
        this.thisGUITexture.texture = this.defaultTexture;
        this.mouseOver = false;
    }
    public virtual void OnMouseDown()
    {
        this.thisGUITexture.texture = this.clickedTexture;
    }
    public virtual void OnMouseUp()
    {
        if (this.mouseOver)
        {
            this.thisGUITexture.texture = this.hoverTexture;
        }
        else
        {
            this.thisGUITexture.texture = this.defaultTexture;
        }
        // A release over the button calls the receiver's method named "Message", passing this
        // button's message string; with no receiver, or off the button, only the texture changes.
        if (this.receiver && this.mouseOver)
        {
            this.receiver.SendMessage("Message", this.message);
        }
    }
    /// <summary>
    /// A button disabled while hovered or pressed shows its default texture again when re-enabled.
    /// </summary>
    public virtual void OnDisable()
    {
        this.thisGUITexture.texture = this.defaultTexture;
    }
}

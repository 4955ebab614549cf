/*
 * While the object is dragged, moves it by the mouse's motion, converted from pixels to viewport
 * units through the main camera, and clamps x and y to 0–1.
 */
using System;
using UnityEngine;
[Serializable]
public class ClickAndDrag : MonoBehaviour
{
    private Vector3 mousePos;
    public virtual void OnMouseDown()
    {
        this.mousePos = Input.mousePosition;
    }
    public virtual void OnMouseDrag()
    {
        Vector3 pos = Input.mousePosition - this.mousePos;
        pos = Camera.main.ScreenToViewportPoint(pos);
        this.transform.position = this.transform.position + pos;
        Vector3 clampedPos = this.transform.position;
        clampedPos.x = Mathf.Clamp(clampedPos.x, 0, 1);
        clampedPos.y = Mathf.Clamp(clampedPos.y, 0, 1);
        this.transform.position = clampedPos;
        // Storing the position each frame makes every step relative to the previous frame rather
        // than to the press.
        this.mousePos = Input.mousePosition;
    }
}

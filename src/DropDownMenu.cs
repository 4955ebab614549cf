/*
 * Drop-down list of DropDownOption objects stacked above or below the menu's own GUITexture. While
 * closed, only selectedOption is shown, moved to the menu's height and marked selected. ShowList
 * spaces the options one menu-height apart in the chosen direction and marks each unselected;
 * HideList closes the list again. Clicks on the menu toggle between the two, and options call back
 * into the menu to change the choice.
 */
using System;
using System.Collections;
using UnityEngine;
[RequireComponent(typeof(GUITexture))]
[Serializable]
public class DropDownMenu : MonoBehaviour
{
    public DropDownOption[] options;
    public DropDownOption selectedOption;
    public listDirection direction = listDirection.Down;
    private bool isListOpen;
    public virtual IEnumerator Start()
    {
        this.HideList();
        yield return new WaitForEndOfFrame();
        // After the frame ends, the selected option is shown again at the menu's height and, if it
        // has an AutoScaleGUIText, rescaled.
        this.selectedOption.gameObject.guiTexture.enabled = true;
        float yPos = this.transform.position.y;
        Vector3 optionPosition = this.selectedOption.gameObject.transform.position;
        optionPosition.y = yPos;
        this.selectedOption.gameObject.transform.position = optionPosition;
        this.selectedOption.Select(true);
        if (this.selectedOption.gameObject.GetComponent(typeof(AutoScaleGUIText)))
        {
            ((AutoScaleGUIText) this.selectedOption.gameObject.GetComponent(typeof(AutoScaleGUIText))).Scale();
        }
    }
    public virtual void OnMouseUp()
    {
        if (!this.isListOpen)
        {
            this.ShowList();
        }
        else
        {
            this.HideList();
        }
    }
    public virtual void ShowList()
    {
        // The menu's pixel height in viewport units, e.g. 30 px on a 600 px screen is 0.05, so
        // option i sits (i+1)*0.05 away.
        float yOffset = Camera.main.ScreenToViewportPoint(new Vector3(0, this.guiTexture.GetScreenRect().height, 0)).y;
        for (int i = 0; i < this.options.Length; i++)
        {
            listDirection currentDirection = this.direction;
            if (currentDirection == listDirection.Down)
            {
                Vector3 optionPosition = this.options[i].gameObject.transform.position;
                optionPosition.y = this.transform.position.y - yOffset * (i + 1);
                this.options[i].gameObject.transform.position = optionPosition;
            }
            else
            {
                if (currentDirection == listDirection.Up)
                {
                    Vector3 optionPosition = this.options[i].gameObject.transform.position;
                    optionPosition.y = this.transform.position.y + yOffset * (i + 1);
                    this.options[i].gameObject.transform.position = optionPosition;
                }
            }
            // Copying the menu's pixelInset.y aligns each option's pixel inset with the menu's.
            float insetY = this.guiTexture.pixelInset.y;
            Rect optionInset = this.options[i].gameObject.guiTexture.pixelInset;
            optionInset.y = insetY;
            this.options[i].gameObject.guiTexture.pixelInset = optionInset;
            this.options[i].gameObject.guiTexture.enabled = true;
            // Marking each option unselected makes a click on it pick that option rather than
            // toggle the list.
            this.options[i].Select(false);
        }
        this.isListOpen = true;
    }
    public virtual void HideList()
    {
        for (int i = 0; i < this.options.Length; i++)
        {
            // Hiding every option before re-showing selectedOption keeps it visible even when it
            // is also in the options array.
            this.options[i].gameObject.guiTexture.enabled = false;
        }
        this.selectedOption.gameObject.guiTexture.enabled = true;
        float yPos = this.transform.position.y;
        Vector3 optionPosition = this.selectedOption.gameObject.transform.position;
        optionPosition.y = yPos;
        this.selectedOption.gameObject.transform.position = optionPosition;
        this.selectedOption.Select(true);
        this.isListOpen = false;
    }
}

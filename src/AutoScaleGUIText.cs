/*
 * Keeps a GUIText's transform scale, font size and pixel offset in step with the screen size,
 * measured against a reference resolution set in the inspector. Start applies the default scale
 * and font size and treats the reference size as the current size. With keepAspectRatio it also
 * stores what fraction of the reference screen the text covers. It then places the object through
 * SetAnchor. Update calls Scale whenever the screen size differs from the last size recorded.
 * Scale either fits the text into the largest box of the reference aspect ratio or stretches each
 * axis by the ratio of new to old screen size, then records the new size.
 */
using System;
using UnityEngine;
[ExecuteInEditMode]
[RequireComponent(typeof(GUIText))]
[Serializable]
public class AutoScaleGUIText : MonoBehaviour
{
    /// <summary>
    /// Reference resolution in pixels that the default scale and font size were set for; zero for
    /// either of these, or for defaultFontSize, turns scaling off.
    /// </summary>
    public int defaultScreenWidth;
    public int defaultScreenHeight;
    /// <summary>
    /// Assigned to the transform's x and y scale in Start before any measuring, so every later
    /// factor multiplies from these values.
    /// </summary>
    public float defaultScaleX;
    public float defaultScaleY;
    public int defaultFontSize;
    /// <summary>
    /// Offsets in viewport units used by SetAnchor: xOffset is added at the left anchors and
    /// subtracted at the center and right ones; yOffset is subtracted at the top and middle anchors
    /// and added at the bottom ones.
    /// </summary>
    public float xOffset;
    public float yOffset;
    /// <summary>
    /// notAnchored makes SetAnchor return without moving the object.
    /// </summary>
    public alignment anchor = alignment.notAnchored;
    /// <summary>
    /// When set, Scale fits the text into a box of the reference aspect ratio instead of stretching
    /// each axis by its own screen ratio.
    /// </summary>
    public bool keepAspectRatio;
    /// <summary>
    /// With keepAspectRatio a text box only has its font size changed; without it the scale still
    /// stretches, but pixelOffset is left alone.
    /// </summary>
    public bool isTextBox;
    /// <summary>
    /// Screen size that Scale last adapted to; it starts at the reference size, so Update rescales
    /// as soon as the real screen differs.
    /// </summary>
    private int currentScreenWidth;
    private int currentScreenHeight;
    private GUIText thisGUIText;
    /// <summary>
    /// Set in Start when a reference value is zero; Update then never calls Scale.
    /// </summary>
    private bool missingValues;
    /// <summary>
    /// Fraction of the reference screen that the text's rect covers at default scale, e.g. 200 px
    /// of an 800 px reference gives 0.25; measured only with keepAspectRatio.
    /// </summary>
    private float percentageOfWidth;
    private float percentageOfHeight;
    public virtual void Start()
    {
        this.thisGUIText = (GUIText) this.GetComponent(typeof(GUIText));
        this.currentScreenWidth = this.defaultScreenWidth;
        this.currentScreenHeight = this.defaultScreenHeight;
        // The default font size is applied before the check, so it takes effect even when values
        // are missing.
        this.thisGUIText.fontSize = this.defaultFontSize;
        if (this.defaultScreenWidth != 0 && this.defaultScreenHeight != 0 && this.defaultFontSize != 0)
        {
            this.missingValues = false;
            // localScale returns a copy of the Vector3, so the copy is edited and assigned back;
            // editing the copy alone would leave the transform unchanged.
            Vector3 scale = this.gameObject.transform.localScale;
            scale.x = this.defaultScaleX;
            scale.y = this.defaultScaleY;
            this.gameObject.transform.localScale = scale;
            if (this.keepAspectRatio)
            {
                // Measured after the default scale is assigned, so the fractions describe the text
                // as laid out for the reference screen.
                this.percentageOfWidth = this.thisGUIText.GetScreenRect().width / this.defaultScreenWidth;
                this.percentageOfHeight = this.thisGUIText.GetScreenRect().height / this.defaultScreenHeight;
            }
            // In the editor Start leaves the reference layout in place, and any difference from
            // the game view size is picked up by Update instead.
            if (!Application.isEditor)
            {
                this.Scale();
            }
        }
        else
        {
            Debug.LogError("Please assign default scale values to " + this.gameObject.name + " (AutoScaleGUIText.js)");
            this.missingValues = true;
        }
        this.SetAnchor();
    }
    public virtual void Update()
    {
        // Because Scale records the size it adapted to, this fires once per change rather than
        // every frame.
        if (this.currentScreenWidth != Screen.width || this.currentScreenHeight != Screen.height)
        {
            if (!this.missingValues)
            {
                this.Scale();
            }
        }
    }
    public virtual void Scale()
    {
        if (this.keepAspectRatio)
        {
            float aspectRatio = (float) this.defaultScreenWidth / this.defaultScreenHeight;
            int boxWidth;
            int boxHeight;
            // Candidate box: width from the screen height, height from the screen width; for an
            // 800x600 reference on a 1024x600 screen this gives 800 by 768.
            if (this.defaultScreenWidth > this.defaultScreenHeight)
            {
                boxWidth = (int) (Screen.height * aspectRatio);
                boxHeight = (int) (Screen.width / aspectRatio);
            }
            else
            {
                boxWidth = (int) (Screen.height * aspectRatio);
                boxHeight = (int) (Screen.width / aspectRatio);
            }
            // Continuing 1024x600: 1024 is not below 800, but 600 is below 768, so the box becomes
            // 800x600, leaving 224 px of spare width.
            if (Screen.width < boxWidth)
            {
                boxWidth = Screen.width;
                boxHeight = (int) (Screen.width / aspectRatio);
            }
            else
            {
                if (Screen.height < boxHeight)
                {
                    boxHeight = Screen.height;
                    boxWidth = (int) (Screen.height * aspectRatio);
                }
            }
            Rect rect = default(Rect);
            // The target rect is the stored fraction of the box, e.g. 0.25 of 800 gives 200 px.
            rect.width = boxWidth * this.percentageOfWidth;
            rect.height = boxHeight * this.percentageOfHeight;
            // Factors compare the target with the current rendered size, so a 250 px rect aiming
            // for 200 px gives 0.8; multiplying the current scale by it corrects from wherever the
            // last call left off.
            float widthFactor = rect.width / this.thisGUIText.GetScreenRect().width;
            float heightFactor = rect.height / this.thisGUIText.GetScreenRect().height;
            if (!this.isTextBox)
            {
                // A zero factor, which a zero stored fraction produces, is skipped so the axis is
                // not scaled to nothing.
                if (widthFactor != 0)
                {
                    Vector3 scale = this.gameObject.transform.localScale;
                    scale.x = scale.x * widthFactor;
                    this.gameObject.transform.localScale = scale;
                }
                if (heightFactor != 0)
                {
                    Vector3 scale = this.gameObject.transform.localScale;
                    scale.y = scale.y * heightFactor;
                    this.gameObject.transform.localScale = scale;
                }
                // Font size follows the mean of both factors and is truncated: 20 with factors 0.8
                // and 1.0 becomes 18.
                this.thisGUIText.fontSize = (int) (this.thisGUIText.fontSize * ((widthFactor + heightFactor) / 2));
                float xShift = 0.5f;
                float yShift = 0.5f;
                // The offset centers the text on its position, then moves it by the position's
                // share of the spare width so it sits at the same fraction of the box: x 0.75 on a
                // 1024 px screen with an 800 px box shifts 0.25*224 = 56 px left, from 768 to 712,
                // which is 112 + 0.75*800.
                if (this.transform.position.x > 0.5f)
                {
                    xShift = (this.transform.position.x - 0.5f) * (Screen.width - boxWidth);
                    Vector2 offset = this.thisGUIText.pixelOffset;
                    offset.x = -(this.thisGUIText.GetScreenRect().width / 2) - xShift;
                    this.thisGUIText.pixelOffset = offset;
                }
                else
                {
                    // Left of center the shift is mirrored and moves the text right; at exactly
                    // 0.5 only the centering half-width is applied.
                    if (this.transform.position.x < 0.5f)
                    {
                        xShift = (0.5f - this.transform.position.x) * (Screen.width - boxWidth);
                        Vector2 offset = this.thisGUIText.pixelOffset;
                        offset.x = -(this.thisGUIText.GetScreenRect().width / 2) + xShift;
                        this.thisGUIText.pixelOffset = offset;
                    }
                    else
                    {
                        Vector2 offset = this.thisGUIText.pixelOffset;
                        offset.x = -(this.thisGUIText.GetScreenRect().width / 2);
                        this.thisGUIText.pixelOffset = offset;
                    }
                }
                // The vertical offset follows the same rule with screen height and box height.
                if (this.transform.position.y > 0.5f)
                {
                    yShift = (this.transform.position.y - 0.5f) * (Screen.height - boxHeight);
                    Vector2 offset = this.thisGUIText.pixelOffset;
                    offset.y = -(this.thisGUIText.GetScreenRect().height / 2) - yShift;
                    this.thisGUIText.pixelOffset = offset;
                }
                else
                {
                    if (this.transform.position.y < 0.5f)
                    {
                        yShift = (0.5f - this.transform.position.y) * (Screen.height - boxHeight);
                        Vector2 offset = this.thisGUIText.pixelOffset;
                        offset.y = -(this.thisGUIText.GetScreenRect().height / 2) + yShift;
                        this.thisGUIText.pixelOffset = offset;
                    }
                    else
                    {
                        Vector2 offset = this.thisGUIText.pixelOffset;
                        offset.y = -(this.thisGUIText.GetScreenRect().height / 2);
                        this.thisGUIText.pixelOffset = offset;
                    }
                }
            }
            else
            {
                // A text box changes only its font size, and not while its text is empty.
                if (this.thisGUIText.text.Length > 0)
                {
                    this.thisGUIText.fontSize = (int) (this.thisGUIText.fontSize * ((widthFactor + heightFactor) / 2));
                }
            }
            // Recording the size lets Update stop calling Scale until the screen changes again.
            this.currentScreenWidth = Screen.width;
            this.currentScreenHeight = Screen.height;
        }
        else
        {
            // Stretch path: the target rect is the current rect times the ratio of new to last
            // screen size, e.g. 800 to 1024 wide gives 1.28.
            Rect rectReference = this.thisGUIText.GetScreenRect();
            float widthRatio = (float) Screen.width / this.currentScreenWidth;
            float heightRatio = (float) Screen.height / this.currentScreenHeight;
            if (widthRatio != 0)
            {
                rectReference.width = rectReference.width * widthRatio;
            }
            if (heightRatio != 0)
            {
                rectReference.height = rectReference.height * heightRatio;
            }
            // Each pass multiplies the scale by the ratio and measures the rect again, stopping
            // once the rendered width reaches the target; a ratio of exactly 1 skips both loops.
            if (widthRatio > 1)
            {
                while (this.thisGUIText.GetScreenRect().width < rectReference.width)
                {
                    if (widthRatio != 0)
                    {
                        Vector3 scale = this.gameObject.transform.localScale;
                        scale.x = scale.x * widthRatio;
                        this.gameObject.transform.localScale = scale;
                    }
                }
            }
            if (widthRatio < 1)
            {
                while (this.thisGUIText.GetScreenRect().width > rectReference.width)
                {
                    if (widthRatio != 0)
                    {
                        Vector3 scale = this.gameObject.transform.localScale;
                        scale.x = scale.x * widthRatio;
                        this.gameObject.transform.localScale = scale;
                    }
                }
            }
            // Height is adjusted the same way, independently of width, so the text can stretch out
            // of its proportions.
            if (heightRatio > 1)
            {
                while (this.thisGUIText.GetScreenRect().height < rectReference.height)
                {
                    if (heightRatio != 0)
                    {
                        Vector3 scale = this.gameObject.transform.localScale;
                        scale.y = scale.y * heightRatio;
                        this.gameObject.transform.localScale = scale;
                    }
                }
            }
            if (heightRatio < 1)
            {
                while (this.thisGUIText.GetScreenRect().height > rectReference.height)
                {
                    if (heightRatio != 0)
                    {
                        Vector3 scale = this.gameObject.transform.localScale;
                        scale.y = scale.y * heightRatio;
                        this.gameObject.transform.localScale = scale;
                    }
                }
            }
            // Re-centers the text on its position by half its new size; font size stays unchanged
            // on this path.
            if (!this.isTextBox)
            {
                Rect currentScreenRect = this.thisGUIText.GetScreenRect();
                Vector2 offset = this.thisGUIText.pixelOffset;
                offset.x = -(currentScreenRect.width / 2);
                offset.y = -(currentScreenRect.height / 2);
                this.thisGUIText.pixelOffset = offset;
            }
            this.currentScreenWidth = Screen.width;
            this.currentScreenHeight = Screen.height;
        }
    }
    public virtual void SetAnchor()
    {
        // Positions are viewport coordinates, 0 to 1 from bottom-left, with z kept; e.g. topRight
        // with offsets 0.05 and 0.1 gives (0.95, 0.9).
        alignment anchorValue = this.anchor;
        if (anchorValue == alignment.notAnchored)
        {
            return;
        }
        if (anchorValue == alignment.topLeft)
        {
            this.transform.position = new Vector3(0 + this.xOffset, 1 - this.yOffset, this.transform.position.z);
        }
        else
        {
            if (anchorValue == alignment.topCenter)
            {
                this.transform.position = new Vector3(0.5f - this.xOffset, 1 - this.yOffset, this.transform.position.z);
            }
            else
            {
                if (anchorValue == alignment.topRight)
                {
                    this.transform.position = new Vector3(1 - this.xOffset, 1 - this.yOffset, this.transform.position.z);
                }
                else
                {
                    if (anchorValue == alignment.middleLeft)
                    {
                        this.transform.position = new Vector3(0 + this.xOffset, 0.5f - this.yOffset, this.transform.position.z);
                    }
                    else
                    {
                        if (anchorValue == alignment.middleCenter)
                        {
                            this.transform.position = new Vector3(0.5f - this.xOffset, 0.5f - this.yOffset, this.transform.position.z);
                        }
                        else
                        {
                            if (anchorValue == alignment.middleRight)
                            {
                                this.transform.position = new Vector3(1 - this.xOffset, 0.5f - this.yOffset, this.transform.position.z);
                            }
                            else
                            {
                                if (anchorValue == alignment.bottomLeft)
                                {
                                    this.transform.position = new Vector3(0 + this.xOffset, 0 + this.yOffset, this.transform.position.z);
                                }
                                else
                                {
                                    if (anchorValue == alignment.bottomCenter)
                                    {
                                        this.transform.position = new Vector3(0.5f - this.xOffset, 0 + this.yOffset, this.transform.position.z);
                                    }
                                    else
                                    {
                                        if (anchorValue == alignment.bottomRight)
                                        {
                                            this.transform.position = new Vector3(1 - this.xOffset, 0 + this.yOffset, this.transform.position.z);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

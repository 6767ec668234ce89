/*
 * Lets the player pick one of fourteen textures for drawing, each from its own button btn_1 to
 * btn_14 under this object. A pick tells the DrawController on targetPic/DrawPic, three parents
 * up, to draw with "textureN" and a fresh brush_shape. The chosen button slides out to anchored X
 * -33 with DOTween, and the one chosen before slides back to -11. currentColorNum holds the
 * current pick, and MoveTex reads it to find the button to pull back. Besides the buttons,
 * SetFirstTex and setTexColor5, setTexColor8 and setTexColor11 can make a pick from code.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class texContent : MonoBehaviour
{
    /// <summary>
    /// Number of the selected button and texture, 1 to 14, where N matches both "btn_N" and
    /// "textureN". It starts at the int default 0, so the first MoveTex call matches no case and
    /// pulls no button back.
    /// </summary>
    private int currentColorNum;
    private string texPath = "Texture/4_texture/texture";
    /// <summary>
    /// Needs fourteen children named btn_1 to btn_14, each with a Button and a RectTransform.
    /// transform.Find returns null for a missing name, so GetComponent then throws, and no listener
    /// after that point is added.
    /// </summary>
    void Start()
    {
        // Each handler runs the same steps with its own number. Example with currentColorNum at 3
        // and btn_7 clicked: MoveTex stops btn_3's tweens and moves it to -11 over 0.2s, DrawPic
        // draws "texture7", btn_7 slides to -33 over 0.5s, and currentColorNum becomes 7. A second
        // click on btn_7 only plays the sound.
        transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The sound plays before the check, so clicking the button that is already selected
            // still gives feedback but changes nothing else.
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 1)
            {
                // MoveTex has to run while currentColorNum still holds the old pick, because it
                // uses that value to choose which button to slide back. If the field were set
                // first, it would pull back the button just picked.
                MoveTex();
                // The DrawController is looked up again on each click: three parents up from this
                // object, then the path targetPic/DrawPic. The texture name passed is "texture"
                // followed by this button's number, and the second argument is always true.
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture1", true);
                // A new brush_shape instance goes to the controller on every texture change, so no
                // brush object is shared between picks.
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                // -33 is the "selected" X position and -11 the "not selected" one. This slide
                // lasts 0.5s, while the move back in MoveTex lasts 0.2s.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                // The new pick is recorded only after every call above has gone through, so an
                // exception above leaves the old number in place.
                currentColorNum = 1;
            }
        });

        transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 2)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture2", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 2;
            }
        });

        transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 3)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture3", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 3;
            }
        });

        transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 4)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture4", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 4;
            }
        });

        transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 5)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture5", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 5;
            }
        });

        transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 6)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture6", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 6;
            }
        });

        transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 7)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture7", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 7;
            }
        });

        transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 8)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture8", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 8;
            }
        });

        transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 9)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture9", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 9;
            }
        });

        transform.Find("btn_10").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 10)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture10", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 10;
            }
        });

        transform.Find("btn_11").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 11)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture11", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 11;
            }
        });

        transform.Find("btn_12").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 12)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture12", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 12;
            }
        });

        transform.Find("btn_13").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 13)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture13", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 13;
            }
        });

        // A fifteenth texture would need its own listener like these and a matching case in
        // MoveTex's switch, because nothing here loops over the buttons.
        transform.Find("btn_14").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            if (currentColorNum != 14)
            {
                MoveTex();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture14", true);
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
                currentColorNum = 14;
            }
        });
    }

    /// <summary>
    /// Unlike the button handlers, this always applies "texture1" and a new brush_shape, even when
    /// 1 is already selected, and it plays no sound. Only the button movement and the field update
    /// depend on the current pick.
    /// </summary>
    public void SetFirstTex()
    {
        transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture1", true);
        transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
        // When 1 is already selected, btn_1 is presumed to be sitting at -33 already, so no tween
        // starts.
        if (currentColorNum != 1)
        {
            MoveTex();
            transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
            currentColorNum = 1;
        }
    }

    /// <summary>
    /// Slides the currently selected button back to anchored X -11 over 0.2s. It leaves
    /// currentColorNum unchanged, so callers must overwrite it afterwards.
    /// </summary>
    private void MoveTex()
    {
        // For 0, or any value outside 1 to 14, no case matches and nothing moves. That covers the
        // very first selection.
        switch (currentColorNum)
        {
            case 1:
                // DOKill stops any tween still running on this RectTransform, such as the 0.5s
                // slide out when the player switches quickly. That slide would otherwise keep
                // moving the button against the move back.
                transform.Find("btn_1").GetComponent<RectTransform>().DOKill();
                // Starts the move back after the kill, so it is the only tween left on this
                // button.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 2:
                transform.Find("btn_2").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 3:
                transform.Find("btn_3").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 4:
                transform.Find("btn_4").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 5:
                transform.Find("btn_5").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 6:
                transform.Find("btn_6").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 7:
                transform.Find("btn_7").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 8:
                transform.Find("btn_8").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 9:
                transform.Find("btn_9").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 10:
                transform.Find("btn_10").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 11:
                transform.Find("btn_11").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 12:
                transform.Find("btn_12").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 13:
                transform.Find("btn_13").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
            case 14:
                transform.Find("btn_14").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-11, 0.2f);
                break;
        }
    }
    /// <summary>
    /// Selects texture 5 from code, with the same steps and check as the btn_5 handler but no
    /// button sound. It does nothing if 5 is already selected.
    /// </summary>
    public void setTexColor5()
    {
        if (currentColorNum != 5)
        {
            MoveTex();
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture5", true);
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
            transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
            currentColorNum = 5;
        }
    }
    /// <summary>
    /// Selects texture 8 from code, with the same steps as the btn_8 handler but no sound. The
    /// MoveTex-first ordering applies here too.
    /// </summary>
    public void setTexColor8()
    {
        if (currentColorNum != 8)
        {
            MoveTex();
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture8", true);
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
            transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
            currentColorNum = 8;
        }
    }
    /// <summary>
    /// Selects texture 11 from code, with the same steps as the btn_11 handler but no sound. It
    /// leaves everything unchanged when 11 is already the current pick.
    /// </summary>
    public void setTexColor11()
    {
        if (currentColorNum != 11)
        {
            MoveTex();
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture("texture11", true);
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
            transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-33, 0.5f);
            currentColorNum = 11;
        }
    }
}

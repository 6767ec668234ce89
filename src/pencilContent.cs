/*
 * Turns fifteen pencil buttons into a colour picker for a drawing surface. Each button's handler
 * plays a button sound and a spoken colour word. If that colour is not already chosen, it slides
 * the previous pencil back out and the new one in, passes its Color32 to the DrawController at
 * targetPic/DrawPic three parents up, and stores the colour number in GameData. currentColorNum is
 * the shared state: MovePencil reads it to find the pencil to retract, so every selecting path
 * calls MovePencil before overwriting it. SetfirstColor restores the choice kept in GameData, and
 * the setPencilColor methods select certain colours from code.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class pencilContent : MonoBehaviour
{
    /// <summary>
    /// Number of the pencil currently pushed in, matching the btn_ child of the same number. It
    /// starts at 0, which MovePencil treats as nothing to retract, so the first pick only slides a
    /// pencil in.
    /// </summary>
    int currentColorNum;
    // Use this for initialization
    void Start () {
        // Registers one listener on each child btn_1 to btn_15. Transform.Find returns null for a
        // missing child, so each of these children must exist or Start throws when it reaches that
        // line.
        transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(delegate () {
            // The sound and the voice play on every click, even when this pencil is already
            // selected; a repeat click skips only the block below.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("red");
            // This guard keeps a second click on the same pencil from sending the colour again and
            // from retracting and re-inserting that pencil.
            if (currentColorNum != 1)
            {
                // Must run before currentColorNum is reassigned below, since MovePencil uses the
                // old number to pick which pencil to slide back. Example: with 3 chosen, clicking
                // btn_1 retracts btn_3 here, then btn_1 moves in and the field becomes 1.
                MovePencil();
                // The drawing target is looked up by path from the great-grandparent on every
                // click, so this object has to stay exactly three levels below the object that
                // holds targetPic/DrawPic.
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(243, 7, 64, 255));
                // Slides this pencil's anchored x to -20 over half a second. MovePencil later
                // sends it back to 14, so -20 marks the chosen pencil and 14 the resting ones.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 1;
                // Saving the number in GameData is what lets SetfirstColor bring back the same
                // pencil later.
                GameData.instance.SetColorNum(1);
            }
        });
        // Same steps as the btn_1 handler with colour number 2; each following handler differs
        // only in its voice word, its Color32 and its number.
        transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("yellow");
            if (currentColorNum != 2)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 25, 255));
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 2;
                GameData.instance.SetColorNum(2);
            }
        });
        transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("green");
            if (currentColorNum != 3)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(60, 180, 75, 255));
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 3;
                GameData.instance.SetColorNum(3);
            }
        });
        transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("blue");
            if (currentColorNum != 4)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(67, 99, 216, 255));
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 4;
                GameData.instance.SetColorNum(4);
            }
        });
        transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("purple");
            if (currentColorNum != 5)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(145, 30, 180, 255));
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 5;
                GameData.instance.SetColorNum(5);
            }
        });
        transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("violet");
            if (currentColorNum != 6)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(240, 50, 230, 255));
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 6;
                GameData.instance.SetColorNum(6);
            }
        });
        transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cyan");
            if (currentColorNum != 7)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(70, 240, 240, 255));
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 7;
                GameData.instance.SetColorNum(7);
            }
        });
        transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("lime");
            if (currentColorNum != 8)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(189, 246, 12, 255));
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 8;
                GameData.instance.SetColorNum(8);
            }
        });
        transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pink");
            if (currentColorNum != 9)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 5, 137, 255));
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 9;
                GameData.instance.SetColorNum(9);
            }
        });
        transform.Find("btn_10").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("brown");
            if (currentColorNum != 10)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(154, 99, 36, 255));
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 10;
                GameData.instance.SetColorNum(10);
            }
        });
        transform.Find("btn_11").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("black");
            if (currentColorNum != 11)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(12, 12, 12, 255));
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 11;
                GameData.instance.SetColorNum(11);
            }
        });
        transform.Find("btn_12").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("white");
            if (currentColorNum != 12)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 12;
                GameData.instance.SetColorNum(12);
            }
        });
        transform.Find("btn_13").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("gray");
            if (currentColorNum != 13)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(128, 128, 128, 255));
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 13;
                GameData.instance.SetColorNum(13);
            }
        });
        transform.Find("btn_14").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("beige");
            if (currentColorNum != 14)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 216, 177, 255));
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 14;
                GameData.instance.SetColorNum(14);
            }
        });
        // Last handler; 15 is also the highest case in MovePencil, so another button would need
        // its own case there as well as its own handler.
        transform.Find("btn_15").GetComponent<Button>().onClick.AddListener(delegate () {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("orange");
            if (currentColorNum != 15)
            {
                MovePencil();
                transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(245, 130, 49, 255));
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
                currentColorNum = 15;
                GameData.instance.SetColorNum(15);
            }
        });
    }

    /// <summary>
    /// Re-applies the saved choice. It gives the same DrawController a pencil_shape brush. If
    /// GameData's number differs from currentColorNum, it retracts the current pencil and slides in
    /// the saved one.
    /// </summary>
    public void SetfirstColor()
    {
        transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new pencil_shape());
        // When the saved number equals currentColorNum, including both being 0, no pencil moves.
        if (currentColorNum!= GameData.instance.GetColorNum())
        {
            // Called before the field changes so the old pencil is the one sent back to 14.
            MovePencil();
            // Builds the child name from the stored number, e.g. 14 gives "btn_14". A number
            // outside 1 to 15 finds no child, and GetComponent then fails on the null result.
            transform.Find("btn_" + GameData.instance.GetColorNum()).GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
            // Only the field changes here; GameData already holds this number, since it was read
            // from there.
            currentColorNum = GameData.instance.GetColorNum();
        }
    }

    /// <summary>
    /// Returns the currently selected pencil to its resting anchored x of 14 over 0.2 seconds. It
    /// changes neither currentColorNum nor GameData, so callers update both afterwards.
    /// </summary>
    private void MovePencil()
    {
        // Each case names its button directly, so the case numbers must stay in step with the btn_
        // children and with the numbers the handlers store.
        switch (currentColorNum)
        {
            case 1:
                // DOKill first stops any tween still running on this pencil, such as its
                // 0.5-second slide to -20 after a quick change of mind, so two tweens never drive
                // the same anchored x at once.
                transform.Find("btn_1").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 2:
                transform.Find("btn_2").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 3:
                transform.Find("btn_3").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 4:
                transform.Find("btn_4").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 5:
                transform.Find("btn_5").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 6:
                transform.Find("btn_6").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 7:
                transform.Find("btn_7").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 8:
                transform.Find("btn_8").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 9:
                transform.Find("btn_9").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 10:
                transform.Find("btn_10").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 11:
                transform.Find("btn_11").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 12:
                transform.Find("btn_12").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 13:
                transform.Find("btn_13").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 14:
                transform.Find("btn_14").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            case 15:
                transform.Find("btn_15").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(14, 0.2f);
                break;
            // Reached when currentColorNum is still 0 before any pick, and for any number without
            // a case; nothing is moved then.
            default:
                break;
        }
    }

    /// <summary>
    /// Selects colour 3 from code with the same steps and Color32 as the btn_3 handler, but without
    /// the button sound or voice. Calling it while 3 is already chosen does nothing.
    /// </summary>
    public void setPencilColor3()
    {
        if (currentColorNum != 3)
        {
            // As in the handlers, the old number is still in the field here, so the previously
            // chosen pencil is the one retracted.
            MovePencil();
            transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(60, 180, 75, 255));
            transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
            currentColorNum = 3;
            GameData.instance.SetColorNum(3);
        }
    }

    /// <summary>
    /// Same pattern for colour 8, using the btn_8 handler's Color32. If the user later clicks
    /// btn_8, that handler sees 8 already chosen and only plays the sounds.
    /// </summary>
    public void setPencilColor8()
    {
        if (currentColorNum != 8)
        {
            MovePencil();
            transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(189, 246, 12, 255));
            transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
            currentColorNum = 8;
            GameData.instance.SetColorNum(8);
        }
    }

    /// <summary>
    /// Same pattern for colour 12, using the btn_12 handler's Color32. The number is saved to
    /// GameData too, so a later SetfirstColor brings back pencil 12.
    /// </summary>
    public void setPencilColor12()
    {
        if (currentColorNum != 12)
        {
            MovePencil();
            transform.parent.parent.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
            transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-20, 0.5f);
            currentColorNum = 12;
            GameData.instance.SetColorNum(12);
        }
    }
}

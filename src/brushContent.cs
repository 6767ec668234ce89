/*
 * Drives a palette of fifteen colour buttons named btn_1 to btn_15 under this object, with
 * currentColorNum tracking which one is selected. A press plays a click and a spoken colour name,
 * and if that button is not already selected it does four things in order. MoveBrush slides the
 * previous button back. The drawing's DrawController, found at targetPic/DrawPic three parents up,
 * gets the new colour. The chosen button slides out, and the number is stored in GameData.
 * SetfirstColor restores the stored selection, and three public setters select colours 5, 10 and
 * 15 silently.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class brushContent : MonoBehaviour
{
    /// <summary>
    /// Starting at 1 means a first press on btn_1 only plays sounds, and the first other selection
    /// makes MoveBrush slide btn_1 back to 5.5.
    /// </summary>
    int currentColorNum = 1;


    /// <summary>
    /// Each listener is a closure over this component, so it reads and writes the shared
    /// currentColorNum at click time, not at registration.
    /// </summary>
    void Start()
    {
        transform.Find("btn_1").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Sounds play before the guard, so pressing the already selected button still gives
            // audio feedback while nothing else changes.
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("red");
            // Skipping a repeat selection avoids sending the same colour again and avoids
            // restarting the slide-out tween on a button that is already out.
            if (currentColorNum!=1)
            {
                // MoveBrush must run before currentColorNum is reassigned below, because it uses
                // the old value to pick the button to slide back. If the two steps were swapped,
                // it would push back the newly chosen button and leave the old one out.
                MoveBrush();
                // Transform.Find returns null when the path does not resolve, and the GetComponent
                // call on that null then throws. Moving targetPic/DrawPic in the hierarchy breaks
                // every handler and setter in this class.
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(243,7,64,255));
                // Slides the chosen button to anchored x -30 over half a second. Any tween still
                // running on it is killed later, by MoveBrush, when another colour replaces it.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 1;
                // Storing the number lets SetfirstColor restore this button's position later.
                GameData.instance.SetColorNum(1);
            }
        });

        // Same pattern as btn_1. Only the button name, voice key, Color32 and number differ, and
        // all four must stay in step with each other and with the matching case in MoveBrush.
        transform.Find("btn_2").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("yellow");
            if (currentColorNum != 2)
            {
                MoveBrush();
                // Color32 takes 0–255 bytes per channel, so alpha 255 is fully opaque.
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 25,255));
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 2;
                GameData.instance.SetColorNum(2);
            }
        });

        transform.Find("btn_3").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("green");
            if (currentColorNum != 3)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(60, 180, 75, 255));
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 3;
                GameData.instance.SetColorNum(3);
            }
        });

        transform.Find("btn_4").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("blue");
            if (currentColorNum != 4)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(67,99,216, 255));
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 4;
                GameData.instance.SetColorNum(4);
            }
        });

        transform.Find("btn_5").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("purple");
            if (currentColorNum != 5)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(145, 30, 180, 255));
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 5;
                GameData.instance.SetColorNum(5);
            }
        });

        transform.Find("btn_6").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("violet");
            if (currentColorNum != 6)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(240, 50, 230, 255));
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 6;
                GameData.instance.SetColorNum(6);
            }
        });

        transform.Find("btn_7").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("cyan");
            if (currentColorNum != 7)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(70, 240, 240, 255));
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 7;
                GameData.instance.SetColorNum(7);
            }
        });

        transform.Find("btn_8").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("lime");
            if (currentColorNum != 8)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(189, 246, 12, 255));
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 8;
                GameData.instance.SetColorNum(8);
            }
        });

        transform.Find("btn_9").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("pink");
            if (currentColorNum != 9)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 5, 137, 255));
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 9;
                GameData.instance.SetColorNum(9);
            }
        });

        // Colour 10 can also be selected through SetBrushColor10, which repeats this branch
        // without the sounds.
        transform.Find("btn_10").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("brown");
            if (currentColorNum != 10)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(154, 99, 36, 255));
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 10;
                GameData.instance.SetColorNum(10);
            }
        });

        transform.Find("btn_11").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("black");
            if (currentColorNum != 11)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(12, 12, 12, 255));
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 11;
                GameData.instance.SetColorNum(11);
            }
        });

        transform.Find("btn_12").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("white");
            if (currentColorNum != 12)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 255, 255, 255));
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 12;
                GameData.instance.SetColorNum(12);
            }
        });

        transform.Find("btn_13").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("gray");
            if (currentColorNum != 13)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(128, 128, 128, 255));
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 13;
                GameData.instance.SetColorNum(13);
            }
        });

        transform.Find("btn_14").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("beige");
            if (currentColorNum != 14)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(255, 216, 177, 255));
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 14;
                GameData.instance.SetColorNum(14);
            }
        });

        // btn_15 is the highest index. Adding a button needs a new listener here and a new case in
        // MoveBrush, or the button is never slid back when deselected.
        transform.Find("btn_15").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            AudioManager.instance.PlayEnglishVoice("orange");
            if (currentColorNum != 15)
            {
                MoveBrush();
                transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(245, 130, 49, 255));
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
                currentColorNum = 15;
                GameData.instance.SetColorNum(15);
            }
        });

    }

    /// <summary>
    /// Gives DrawController a fresh brush_shape. If GameData holds a different number, it slides
    /// the current button back and the stored one out. Example: current 1, stored 7 slides btn_1 to
    /// 5.5 and btn_7 to -30, then sets currentColorNum to 7. SetBrushColor is not called, so the
    /// drawing keeps whatever colour DrawController already holds.
    /// </summary>
    public void SetfirstColor()
    {
        // The shape is replaced on every call, even when the colour check below finds nothing to
        // change.
        transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushShape(new brush_shape());
        if (currentColorNum != GameData.instance.GetColorNum())
        {
            MoveBrush();
            // The child name is built by concatenation, for example "btn_" + 7 gives "btn_7". A
            // stored number with no matching child makes Find return null and the chained call
            // throw.
            transform.Find("btn_" + GameData.instance.GetColorNum()).GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
            // This is assigned after MoveBrush, for the same reason as in the click handlers:
            // MoveBrush needs the old number.
            currentColorNum = GameData.instance.GetColorNum();
        }
    }
    

    /// <summary>
    /// Returns the currently selected button to anchored x 5.5 over 0.2 seconds. It only moves the
    /// button and never touches currentColorNum, so callers update the number afterwards.
    /// </summary>
    void MoveBrush()
    {
        switch (currentColorNum)
        {
            case 1:
                // DOKill stops tweens still running on the button, such as the 0.5-second
                // slide-out when colours are switched quickly. Without it, both tweens would drive
                // anchored x at once and the button could end up short of 5.5.
                transform.Find("btn_1").GetComponent<RectTransform>().DOKill();
                // The 0.2-second return is shorter than the 0.5-second slide-out, so the old
                // button settles before the new one finishes.
                transform.Find("btn_1").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 2:
                transform.Find("btn_2").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_2").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 3:
                transform.Find("btn_3").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_3").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 4:
                transform.Find("btn_4").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_4").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 5:
                transform.Find("btn_5").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 6:
                transform.Find("btn_6").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_6").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 7:
                transform.Find("btn_7").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_7").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 8:
                transform.Find("btn_8").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_8").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 9:
                transform.Find("btn_9").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_9").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 10:
                transform.Find("btn_10").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 11:
                transform.Find("btn_11").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_11").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 12:
                transform.Find("btn_12").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_12").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 13:
                transform.Find("btn_13").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_13").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 14:
                transform.Find("btn_14").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_14").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            case 15:
                transform.Find("btn_15").GetComponent<RectTransform>().DOKill();
                transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(5.5f, 0.2f);
                break;
            // Any number outside 1 to 15 leaves every button where it is, so a stray value from
            // GameData moves nothing back.
            default:
                break;
        }
    }

    /// <summary>
    /// Repeats the btn_5 handler without the button and voice sounds, so colour 5 can be selected
    /// from code. It shares the same guard, order and GameData update.
    /// </summary>
    public void SetBrushColor5()
    {
        if (currentColorNum != 5)
        {
            MoveBrush();
            // Sends the same Color32 as the btn_5 handler. Both must be changed together, or the
            // button and this setter will paint different colours.
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(145, 30, 180, 255));
            transform.Find("btn_5").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
            currentColorNum = 5;
            GameData.instance.SetColorNum(5);
        }
    }
     
    /// <summary>
    /// Silent equivalent of the btn_10 handler. It keeps MoveBrush before the reassignment so the
    /// previous button returns.
    /// </summary>
    public void SetBrushColor10()
    {
        if (currentColorNum != 10)
        {
            MoveBrush();
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(154, 99, 36, 255));
            transform.Find("btn_10").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
            currentColorNum = 10;
            GameData.instance.SetColorNum(10);
        }
    }

    /// <summary>
    /// Silent equivalent of the btn_15 handler. Calling it when 15 is already selected does
    /// nothing, not even a tween restart.
    /// </summary>
    public void SetBrushColor15()
    {
        if (currentColorNum != 15)
        {
            MoveBrush();
            transform.parent.parent.parent.Find("targetPic/DrawPic").GetComponent<DrawController>().SetBrushColor(new Color32(245, 130, 49, 255));
            transform.Find("btn_15").GetComponent<RectTransform>().DOAnchorPosX(-30, 0.5f);
            currentColorNum = 15;
            // Storing the number here keeps SetfirstColor consistent with selections made from
            // code, not only with clicks.
            GameData.instance.SetColorNum(15);
        }
    }
}

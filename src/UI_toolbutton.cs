/*
 * Runs the drawing screen's tool bar: each of five toggles shows its own tool panel when switched
 * on and hides it when switched off. Switching on also points the shared ScrollRect at that panel
 * and tells the AudioManager which tool is active. When tips are enabled for the colour game, a
 * "tip" sprite slides across on start. The pencil, spray, texture and sticker toggles each replay
 * that slide once, the first time they are selected. The spray, texture and sticker toggles also
 * change the DrawController on "targetPic/DrawPic"; sticker mode disables it and turns on the
 * sticker colliders.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_toolbutton : MonoBehaviour {
   /// <summary>
   /// Hooks each toggle's onValueChanged, so every handler runs with true when its toggle turns on
   /// and false when it turns off. When both tip checks pass, it sets the four one-shot flags and
   /// starts the first tip slide: anchored X moves to 60 over 1 second and restarts 3 times, then
   /// the sprite's alpha is set to 0.
   /// </summary>
   private void Start()
   {
       //铅笔
       transform.Find("btn_pencil").GetComponent<Toggle>().onValueChanged.AddListener(pencilClick);
       transform.Find("btn_brush").GetComponent<Toggle>().onValueChanged.AddListener(brushClick);
       transform.Find("btn_spray").GetComponent<Toggle>().onValueChanged.AddListener(sprayClick);
       transform.Find("btn_tex").GetComponent<Toggle>().onValueChanged.AddListener(texClick);
       transform.Find("btn_sticker").GetComponent<Toggle>().onValueChanged.AddListener(stickerClick);
       // The brush has no flag, so selecting it never replays the tip.
       if (TipsManager.instance.GetisShowTips() && TipsManager.instance.Getcolorgame())
       {
           ispencil = true;
           isspray = true;
           istex = true;
           issticker = true;
           transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosX(60,1).SetLoops(3, LoopType.Restart).OnComplete(()=>transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255,255,255,0));
           transform.parent.transform.Find("tip").gameObject.SetActive(true);
       }
   }
   /// <summary>
   /// One-shot tip flags for pencil, spray, texture and sticker. They are only set in Start when
   /// tips are shown, and each is cleared the first time its tool is selected, so each tool replays
   /// the tip at most once.
   /// </summary>
   private bool ispencil;
   private bool isspray;
   private bool istex;
   private bool issticker;
   void pencilClick(bool pvalue)
   {
        AudioManager.instance.PlayButtonSound();
        if (pvalue)
        {
            // Swaps the ScrollRect's content to this panel so scrolling moves the selected tool's
            // list. The panel's SetfirstColor runs before it is activated.
            transform.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().content = transform.parent.transform.Find("Alltool/mask/pencilContent").GetComponent<RectTransform>();
            transform.parent.transform.Find("Alltool/mask/pencilContent").GetComponent<pencilContent>().SetfirstColor();
            transform.parent.transform.Find("Alltool/mask/pencilContent").gameObject.SetActive(true);
            AudioManager.instance.SetTool("pencil");
            // The tip replay is the same in the pencil, spray and texture handlers, in this order.
            // First it restores full alpha, because the earlier tween's OnComplete made the sprite
            // transparent. Then it kills the running tween so two slides don't stack. Then it
            // resets the start position, so every replay runs from the same spot to X = 60.
            if (ispencil)
            {
                ispencil = false;
                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                DOTween.Kill(transform.parent.transform.Find("tip").GetComponent<RectTransform>());
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition=new Vector2(-209,-150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosX(60, 1).SetLoops(3, LoopType.Restart).OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }
        }
        else
        {
            // Switching off only hides the panel; the ScrollRect keeps pointing at it until
            // another toggle turns on.
            transform.parent.transform.Find("Alltool/mask/pencilContent").gameObject.SetActive(false);
        }
   }
   void brushClick(bool pvalue)
   {
        AudioManager.instance.PlayButtonSound();
        if (pvalue)
        {
            transform.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().content = transform.parent.transform.Find("Alltool/mask/brushContent").GetComponent<RectTransform>();
            transform.parent.transform.Find("Alltool/mask/brushContent").GetComponent<brushContent>().SetfirstColor();
            transform.parent.transform.Find("Alltool/mask/brushContent").gameObject.SetActive(true);
            AudioManager.instance.SetTool("brush");
        }
        else
        {
            transform.parent.transform.Find("Alltool/mask/brushContent").gameObject.SetActive(false);
        }
   }
   void sprayClick(bool pvalue)
   {
        AudioManager.instance.PlayButtonSound();
        if (pvalue)
        {
            // Unlike pencil, the tip replay here runs before the panel setup. The result is the
            // same, because the two steps touch different objects.
            if (isspray)
            {
                isspray = false;
                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                DOTween.Kill(transform.parent.transform.Find("tip").GetComponent<RectTransform>());
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition = new Vector2(-209, -150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosX(60, 1).SetLoops(3, LoopType.Restart).OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }
            transform.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().content = transform.parent.transform.Find("Alltool/mask/sprayContent").GetComponent<RectTransform>();
            transform.parent.transform.Find("Alltool/mask/sprayContent").GetComponent<sprayContent>().SetfirstColor();
            // Spray mode is a flag on the DrawController, set here and cleared in the off branch.
            // Leaving spray therefore always turns it back off.
            transform.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetisSpray(true);
            transform.parent.transform.Find("Alltool/mask/sprayContent").gameObject.SetActive(true);
            AudioManager.instance.SetTool("spray");
        }
        else
        {
            transform.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().SetisSpray(false);
            transform.parent.transform.Find("Alltool/mask/sprayContent").gameObject.SetActive(false);
        }
   }
   void texClick(bool pvalue)
   {
        AudioManager.instance.PlayButtonSound();
        if (pvalue)
        {
            if (istex)
            {
                istex = false;
                transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                DOTween.Kill(transform.parent.transform.Find("tip").GetComponent<RectTransform>());
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition = new Vector2(-209, -150);
                transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosX(60, 1).SetLoops(3, LoopType.Restart).OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }
            transform.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().content = transform.parent.transform.Find("Alltool/mask/texContent").GetComponent<RectTransform>();
            // Resets the texture list's anchored position every time it is selected, so it always
            // opens at the same scroll place. SetFirstTex runs after the panel is active.
            transform.parent.transform.Find("Alltool/mask/texContent").GetComponent<RectTransform>().anchoredPosition3D=new Vector3(39,-441,0);
            transform.parent.transform.Find("Alltool/mask/texContent").gameObject.SetActive(true);
            transform.parent.transform.Find("Alltool/mask/texContent").GetComponent<texContent>().SetFirstTex();
            AudioManager.instance.SetTool("texture");
        }
        else
        {
            transform.parent.transform.Find("Alltool/mask/texContent").gameObject.SetActive(false);
            // Leaving texture mode calls DrawTexture with an empty string and false.
            transform.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().DrawTexture(string.Empty, false);
        }
   }
   void stickerClick(bool pvalue)
   {
       AudioManager.instance.PlayButtonSound();
       if (pvalue)
       {
           if (issticker)
           {
               issticker = false;
               transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
               DOTween.Kill(transform.parent.transform.Find("tip").GetComponent<RectTransform>());
               // The sticker tip takes a different path from the others. It jumps to the world
               // position of "Alltool", then keeps the resulting anchored x and y but sets z to
               // -10. It then moves to anchored (0,0), restarting 3 times, and fades out the same
               // way.
               transform.parent.transform.Find("tip").transform.position=transform.parent.transform.Find("Alltool").transform.position;
               var anchorpos=transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition;
               transform.parent.transform.Find("tip").GetComponent<RectTransform>().anchoredPosition3D=new Vector3(anchorpos.x,anchorpos.y,-10);
               transform.parent.transform.Find("tip").GetComponent<RectTransform>().DOAnchorPos(new Vector2(0,0),1).SetLoops(3, LoopType.Restart).OnComplete(() => transform.parent.transform.Find("tip").GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0));
            }
            transform.parent.transform.Find("Alltool/mask").GetComponent<ScrollRect>().content = transform.parent.transform.Find("Alltool/mask/stickerContent").GetComponent<RectTransform>();
            transform.parent.transform.Find("Alltool/mask/stickerContent").gameObject.SetActive(true);
            // Disables the DrawController component while stickers are active. Each child of
            // "sticker/complete" gets its BoxCollider2D enabled, and the off branch reverses all
            // of this.
            transform.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().enabled = false;
            transform.parent.transform.Find("Alltool/mask/stickerContent").GetComponent<stickerContent>().enabled = true;
            foreach (Transform tran in transform.parent.transform.Find("sticker/complete").transform)
            {
                tran.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
       else
       {
           // The sticker panel is reset to its first state before it is hidden. "starsticker" is
           // looked up one level higher, under the grandparent.
           transform.parent.transform.Find("Alltool/mask/stickerContent").GetComponent<stickerContent>().SetFirstState();
           transform.parent.parent.transform.Find("starsticker").gameObject.SetActive(false);
           transform.parent.transform.Find("Alltool/mask/stickerContent").gameObject.SetActive(false);
           transform.parent.transform.Find("targetPic/DrawPic").GetComponent<DrawController>().enabled = true;
           transform.parent.transform.Find("Alltool/mask/stickerContent").GetComponent<stickerContent>().enabled = false;
           foreach (Transform tran in transform.parent.transform.Find("sticker/complete").transform)
           {
               tran.GetComponent<BoxCollider2D>().enabled = false;
           }
       }
   }
}

/*
 * Runs the dinosaur drawing scene: on start it loads the chosen dinosaur's picture and outline
 * sprites and a land or water background into the drawing area, works out the screen rectangle for
 * photos, and wires the camera, clear, quit and home buttons. The camera button hides decorations,
 * captures and shows a photo, saves a full-screen shot, then restores what it hid. The clear
 * button replaces the drawing area with a fresh copy of the prefab. Everything is found by child
 * path names under this object, so the hierarchy names must match these strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class drawgameC : MonoBehaviour
{
    private string gamePrefabpath = "GamePrefab/2_drawgame/mainD";
    private string mainTexPath = "Texture/2_drawgame/1_main/";
    private string outlineTexPath = "Texture/2_drawgame/2_outline/";
    private string bgTexPath = "Texture/2_drawgame/3_bg/";
    /// <summary>
    /// Chosen once in Start and reused whenever the clear button rebuilds the drawing area.
    /// </summary>
    private Sprite currentbg;

    private Rect shotRect;
    public Transform LDTrans;
    public Transform RUTRans;
    // Start is called before the first frame update
    void Start()
    {
        AudioManager.instance.PlayColorgameBGMusic();

        Vector3 leftDown = Camera.main.WorldToScreenPoint(LDTrans.position);
        Vector3 rightUp = Camera.main.WorldToScreenPoint(RUTRans.position);
        // Corner transforms are projected to screen space; corners at (100,200) and (500,600) give
        // a rect starting at (100,200) that is 400 by 400.
        shotRect = new Rect(leftDown.x, leftDown.y, rightUp.x - leftDown.x, rightUp.y - leftDown.y);


        AudioManager.instance.PlayVoice(GameData.instance.GetDinosaur() + "_name");
        //拍照按钮点击事件
        this.transform.Find("btn_camera").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlaySound("camera");
            // Current visibility of the sticker and tip is saved so both return to exactly that
            // state after the shot instead of being forced on.
            bool starsticker = this.transform.Find("main/mainD/starsticker").gameObject.activeSelf;
            bool tip = this.transform.Find("main/mainD/drawbox/tip").gameObject.activeSelf;
            this.transform.Find("btn_home").gameObject.SetActive(false);
            this.transform.Find("main/mainD/drawpartical").gameObject.SetActive(false);
            this.transform.Find("main/mainD/starsticker").gameObject.SetActive(false);
            this.transform.Find("main/mainD/drawbox/tip").gameObject.SetActive(false);
            this.transform.Find("main/mainD/drawbox/targetbg").gameObject.SetActive(true);
            //截图
            string temTime = System.DateTime.Now.ToString("yyyyMMddHHmmsss");
            // The capture runs while the home button, particles, sticker and tip are hidden and
            // targetbg is shown, so those hidden parts are left out of the photo.
            Texture2D texture = ScreenShotCon.instance.CaptureByCamera(Camera.main, shotRect);
            //显示图片
            this.transform.Find("bg_photo/bg_white/photo").GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            this.transform.Find("bg_photo").gameObject.SetActive(true);
            //保存图片
            ScreenShotCon.instance.ShotTexSaveToPhoto(Camera.main, new Rect(0, 0, Screen.width, Screen.height), temTime);

            this.transform.Find("main/mainD/drawbox/targetbg").gameObject.SetActive(false);
            this.transform.Find("btn_home").gameObject.SetActive(true);
            this.transform.Find("main/mainD/drawpartical").gameObject.SetActive(true);
            this.transform.Find("main/mainD/starsticker").gameObject.SetActive(starsticker);
            this.transform.Find("main/mainD/drawbox/tip").gameObject.SetActive(tip);
            // Once the scene is restored, the photo panel's image fades to full opacity over one
            // second and the panel is then hidden.
            this.transform.Find("bg_photo").GetComponent<Image>().DOFade(1.0f, 1.0f).OnComplete(() =>
            {
                this.transform.Find("bg_photo").gameObject.SetActive(false);
            });

        });
        //清除按钮点击事件
        this.transform.Find("btn_clear").GetComponent<Button>().onClick.AddListener(() =>
        {
            //清除上一个
            Destroy(this.transform.Find("main/mainD").gameObject);
            //生成新的主界面
            StartCoroutine(showStar());
            AudioManager.instance.PlaySound("eraser");
            // Unity's Destroy takes effect at the end of the frame, so the old mainD still exists
            // while this new copy is built and given the same name.
            GameObject main = Resources.Load(gamePrefabpath) as GameObject;
            main = Instantiate(main);

            main.transform.SetParent(this.transform.Find("main").transform);
            main.name = "mainD";
            main.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            // Zero offsets put the copy's edges on its anchors inside main, and the scale is reset
            // after reparenting.
            main.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            main.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            main.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            // The new copy starts with the prefab's own sprites, so the dinosaur pictures and the
            // stored background are applied again just as in Start.
            main.transform.Find("drawbox/targetPic").GetComponent<Image>().sprite = Resources.Load<Sprite>(mainTexPath + GameData.instance.GetDinosaur().ToString());
            main.transform.Find("drawbox/outline").GetComponent<Image>().sprite = Resources.Load<Sprite>(outlineTexPath + GameData.instance.GetDinosaur().ToString());
            main.transform.Find("drawbox/mainbg").GetComponent<Image>().sprite = currentbg;

        });
        //退出按钮点击事件
        this.transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            SceneManager.LoadScene("chooselevel");
        });
        //主页按钮点击事件
        this.transform.Find("btn_home").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            SceneManager.LoadScene("startscene");
        });

        this.transform.Find("main/mainD/drawbox/targetPic").GetComponent<Image>().sprite = Resources.Load<Sprite>(mainTexPath + GameData.instance.GetDinosaur().ToString());
        this.transform.Find("main/mainD/drawbox/outline").GetComponent<Image>().sprite = Resources.Load<Sprite>(outlineTexPath + GameData.instance.GetDinosaur().ToString());
        //判断海陆空
        if (GameData.instance.GetSurroundingType() == GameData.surroundingType.water)
        {
            // Water surroundings use bg2; every other surrounding type falls back to bg1.
            this.currentbg = Resources.Load<Sprite>(bgTexPath + "bg2");
        }
        else
        {
            this.currentbg = Resources.Load<Sprite>(bgTexPath + "bg1");
        }
        this.transform.Find("main/mainD/drawbox/mainbg").GetComponent<Image>().sprite = currentbg;
    }
    IEnumerator showStar()
    {
        this.transform.Find("star").gameObject.SetActive(true);
        // The star object stays visible for 1.5 seconds of scaled time before being hidden again.
        yield return new WaitForSeconds(1.5f);
        this.transform.Find("star").gameObject.SetActive(false);

    }
}

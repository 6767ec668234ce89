/*
 * Runs the start menu. Start triggers the IAP check, icon and banner ads and background music,
 * localizes the logo and the rating button, and wires the game, settings, rating and shop buttons.
 * On the first game an intro fades the background, slides the logo and the game strip into place,
 * and then reveals the side buttons one by one; otherwise the strip's position saved by OnDestroy
 * is restored. Four game buttons store a game type and load ChooseLevel, while the transport
 * button loads its own scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using LitJson;

public class UI_startscene : MonoBehaviour
{
    private JsonData UIjsondata;
    public Transform moreBtn;
    /// <summary>
    /// Prefix of a Resources path; ChangeSign appends the current language name to pick the logo
    /// sprite.
    /// </summary>
    private string signTexPath = "StartScene/logo/logo_";


    // Start is called before the first frame update
    void Start()
    {
        //检查iAP
        IapManager.instance.CheckIAP();

        //展示右上角图标
        PluginManager.Instance.ShowNativeIconAd();

        //banner
        ADManager.instance.Showbanner();

        //检查是否显示广告
        GameData.instance.GetisshowmainPageAds();

        GameData.instance.isShowEvalute();


        AudioManager.instance.PlayBgMusic();
        ChangeSign();

        
        // The intro starts the logo at y = -375 and the game strip at x = -284. After a 1-second
        // background fade it moves them to y = -160 (215 units up) and x = 1462 (1746 units
        // right), each over 1 second.
        if (GameData.instance.GetisFirstGame() == true)
        {
            transform.Find("sign").GetComponent<RectTransform>().anchoredPosition = new Vector2(-12, -375);
            transform.Find("Allgame/content").GetComponent<RectTransform>().anchoredPosition = new Vector2(-284, -30);

            // Allgame and the four buttons are hidden here and shown again by the tween callbacks
            // and showButton.
            transform.Find("Allgame").gameObject.SetActive(false);
            transform.Find("btn_parent").gameObject.SetActive(false);
            moreBtn.gameObject.SetActive(false);
            transform.Find("btn_evalute").gameObject.SetActive(false);
            transform.Find("btn_shop").gameObject.SetActive(false);

            transform.Find("bg").GetComponent<Image>().DOFade(1, 1).OnComplete(() =>
            {
                transform.Find("sign").GetComponent<RectTransform>().DOAnchorPosY(-160, 1).SetEase(Ease.OutExpo).OnComplete(()=>{

                    transform.Find("Allgame").gameObject.SetActive(true);

                    transform.Find("Allgame/content").GetComponent<RectTransform>().DOAnchorPosX(1462, 1).OnComplete(()=> {
                       
                        StartCoroutine(showButton());
                    });
                
                });
            });
            
        }
        else
        {
            // Later visits put the strip back where OnDestroy saved it and skip the intro.
            transform.Find("Allgame/content").GetComponent<RectTransform>().anchoredPosition = GameData.instance.GetGameContent();
        }



        transform.Find("Allgame/content/btn_infogame").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetGameType(GameData.GameType.info);
            SceneManager.LoadScene("ChooseLevel");
        });


        transform.Find("Allgame/content/btn_puzzlegame").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetGameType(GameData.GameType.puzzle);
            SceneManager.LoadScene("ChooseLevel");
        });


        transform.Find("Allgame/content/btn_drawgame").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetGameType(GameData.GameType.draw);
            SceneManager.LoadScene("ChooseLevel");
        });


        transform.Find("Allgame/content/btn_traingame").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetGameType(GameData.GameType.train);
            SceneManager.LoadScene("ChooseLevel");
        });


        // Unlike the other game buttons, this one sets no game type and loads transportgame
        // directly.
        transform.Find("Allgame/content/btn_transportgame").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();

            
            GameData.instance.GetisshowAds();
            SceneManager.LoadScene("transportgame");

        });



        // Hides ads unless the full version is owned. It then places the GameSettingCon singleton
        // under the Canvas with zero offsets so it fits its anchors, and opens it through
        // normalSetting.
        transform.Find("btn_parent").GetComponent<Button>().onClick.AddListener(()=>{

            AudioManager.instance.PlayButtonSound();
            if (IapManager.instance.isBuyFullversion() == false)
            {
                GameManager.instance.SetAdisshow(false);
            }
            GameSettingCon.instance.gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
            GameSettingCon.instance.gameObject.transform.localScale = new Vector3(1,1,1);
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            GameSettingCon.instance.normalSetting();
            GameSettingCon.instance.gameObject.SetActive(true);
        
        });

        transform.Find("btn_evalute").GetComponent<Button>().onClick.AddListener(() => {
            AudioManager.instance.PlayButtonSound();
            // Both the rating and shop popups are parented to this object's parent, not to this
            // object.
            UIManager.instance.ShowEvalute(this.transform.parent);
        
        });

        transform.Find("btn_shop").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            UIManager.instance.ShowShop(this.transform.parent);
        });

    }

    public void ChangeSign()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("btn_evalute/txt_evalute").GetComponent<Text>().text = UIjsondata["Rate Us"].ToString();
        transform.Find("btn_evalute/txt_evalute").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        // If GetLanguageName returned "English", the sprite would load from
        // StartScene/logo/logo_English. SetNativeSize then resizes the image to that sprite's
        // pixel size.
        transform.Find("sign").GetComponent<Image>().sprite = Resources.Load<Sprite>(signTexPath + LanguageManager.instance.GetLanguageName());
        transform.Find("sign").GetComponent<Image>().SetNativeSize();
    }


    /// <summary>
    /// Turns on btn_parent, moreBtn, btn_evalute and btn_shop in that order, 0.2 seconds apart, so
    /// the last appears 0.6 seconds after the first.
    /// </summary>
    IEnumerator showButton()
    {
        transform.Find("btn_parent").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        moreBtn.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        transform.Find("btn_evalute").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        transform.Find("btn_shop").gameObject.SetActive(true);

    }

    /// <summary>
    /// Saving the strip's anchored position here lets the next Start restore it in the branch that
    /// is not the first game.
    /// </summary>
    private void OnDestroy()
    {
        Vector2 pos = transform.Find("Allgame/content").GetComponent<RectTransform>().anchoredPosition;
        GameData.instance.SetGameContent(pos);

    }
}

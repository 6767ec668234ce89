/*
 * Shows a remaining time as minutes and seconds and offers one button that opens the shared game
 * settings panel. Start localizes the button label and wires its click. SetTime is called from
 * outside with a time in seconds and rewrites the time label through TransformTimeStyle.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UI_relaxpage : MonoBehaviour
{
    private JsonData UIjsondata;


    
    // Start is called before the first frame update
    void Start()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("btn_setting/txt_setting").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("btn_setting/txt_setting").GetComponent<Text>().text = UIjsondata["Close Now"].ToString();

        transform.Find("btn_setting").GetComponent<Button>().onClick.AddListener(() => {
            AudioManager.instance.PlayButtonSound();
            if (IapManager.instance.isBuyFullversion() == false)
            {
                GameManager.instance.SetAdisshow(false);
            }
            // Moves the GameSettingCon singleton under the Canvas and zeroes its offsets so its
            // edges sit on its anchors, then runs KeepEyeSetting before showing it.
            GameSettingCon.instance.gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
            GameSettingCon.instance.gameObject.transform.localScale = new Vector3(1, 1, 1);
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            GameSettingCon.instance.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            GameSettingCon.instance.KeepEyeSetting();
            GameSettingCon.instance.gameObject.SetActive(true);
        });
    }

    //设置结束时间
    public void SetTime(float time)
    {
        transform.Find("bg_time/txt_time").GetComponent<Text>().text = TransformTimeStyle(time);
    }

    private string TransformTimeStyle(float timef)
    {
        // The float is truncated before dividing: 125.7 gives m = 2 and s = 5, and the s < 10
        // branch pads that to "2:05".
        int m = (int)timef / 60;
        int s = (int)timef % 60;

        if(s < 10)
        {
            return m + ":0" + s;
        }

        return m + ":" + s;

    }




}

/*
 * Shows an unlock prompt whose button texts and font come from LanguageManager; they are refreshed
 * every time the panel is enabled. "Buy" hides this panel and opens the sibling "UI_shoppage",
 * "quit" just hides it, and "free" only plays the button sound.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UI_unlock : MonoBehaviour {
    private JsonData UIjsondata;
    /// <summary>
    /// OnEnable runs before Start on first activation and again on every later show, so the texts
    /// follow the current language each time.
    /// </summary>
    void OnEnable()
   {
       RefreshText();
   }

    void Start()
    {
        transform.Find("btn_buy").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            gameObject.SetActive(false);
            transform.parent.transform.Find("UI_shoppage").gameObject.SetActive(true);
        });
        transform.Find("btn_free").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
        });
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Reads the "Buy", "Free" and "Unlock" entries from the UI language table; the same font is
    /// applied to all three texts.
    /// </summary>
    void RefreshText() {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("btn_buy/txt_buy").GetComponent<Text>().text = UIjsondata["Buy"].ToString();
        transform.Find("btn_free/txt_free").GetComponent<Text>().text = UIjsondata["Free"].ToString();
        transform.Find("txt_unlock").GetComponent<Text>().text = UIjsondata["Unlock"].ToString();
        transform.Find("btn_buy/txt_buy").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("btn_free/txt_free").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("txt_unlock").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }
}

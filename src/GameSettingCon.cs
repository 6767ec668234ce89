using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// The settings panel under GameManager: music, sound and voice switches and the language in its
/// normal part; eye care with its play and rest times in the eye-care part.
/// </summary>
public class GameSettingCon : MonoBehaviour
{
    public static GameSettingCon instance;
    private JsonData UIjsondata;

    /// <summary>
    /// The languages LanguageManager.setLanguage knows; each has a button named btn_ plus its name.
    /// </summary>
    private string[] languages = { "English", "Portuguese", "French", "German", "Spanish", "Russian", "Italian",
        "ChineseSimplified", "ChineseTraditional", "Korean", "Dutch", "Japanese" };

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Values are set before the listeners are added, so setting them calls no setter.
        transform.Find("normal/toggle_music").GetComponent<Toggle>().isOn = true;
        transform.Find("normal/toggle_sound").GetComponent<Toggle>().isOn = true;
        transform.Find("normal/toggle_voice").GetComponent<Toggle>().isOn = true;
        transform.Find("keepeye/toggle_keepeye").GetComponent<Toggle>().isOn = GameManager.instance.GetisOpenKeepEyeMode();

        transform.Find("normal/toggle_music").GetComponent<Toggle>().onValueChanged.AddListener((isOn) => {
            AudioManager.instance.SetMusicIsOn(isOn);
        });
        transform.Find("normal/toggle_sound").GetComponent<Toggle>().onValueChanged.AddListener((isOn) => {
            AudioManager.instance.SetSoundIsOn(isOn);
        });
        transform.Find("normal/toggle_voice").GetComponent<Toggle>().onValueChanged.AddListener((isOn) => {
            AudioManager.instance.SetVoiceIsOn(isOn);
        });

        foreach (string language in languages)
        {
            string country = language;
            transform.Find("normal/languages/btn_" + country).GetComponent<Button>().onClick.AddListener(() => {
                AudioManager.instance.PlayButtonSound();
                LanguageManager.instance.setLanguage(country);
                RefreshText();
                // The start screen's logo and rate text follow the language at once.
                if (GameObject.Find("Canvas/UI_startscene"))
                {
                    GameObject.Find("Canvas/UI_startscene").GetComponent<UI_startscene>().ChangeSign();
                }
            });
        }

        transform.Find("keepeye/toggle_keepeye").GetComponent<Toggle>().onValueChanged.AddListener((isOn) => {
            GameManager.instance.OpenKeepEyeModel(isOn);
        });

        // Play times of 15, 30 and 60 minutes and rest times of 1, 2 and 5, set in seconds.
        foreach (int minutes in new int[] { 15, 30, 60 })
        {
            int playTime = minutes * 60;
            transform.Find("keepeye/playtime/btn_" + minutes).GetComponent<Button>().onClick.AddListener(() => {
                AudioManager.instance.PlayButtonSound();
                GameManager.instance.SetGameTime(playTime);
            });
        }
        foreach (int minutes in new int[] { 1, 2, 5 })
        {
            int relaxTime = minutes * 60;
            transform.Find("keepeye/relaxtime/btn_" + minutes).GetComponent<Button>().onClick.AddListener(() => {
                AudioManager.instance.PlayButtonSound();
                GameManager.instance.SetRelaxTime(relaxTime);
            });
        }

        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() => {
            AudioManager.instance.PlayButtonSound();
            gameObject.SetActive(false);
            // Back under GameManager, whose root outlives scene loads.
            transform.SetParent(GameManager.instance.transform);
            // The openers hid the ads.
            if (IapManager.instance.isBuyFullversion() == false)
            {
                GameManager.instance.SetAdisshow(true);
            }
        });
    }

    public void RefreshText()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("txt_title").GetComponent<Text>().text = UIjsondata["Settings"].ToString();
        transform.Find("normal/toggle_music/txt_music").GetComponent<Text>().text = UIjsondata["Music"].ToString();
        transform.Find("normal/toggle_sound/txt_sound").GetComponent<Text>().text = UIjsondata["Sound"].ToString();
        transform.Find("normal/toggle_voice/txt_voice").GetComponent<Text>().text = UIjsondata["Voice"].ToString();
        transform.Find("normal/txt_language").GetComponent<Text>().text = UIjsondata["Language"].ToString();
        transform.Find("keepeye/toggle_keepeye/txt_keepeye").GetComponent<Text>().text = UIjsondata["Eye Care"].ToString();
        transform.Find("keepeye/txt_playtime").GetComponent<Text>().text = UIjsondata["Play Time"].ToString();
        transform.Find("keepeye/txt_relaxtime").GetComponent<Text>().text = UIjsondata["Rest Time"].ToString();
        transform.Find("txt_title").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("normal/toggle_music/txt_music").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("normal/toggle_sound/txt_sound").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("normal/toggle_voice/txt_voice").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("normal/txt_language").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("keepeye/toggle_keepeye/txt_keepeye").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("keepeye/txt_playtime").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("keepeye/txt_relaxtime").GetComponent<Text>().font = LanguageManager.instance.GetFont();
    }

    /// <summary>
    /// Shows the whole panel.
    /// </summary>
    public void normalSetting()
    {
        transform.Find("normal").gameObject.SetActive(true);
        transform.Find("keepeye").gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows only the eye-care part, as the rest page's settings button asks.
    /// </summary>
    public void KeepEyeSetting()
    {
        transform.Find("normal").gameObject.SetActive(false);
        transform.Find("keepeye").gameObject.SetActive(true);
    }
}

/*
 * Builds a lazily created singleton that parses one JSON text asset of UI strings and then chooses
 * the string table, font and voice folder for a language. The first read of instance creates the
 * object and calls LoadLanguage, which parses the asset and picks a language from the device's
 * system language. setLanguage can switch the language later, and each switch also tells
 * AudioManager which voice folder to load from, so AudioManager.instance must be reachable before
 * this class is first used. Callers then read the font, the table or single strings by key.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 多语言环境
/// </summary>
public class LanguageManager
{
    private string CurrentLanguageName=string.Empty;
    private Font CurrentFont;
    /// <summary>
    /// Whole parsed document, indexed as Language, then its first element, then a language name,
    /// then that entry's first element, which is the string table for that language.
    /// </summary>
    private JsonData UIjd;
    /// <summary>
    /// The table currently in use; it stays null until setLanguage matches one of its cases.
    /// </summary>
    private JsonData currentUILanguage;

    private bool isArabic;
    private static LanguageManager _instance;
    public static LanguageManager instance
    {
        get
        {
            // Loading happens inside the getter, so the first caller pays for parsing the asset
            // and for the first language choice.
            if (_instance == null)
            {
                _instance = new LanguageManager();
                _instance.LoadLanguage();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 加载多语言
    /// </summary>
    public void LoadLanguage()
    {
        string language = Resources.Load<TextAsset>("Language/UI_Language").text;

        // Parsed only once; setLanguage indexes into UIjd, so this must run before any language is
        // set.
        UIjd = JsonMapper.ToObject(language);
        SetInitializeLanguage();
    }

    /// <summary>
    /// The name is stored even when no case matches; then the table, font and voice folder keep
    /// their previous values, and on the very first call they stay null.
    /// </summary>
    public void setLanguage(string country)
    {
        CurrentLanguageName = country;
        switch (country)
        {
            case "English":
                currentUILanguage = UIjd["Language"][0]["English"][0];
                // Most Latin-script languages share the English font; Russian, the two Chinese
                // scripts, Korean and Japanese load their own.
                CurrentFont = Resources.Load("Font/English") as Font;
                // Only the two Chinese choices use the ChineseSimplified voice folder; every other
                // language uses English voices.
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Portuguese":
                currentUILanguage = UIjd["Language"][0]["Portuguese"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "French":
                currentUILanguage = UIjd["Language"][0]["French"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "German":
                currentUILanguage = UIjd["Language"][0]["German"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Spanish":
                currentUILanguage = UIjd["Language"][0]["Spanish"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Russian":
                currentUILanguage = UIjd["Language"][0]["Russian"][0];
                CurrentFont = Resources.Load("Font/Russian") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Italian":
                currentUILanguage = UIjd["Language"][0]["Italian"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "ChineseSimplified":
                currentUILanguage = UIjd["Language"][0]["ChineseSimplified"][0];
                CurrentFont = Resources.Load("Font/ChineseSimplified") as Font;
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "ChineseTraditional":
                currentUILanguage = UIjd["Language"][0]["ChineseTraditional"][0];
                CurrentFont = Resources.Load("Font/ChineseTraditional") as Font;
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "Korean":
                currentUILanguage = UIjd["Language"][0]["Korean"][0];
                CurrentFont = Resources.Load("Font/Korean") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Dutch":
                currentUILanguage = UIjd["Language"][0]["Dutch"][0];
                CurrentFont = Resources.Load("Font/English") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Japanese":
                currentUILanguage = UIjd["Language"][0]["Japanese"][0];
                CurrentFont = Resources.Load("Font/Japanese") as Font;
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            default:
                break;
        }
        // Decided apart from the switch: Arabic has no case, so choosing it sets this flag but
        // keeps the previous table and font.
        if (country == "Arabic")
        {
            isArabic = true;
        }
        else
        {
            isArabic = false;
        }
       
    }

    /// <summary>
    ///  Application.systemLanguage.ToString()
    /// </summary>
    void SetInitializeLanguage()
    {
        // Matches the name of the device's system language enum value; Arabic and any other
        // unlisted language fall to the default, so the flag read by GetisArabic starts out false.
        switch (Application.systemLanguage.ToString())
        {
            case "English":
                setLanguage("English");
                // setLanguage has already set the same voice path, so this call repeats it.
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "ChineseSimplified":
                setLanguage("ChineseSimplified");
                // Repeats the voice folder setLanguage has already chosen, as the other cases here
                // do.
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "ChineseTraditional":
                setLanguage("ChineseTraditional");
                AudioManager.instance.SetVoiceLoadPath("ChineseSimplified");
                break;
            case "Korean":
                setLanguage("Korean");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Portuguese":
                setLanguage("Portuguese");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "French":
                setLanguage("French");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "German":
                setLanguage("German");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Spanish":
                setLanguage("Spanish");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Russian":
                setLanguage("Russian");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Italian":
                setLanguage("Italian");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Dutch":
                setLanguage("Dutch");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            case "Japanese":
                setLanguage("Japanese");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
            default:
                // For example, a device set to Arabic or Swedish starts with the English table,
                // font and voices.
                setLanguage("English");
                AudioManager.instance.SetVoiceLoadPath("English");
                break;
        }
    }

    public Font GetFont()
    {
        return CurrentFont;
    }

    public bool GetisArabic()
    { 
      return isArabic;
    }

    public JsonData GetUILanguage()
    { 
        // Callers index this table by key, as GetTargetStr does, so it reflects whichever language
        // was set last.
        return currentUILanguage;
    }

    public string GetLanguageName()
    {
        return CurrentLanguageName;
    }

    public JsonData GetEnglishLanguage()
    {
        // Always reads the English table, whatever language is current.
        return UIjd["Language"][0]["English"][0];
    }

    public string GetTargetStr(string key)
    {
        // The key must exist in the current table; the value's text is returned.
        return currentUILanguage[key].ToString();

    }
}

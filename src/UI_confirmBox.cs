/*
 * Shows a parental check that asks for a four-digit birth year and, when the entered year lies 16
 * to 100 years before the current year, closes itself and runs the action the caller picked. A
 * caller sets the action with SetCurrentType and then activates the object. OnEnable clears the
 * input, reloads the localized text and font, and hides ads for users without the full version
 * while the box is shown. The digit, delete, check and quit buttons are wired once in Start and
 * all edit one shared StringBuilder that is mirrored into the txt_date label. Passing calls
 * onParentAgree after the action, and quitting calls onParentNotAgree.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Text;
public class UI_confirmBox : ParentalGate
{
    /// <summary>
    /// Picks what a passed check does: more, evalution, shop and each bg value map to one action in
    /// the check handler, while none, chooseLevel and any other value only close the box and fire
    /// onParentAgree.
    /// </summary>
    public enum confirmType {
        more,none,evalution,shop,chooseLevel
        ,bg1,bg2,bg3,bg4,bg5,bg6,bg7,bg8,bg9,bg10,bg11,bg12,bg13,bg14,bg15,bg16,bg17
    }
    /// <summary>
    /// Not reset on enable or after a check, so the last value set stays in effect for later
    /// openings until SetCurrentType changes it.
    /// </summary>
    confirmType currentType = confirmType.none;
    public  void SetCurrentType(confirmType ctype){
        currentType = ctype;
    }
    /// <summary>
    /// Language table reloaded on each RefreshText; the keys looked up are the English sentences
    /// shown in that method.
    /// </summary>
    JsonData UIjsondata;
    /// <summary>
    /// Holds the instance whose Awake ran last, and stays set while the object is inactive.
    /// </summary>
    public static UI_confirmBox instance;
    /// <summary>
    /// Digits typed so far, at most four; RefreshText and a failed check clear it, and the delete
    /// button shortens it.
    /// </summary>
    StringBuilder date = new StringBuilder();
    /// <summary>
    /// Runs on every activation, so each showing starts with an empty entry and current language
    /// text; ads are hidden only for users who have not bought the full version.
    /// </summary>
    void OnEnable () {
        RefreshText();
        if(IapManager.instance.isBuyFullversion() == false)
            GameManager.instance.SetAdisshow(false);
    }
    /// <summary>
    /// Re-shows ads when the box closes, mirroring OnEnable; the SetActive(false) calls in the
    /// check and quit handlers trigger it.
    /// </summary>
    void OnDisable () {
        if(IapManager.instance.isBuyFullversion() == false)
            GameManager.instance.SetAdisshow(true);
    }
    void Awake ()
    {
        // Awake runs before OnEnable and Start, so instance is set before this object's own setup
        // runs.
        instance = this;
    }
    // Use this for initialization
    void Start ()
    {
        // Each digit button appends its digit only while fewer than four are typed, then rewrites
        // txt_date; a fifth press only plays the click sound. Example: pressing 3, 1, 4, 1, 5
        // shows 3141.
        transform.Find ("number/btn_1").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            if(date.Length<4){
                date.Append("1");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_2").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            if(date.Length<4){
                date.Append("2");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_3").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("3");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_4").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            if(date.Length<4){
                date.Append("4");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_5").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("5");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_6").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("6");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_7").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            if(date.Length<4){
                date.Append("7");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_8").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("8");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_9").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("9");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        // Zero is appended like any other digit, so a leading zero stays in the label but is
        // dropped by the later integer parse, e.g. 0123 parses to 123.
        transform.Find ("number/btn_0").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
             if(date.Length<4){
                date.Append("0");
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_check").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            int year;
            // TryParse leaves year at 0 when the buffer is empty, so an empty entry gives a
            // difference equal to the current year and fails the 100 limit.
            int.TryParse(date.ToString(), out year);
            int now = System.DateTime.Now.Year;
            // Accepts differences of 16 through 100 inclusive. Example: an entry 16 years before
            // the current year passes and 15 years fails; a three-digit entry such as 123 gives a
            // difference far above 100 and fails; a future year gives a negative difference and
            // fails.
            if(now - year>=16 &&  now - year <=100){
                // Deactivating first runs OnDisable at once, so ads are re-enabled before the
                // chosen action starts.
                gameObject.SetActive(false);
                switch (currentType)
                {
                    case confirmType.more:
                        OpenWebPage.instance.OpenPage("http://apps-maker.example/apps");
                        break;
                    case confirmType.evalution:
                        OpenWebPage.instance.OpenEvaluationAppstore();
                        break;
                    case confirmType.shop:
                        IapManager.instance.BuyFullVersion();
                        break;
                    case confirmType.bg1:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1450602959?mt=8");
                        break;
                    case confirmType.bg2:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1450605419?mt=8");
                        break;
                    case confirmType.bg3:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1456242514?mt=8");
                        break;
                    case confirmType.bg4:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1449960629?mt=8");
                        break;
                    case confirmType.bg5:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1447803150?mt=8");
                        break;
                    case confirmType.bg6:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1443692873?mt=8");
                        break;
                    case confirmType.bg7:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1444384087?mt=8");
                        break;
                    case confirmType.bg8:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1437710911?mt=8");
                        break;
                    case confirmType.bg9:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1443692865?mt=8");
                        break;
                    case confirmType.bg10:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1438397092?mt=8");
                        break;
                    case confirmType.bg11:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1450611725?mt=8");
                        break;
                    case confirmType.bg12:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1450612290");
                        break;
                    case confirmType.bg13:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1454225743");
                        break;
                    case confirmType.bg14:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1450352213?mt=8");
                        break;
                    case confirmType.bg15:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1449215320?mt=8");
                        break;
                    case confirmType.bg16:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1453376045?mt=8");
                        break;
                    case confirmType.bg17:
                        OpenWebPage.instance.OpenPage ("https://itunes.apple.com/cn/app/id1461441977?mt=8");
                        break;
                    // none and chooseLevel end up here and only close the box.
                    default:
                        break;
                }
                // Runs for every accepted entry, after the action for the chosen type, whatever
                // that type is.
                if (onParentAgree != null) onParentAgree();
            }else{
                // On a rejected entry the box stays open and the whole entry is cleared, not just
                // the last digit, so the user retypes all of it.
                date.Remove(0,date.Length);
                AudioManager.instance.PlayWrongButton();
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_delete").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            // Removes only the last digit; the length guard keeps Remove from getting a negative
            // start index on an empty buffer.
            if(date.Length>0){
                date.Remove(date.Length-1,1);
                transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
            }
        });
        transform.Find ("number/btn_quit").GetComponent<Button>().onClick.AddListener (() =>{
            AudioManager.instance.PlayButtonSound ();
            // Closing here runs none of the actions and reports refusal through onParentNotAgree
            // instead.
            gameObject.SetActive(false);
            if (onParentNotAgree != null) onParentNotAgree();
        });
    }
    /// <summary>
    /// Besides OnEnable, calling this while the box is open re-applies the text but also discards
    /// any digits typed so far.
    /// </summary>
    public void RefreshText(){
        date.Remove(0,date.Length);
        transform.Find ("number/txt_date").GetComponent<Text>().text = date.ToString();
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find ("number/txt_msg1").GetComponent<Text> ().text = UIjsondata["Are you a grown-up?"].ToString();
        transform.Find ("number/txt_msg2").GetComponent<Text> ().text = UIjsondata["Please enter your year of birth."].ToString();
        transform.Find ("number/txt_msg3").GetComponent<Text> ().text = UIjsondata["Message"].ToString();
        // The font is fetched for each label on every refresh, so a language switch also swaps the
        // font.
        transform.Find ("number/txt_msg1").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
        transform.Find ("number/txt_msg2").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
        transform.Find ("number/txt_msg3").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
    }
}

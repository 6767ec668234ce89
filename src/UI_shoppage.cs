/*
 * Controls a shop page that is shown and hidden by toggling its GameObject rather than destroying
 * it. Each OnEnable reloads the localized labels, fonts and store price and, unless the full
 * version is owned, turns the ad display off; the quit button turns it back on. Start wires the
 * price button to a confirmation box, the restore button to IapManager, and the quit button to
 * leave the page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class UI_shoppage : MonoBehaviour
{
    private JsonData UIjsondata;

    /// <summary>
    /// OnEnable runs before Start on the first activation, so the labels are filled before the
    /// buttons are wired.
    /// </summary>
    private void OnEnable()
    {
        RefreshText();

        if (IapManager.instance.isBuyFullversion() == false)
        {
            GameManager.instance.SetAdisshow(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
        transform.Find("btn_price").GetComponent<Button>().onClick.AddListener(() => {
            AudioManager.instance.PlayButtonSound();
            transform.Find("UI_confirm").GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.shop);
            transform.Find("UI_confirm").gameObject.SetActive(true);
        });


        transform.Find("btn_restore").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();
            IapManager.instance.Restore();
        
        });




        //退出商城
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(()=> {
            AudioManager.instance.PlayButtonSound();

            // Inside puzzlegame, quitting loads chooselevel instead of just hiding the page.
            if(SceneManager.GetActiveScene().name == "puzzlegame")
            {
                SceneManager.LoadScene("chooselevel");
            }
            else
            {
                this.gameObject.SetActive(false);
            }

            if (IapManager.instance.isBuyFullversion() == false)
            {
                GameManager.instance.SetAdisshow(true);
            }
        });

    }



    /// <summary>
    /// Unlike the quit button, this only hides the page and leaves the ad display setting and the
    /// scene unchanged.
    /// </summary>
    public void CloseShop()
    {
        transform.gameObject.SetActive(false);
    }

    private void RefreshText()
    {
        UIjsondata = LanguageManager.instance.GetUILanguage();
        transform.Find("btn_restore/txt_restore").GetComponent<Text>().text = UIjsondata["Restore"].ToString();
        transform.Find("txt_fullversion").GetComponent<Text>().text = UIjsondata["Full version"].ToString();
        transform.Find("txt_noad").GetComponent<Text>().text = UIjsondata["No Ads"].ToString();

        // The price label keeps its existing text until GetIAPPrice returns a non-empty string.
        if(IapManager.instance.GetIAPPrice("IAPID_FULLVERSION") != string.Empty)
        {
            transform.Find("btn_price/txt_price").GetComponent<Text>().text = IapManager.instance.GetIAPPrice("IAPID_FULLVERSION");
        }

        transform.Find("btn_restore/txt_restore").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("txt_fullversion").GetComponent<Text>().font = LanguageManager.instance.GetFont();
        transform.Find("txt_noad").GetComponent<Text>().font = LanguageManager.instance.GetFont();

    }


}

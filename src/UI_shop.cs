/*
 * Runs a shop popup for the full-version purchase. Start fills the ad-removal notice, shows or
 * hides it, and subscribes to the plugin's purchase-success event. The buy button opens a parental
 * gate when the "pay_estimate" switch is on; either answer from the gate destroys both the gate
 * and this popup, and only agreement buys. A successful purchase reports to analytics and destroys
 * the popup, and OnDestroy drops the event subscription.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_shop : MonoBehaviour
{
    private ParentalGate parentalGate;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("txt_info").GetComponent<Text>().text = "付费"+ ADManager.instance.GetNoAdAmount() + "元移除强制广告";
        if(IapManager.instance.isBuyFullversion())
        {
            transform.Find("buyImg").gameObject.SetActive(true);
        }
        // Added once per Start and removed in OnDestroy.
        PluginManager.Instance.OnPurchaseSuccessEvent += OnPurchaseSucceed;


        // txt_info stays visible only when AdRemoved and ShowAdTip both return true; every other
        // case hides it.
        if (ADManager.instance.AdRemoved() == true)
        {
            if (ADManager.instance.ShowAdTip() == true)
            {
                transform.Find("txt_info").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("txt_info").gameObject.SetActive(false);
            }
        }
        else
        {
            transform.Find("txt_info").gameObject.SetActive(false);
        }

        


    }

    public void BuyBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();
        //判断IAP开关是否关闭
        if (IapManager.instance.SwitchState("pay_estimate"))
        {
            //开启家长认证gate
            parentalGate = UIManager.instance.ShowParentalGate(GameObject.Find("Canvas").transform);
            parentalGate.onParentAgree += OnParentAgree;
            parentalGate.onParentNotAgree += OnParentNotAgree;
        }
        else
        {
            //商务计费
            PluginManager.Instance.ShowHint("该计费暂不可用");
        }

    }


    public void QuitBtnClick(Button button)
    {
        AudioManager.instance.PlayButtonSound();

        // In startscene this requests an interstitial tagged "shop", and in puzzlegame it returns
        // to chooselevel; in any other scene the popup is just destroyed.
        if (SceneManager.GetActiveScene().name == "startscene")
        {
            ADManager.instance.showInterstitial("shop" );
        }
        else if (SceneManager.GetActiveScene().name == "puzzlegame")
        {
            SceneManager.LoadScene("chooselevel");
        }

        Destroy(this.gameObject);
    }

    private void OnParentAgree()
    {
        IapManager.instance.BuyFullVersion();

        // Both handlers are removed before the gate is destroyed, so the gate keeps no references
        // to this popup. Unity defers Destroy to the end of the frame, so parentalGate is still
        // usable on the following line.
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;

        Destroy(this.gameObject);
        Destroy(parentalGate.gameObject);
    }

    private void OnParentNotAgree()
    {
        parentalGate.onParentAgree -= OnParentAgree;
        parentalGate.onParentNotAgree -= OnParentNotAgree;

        Destroy(this.gameObject);
        Destroy(parentalGate.gameObject);
    }

    private void OnPurchaseSucceed(string iapid)
    {
        AnalyAdapter.getInstance().payProp(12, iapid, 1, 12);
        gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        PluginManager.Instance.OnPurchaseSuccessEvent -= OnPurchaseSucceed;
    }
}

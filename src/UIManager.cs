using UnityEngine;

/// <summary>
/// Lazily created singleton that opens the shop, the AD page and the parental gate over a given
/// Transform.
/// </summary>
public class UIManager
{
    private string shopPath = "UIPrefab/UI_shop";
    private string adPagePath = "UIPrefab/UI_adpage";
    private string parentalGatePath = "UIPrefab/UI_confirm";

    private static UIManager _instance;
    public static UIManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }
    }

    public void ShowShop(Transform parent)
    {
        ShowPage(shopPath, parent);
    }

    public void ShowADPage(Transform parent)
    {
        ShowPage(adPagePath, parent);
    }

    public ParentalGate ShowParentalGate(Transform parent)
    {
        return ShowPage(parentalGatePath, parent).GetComponent<ParentalGate>();
    }

    /// <summary>
    /// Rating goes through the parental gate, which opens the store's rating page once a year passes.
    /// </summary>
    public void ShowEvalute(Transform parent)
    {
        ShowPage(parentalGatePath, parent).GetComponent<UI_confirmBox>().SetCurrentType(UI_confirmBox.confirmType.evalution);
    }

    /// <summary>
    /// Instantiates the page under parent and stretches it over it, as GameManager places the rest
    /// page.
    /// </summary>
    private GameObject ShowPage(string path, Transform parent)
    {
        GameObject page = Resources.Load(path) as GameObject;
        string pageName = page.name;
        page = Object.Instantiate(page);
        page.name = pageName;
        page.transform.SetParent(parent);
        page.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        page.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        page.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        page.transform.localScale = new Vector3(1, 1, 1);
        return page;
    }
}

using UnityEngine;

/// <summary>
/// 管理器之间的交互
/// </summary>
public class GameManager : MonoBehaviour {
    public static GameManager instance;
    private float gametimer;
    private float relaxtimer;
    private float adtimer;
    private GameObject relaxG;
    private string currentTransport = string.Empty;

    private bool isshowAd;
    // Use this for initialization
    void Awake()
    {
        // DontDestroyOnLoad keeps this object, and its running timers, alive across scene loads.
        instance = this;
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        isshowAd = !IapManager.instance.isBuyFullversion();
      
    }
    /// <summary>
    /// 计时器
    /// </summary>
	// Update is called once per frame
	private float GameTime=3600f, RelaxTime = 120;
    public bool isDebug=true;
    private bool isKeepEyeMode=true;
	void Update () {
		if (isKeepEyeMode)
        {

            // The rest page appears only after gametimer reaches GameTime, then stays for
            // RelaxTime seconds.
            if (gametimer < GameTime)
            {
                gametimer += Time.deltaTime;
            }
            else
            {
                // The page is created once and found by path on later frames, so it must stay
                // named RelaxPage directly under Canvas.
                if (!GameObject.Find("Canvas/RelaxPage"))
                {
                    relaxG = Resources.Load("UIPrefab/RelaxPage") as GameObject;
                    relaxG = Instantiate(relaxG, Vector3.zero, Quaternion.identity);
                    relaxG.name = "RelaxPage";
                    relaxG.transform.SetParent(GameObject.Find("Canvas").transform);
                    relaxG.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                    relaxG.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                    relaxG.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                    relaxG.transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    // Passes the seconds still left, e.g. 120 minus 45 elapsed gives 75.
                    GameObject.Find("Canvas/RelaxPage").GetComponent<UI_relaxpage>().SetTime(RelaxTime-relaxtimer);
                }
               
               
                if (relaxtimer < RelaxTime)
                {
                    relaxtimer += Time.deltaTime;
                }
                else
                {
                    // Destroying the page and zeroing both timers restarts the play cycle.
                    Destroy(GameObject.Find("Canvas/RelaxPage").gameObject);
                    gametimer = 0;
                    relaxtimer = 0;
                }

            }
        }

      
    }
    /// <summary>
    /// 设置游戏时间 单位：秒
    /// </summary>
    public void SetGameTime(int time)
    {
        // Resets the play timer so the new length counts from now, and the rest timer so the next
        // rest is counted whole; a rest page on show goes, as play starts again.
        GameTime = time;
        
        gametimer = 0;
        relaxtimer = 0;
        if (GameObject.Find("Canvas/RelaxPage"))
        {
            Destroy(GameObject.Find("Canvas/RelaxPage"));
        }
    }
    /// <summary>
    /// 设置休息时间 单位：秒
    /// </summary>
    public void SetRelaxTime(int time)
    {
        RelaxTime = time;
        relaxtimer = 0;
    }
    /// <summary>
    /// 是否 打开护眼模式
    /// </summary>
    /// <param name="isopen"></param>
    public void OpenKeepEyeModel(bool isopen)
    {
        // Switching the mode either way clears both timers and ends any rest on show, so play
        // starts over.
        isKeepEyeMode = isopen;
        gametimer = 0;
        relaxtimer = 0;
        if (GameObject.Find("Canvas/RelaxPage"))
        {
            Destroy(GameObject.Find("Canvas/RelaxPage"));
        }
    }

    public bool GetisOpenKeepEyeMode()
    {
        return isKeepEyeMode;
    }

    public void SetAdisshow(bool showad)
    {
        isshowAd = showad;
        if (showad) ADManager.instance.Showbanner(); else ADManager.instance.Hidebanner();
    }

    public float GetrelaxTimer()
    {
        return relaxtimer;
    }
}

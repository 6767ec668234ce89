/*
 * Holds the app-wide selections made in one screen and read in another: the chosen game, dinosaur,
 * food, surroundings, colour number and two saved scroll positions. The single instance is
 * published in Awake, and callers reach everything through GameData.instance. Two one-shot flags
 * report true once and then false. Three call counters show an interstitial ad through ADManager
 * on every third call of their method. A rating prompt is raised through UIManager when a remote
 * switch is on, a day has passed since the last prompt and the method has been called more than
 * four times.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameData : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so any read made before this component's Awake runs sees null.
    /// </summary>
    public static GameData instance;
    /// <summary>
    /// Each page counter cycles 0, 1, 2 and is reset by its own ad method; none is saved, so a
    /// restart begins the count at zero.
    /// </summary>
    private int GameTimes;
    private int mainPageTimes;
    private int choosePageTimes;
    /// <summary>
    /// Counts calls to isShowEvalute in this session only; it is reset to 0 when the prompt is
    /// shown.
    /// </summary>
    private int EvaluteTime;
    public enum GameType
    {
        puzzle,//拼图游戏
        info,//知识卡片游戏
        draw,
        train,

        none,
    };
    /// <summary>
    /// The order is relied on: GettransportDinosaur draws from indices 0 to 11 (allosaurus to
    /// velociraptor) without the full version and 0 to 29 with it, and NextDinosaurType wraps
    /// because none (30) follows carnotaurus (29).
    /// </summary>
    public enum DinosaurType
    {
        allosaurus,
        iguanodon,
        ankylosaurus,
        stegosaurus,
        brachiosaurus,
        ophthalmosaurus,
        diplodocus,
        spinosaurus,
        quetzalcoatlus,
        triceratops,
        tyrannosaurusrex,
        velociraptor,

        dilophosaurus,
        giganotosaurus,
        diabloceratops,
        hagryphus,
        hadrosaurus,
        kronosaurus,
        liopleurodon,
        mamenchisaurus,
        oviraptor, 
        therizinosaurus, 
        pachycephalosaurus,
        parasaurolophus,
        troodon, 
        utahraptor,
        corythosaurus,
        carcharodontosaurus,
        brontosaurus,
        carnotaurus,


        none,
    };
    public enum foodType
    {
        carnivore,
        herbivore,
        omnivores,

        none,
    };
    public enum surroundingType
    {
        jurassic,
        cretaceous,
        water,

        none,
    };
    private GameType cGame = GameType.none;
    private DinosaurType cDinosaur = DinosaurType.none;
    private foodType cfood = foodType.none;
    private surroundingType csurrounding = surroundingType.none;

    /// <summary>
    /// Consumed by GetisFirstGame, which clears it on the first read.
    /// </summary>
    private bool isfirstgame = true;
    private int cColorNum = 1;//当前选择颜色的 编号

    private Vector2 contentPos = Vector2.zero;
    private bool isfirstmoveContent = true;

    /// <summary>
    /// 插屏广告恐龙
    /// </summary>
    private DinosaurType transportDinosaur = DinosaurType.none;
    /// <summary>
    /// 游戏场景中需要返回的Pos
    /// </summary>
    private Vector2 gameContent = Vector2.zero;
    public void SetGameType(GameType temp)
    {
        cGame = temp;
    }

    public GameType GetGameType()
    {
        return cGame;
    }

    public void SetDinosaurType(DinosaurType temp)
    {
        cDinosaur = temp;
    }
    /// <summary>
    /// 在关于恐龙介绍部分  的当前选中的恐龙
    /// </summary>
    public DinosaurType GetDinosaur()
    {
        return cDinosaur;
    }
    /// <summary>
    /// 切换到下一个恐龙，最后一个之后回到第一个
    /// </summary>
    public DinosaurType NextDinosaurType()
    {
        // Stepping from index 29 (carnotaurus) gives 30, which is none, so the
        // check below wraps it to 0; stepping from none itself gives 31, which is not none and is
        // returned unchanged.
        int indexN = (int)cDinosaur;
        indexN++;
        cDinosaur = (DinosaurType)indexN;
        if (cDinosaur == DinosaurType.none)
        { 
            cDinosaur = DinosaurType.allosaurus;
        }
        return cDinosaur;
    }
    public void SetfoodType(foodType temp)
    {
        cfood = temp;
    }

    public foodType GetFoodType()
    {
        return cfood;
    }
    public void SetSurroundingType(surroundingType temp)
    {
        csurrounding = temp;
    }

    public surroundingType GetSurroundingType()
    {
        return csurrounding;
    }

    /// <summary>
    /// Returns true on the first call in this object's life and false on every later call, so only
    /// one caller can see the first game.
    /// </summary>
    public bool GetisFirstGame()
    {
        if (isfirstgame)
        {
            isfirstgame = false;
            return true; 
        }
        else
        {
            return false;
        }
       
    }

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// 绘画涂色环节  当前的颜色编号
    /// </summary>
    public int GetColorNum()
    { 
        return cColorNum;
    }
    /// <summary>
    /// 设置涂色 颜色编号
    /// </summary>
    public void SetColorNum(int tempN)
    {
        cColorNum = tempN;
    }

    /// <summary>
    /// chosegame的位置 绘图结束时返回的位置
    /// </summary>
    public Vector2 GetContentPos()
    {
        return contentPos;
    }
    public void SetContentPos(Vector2 tempPos)
    {
        contentPos = tempPos;
    }

    /// <summary>
    /// ChooseGameGame 场景中 是否需要跳转 到下一个恐龙
    /// </summary>
    public bool GetismoveContent()
    {   
        // Same one-shot pattern as GetisFirstGame: the first call returns true and clears the
        // flag.
        if (isfirstmoveContent)
        {
            isfirstmoveContent = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 进入gameChose 执行次数+1
    /// </summary>
    public void GetisshowAds()
    {
        // Trace from 0: the first call makes it 1, the second 2, the third finds 2, resets to 0
        // and shows the ad, so ads come on calls 3, 6, 9.
        if (GameTimes == 2)
        {
            GameTimes = 0;
            ADManager.instance.ShowInterstitialVideoAd("detailpage");
        }
        else
        {
            GameTimes++;
        }
    }
    public void GetisshowmainPageAds()
    {
        // Same every-third-call counting as GetisshowAds, for the home page ad.
        if (mainPageTimes == 2)
        {
            mainPageTimes = 0;
            ADManager.instance.ShowInterstitialVideoAd("homepage");
        }
        else
        {
            mainPageTimes++;
        }
    }
    public void GetisshowchoosePageAds()
    {
        // Same every-third-call counting, for the category page ad.
        if (choosePageTimes == 2)
        {
            choosePageTimes = 0;
            ADManager.instance.ShowInterstitialVideoAd("categorypage");
        }
        else
        {
            choosePageTimes++;
        }
    }
    public void SetCurrentAdDinosaur(DinosaurType temp)
    {
        transportDinosaur = temp;
    }
    /// <summary>
    /// 侧夜显示的恐龙
    /// </summary>
    public DinosaurType GettransportDinosaur()
    {
        int indexN = 0;
        if (IapManager.instance.isBuyFullversion())
        {
            // The int overload of Random.Range excludes the upper bound, so this gives 0 to 29 and
            // the branch below gives 0 to 11.
            indexN = UnityEngine.Random.Range(0, 30);
        }
        else
        {
            indexN = UnityEngine.Random.Range(0, 12);
        }
        // A match with the last shown dinosaur gets one redraw, and the redraw is not compared
        // again.
        if ((int)transportDinosaur == indexN)
        {
            if (IapManager.instance.isBuyFullversion())
            {
                indexN = UnityEngine.Random.Range(0, 30);
                }
            else
            {
                indexN = UnityEngine.Random.Range(0, 12);
            }
        }
        // Stored so GetElectricgameDinosaur returns this pick and the next call can avoid
        // repeating it.
        transportDinosaur = (DinosaurType)indexN;
        return (DinosaurType)indexN;
    }

    /// <summary>
    /// 游戏页签页上次显示的恐龙类型
    /// </summary>
    public DinosaurType GetElectricgameDinosaur()
    {
        return transportDinosaur;
    }
    /// <summary>
    /// 进入游戏界面
    /// </summary>
    public void SetGameContent(Vector2 tempPos)
    {
        gameContent = tempPos;
    }

    public Vector2 GetGameContent()
    { 
        return gameContent;
    }

    public void isShowEvalute()
    {
        // Counted before the saved flag is checked, so the count rises even after the prompt has
        // been turned off.
        EvaluteTime++;
        // GetInt gives 0 for an unset key, so only a saved 1 stops the prompt for good.
        if (PlayerPrefs.GetInt("Evalute") == 1)
        {
            return;
        }
        // All three must hold; starting from 0, the fifth call is the first where EvaluteTime > 4
        // is true.
        if (IapManager.instance.SwitchState("showMarket") && CalculateTime(PlayerPrefs.GetString("EvaluteTime")) && EvaluteTime>4)
        {
            EvaluteTime = 0;
            UIManager.instance.ShowEvalute(GameObject.Find("Canvas").transform);
            // This format is what CalculateTime later parses back with Convert.ToDateTime.
            PlayerPrefs.SetString("EvaluteTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
        }
    }
    private bool CalculateTime(string time)
    {
        // An unset key reads as an empty string, meaning no prompt has been shown yet, so the
        // prompt is allowed.
        if (time == string.Empty)
        {
            return true;
        }
        DateTime dt = Convert.ToDateTime(time);
        TimeSpan ts = DateTime.Now - dt;
        // Days counts whole days only, so 23 hours 59 minutes gives 0 and the prompt is still held
        // back.
        if ( ts.Days< 1)
        {
            return false;
        }
        return true;
    }
}

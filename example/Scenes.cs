// The scenes and prefabs of ../shared/SCENES.md, registered with the engine stand-in. A builder
// creates only the scripts, the objects that start inactive, tags, colliders, sizes, positions
// and inspector fields; every other object appears when a script looks it up.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("loading", Loading);
        // Canvas() is called twice here. The second call finds the Canvas the first one made, so
        // moreBtn ends up as more_game under the same UI_startscene.
        Engine.RegisterScene("startscene", () => Add<UI_startscene>(Canvas(), "UI_startscene").moreBtn = MoreButton(Canvas().Find("UI_startscene")));
        Engine.RegisterScene("chooselevel", () => Add<UI_choosegame>(Canvas(), "UI_choosegame"));
        Engine.RegisterScene("infogame", InfoGame);
        Engine.RegisterScene("puzzlegame", PuzzleGame);
        Engine.RegisterScene("drawgame", DrawGame);
        Engine.RegisterScene("traingame", TrainGame);
        Engine.RegisterScene("transportgame", TransportGame);
        Engine.RegisterScene("electricitygame", ElectricityGame);

        // Each prefab builder receives the freshly instantiated object and fills it in the same
        // way as a scene builder.
        Engine.RegisterPrefab("GamePrefab/4_Dinosaur/*", Dinosaur);
        // PuzzleGame reuses this same builder for the round already placed in the scene, so that
        // round matches an instantiated easy prefab.
        Engine.RegisterPrefab("GamePrefab/5_puzzlegame/puzzleGameEasy", go => PuzzleRound(go.transform, 4, true));
        Engine.RegisterPrefab("GamePrefab/5_puzzlegame/puzzleGameHard", go => PuzzleRound(go.transform, 6, false));
        // The skeletons' parts start transparent and fade in when matched or dropped.
        Engine.RegisterPrefab("GamePrefab/5_puzzlegame/1_easy/*", go => Transparent(go.transform, "_head", "_body"));
        // Hard skeletons have two body parts where easy ones have one.
        Engine.RegisterPrefab("GamePrefab/5_puzzlegame/2_hard/*", go => Transparent(go.transform, "_head", "_body1", "_body2"));
        Engine.RegisterPrefab("GamePrefab/2_drawgame/mainD", DrawMain);
        Engine.RegisterPrefab("UIPrefab/UI_shop", Shop);
        Engine.RegisterPrefab("UIPrefab/UI_confirm", go => go.AddComponent<UI_confirmBox>());
        Engine.RegisterPrefab("UIPrefab/UI_adpage", AdPage);
        Engine.RegisterPrefab("UIPrefab/RelaxPage", go => go.AddComponent<UI_relaxpage>());
    }

    /// <summary>
    /// Every scene builder starts here, so the builder and the scripts it adds share one root named
    /// Canvas. Later calls in the same scene find it instead of making another.
    /// </summary>
    static Transform Canvas()
    {
        var canvas = GameObject.Find("Canvas");
        if (canvas != null) return canvas.transform;
        var go = new GameObject("Canvas");
        go.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        return go.transform;
    }

    /// <summary>
    /// The component goes on the object at path under parent. Per the header, that object appears
    /// at lookup if the builder has not made it yet.
    /// </summary>
    static T Add<T>(Transform parent, string path) where T : Component => parent.Find(path).gameObject.AddComponent<T>();
    static void Inactive(Transform parent, params string[] paths) { foreach (var p in paths) parent.Find(p).gameObject.SetActive(false); }
    /// <summary>
    /// At sets a local position with z = 0 and returns the transform, so callers can chain Find,
    /// tag or Collider onto it.
    /// </summary>
    static Transform At(Transform parent, string path, float x, float y) { var t = parent.Find(path); t.localPosition = new Vector3(x, y, 0); return t; }

    /// <summary>
    /// By default the collider is enabled and solid. Callers pass enabled: false or trigger: true
    /// where a part needs otherwise.
    /// </summary>
    static BoxCollider2D Collider(Transform t, float w, float h, bool enabled = true, bool trigger = false)
    {
        var c = t.gameObject.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.enabled = enabled;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// This is the first scene. It builds the GameManager object with its managers and one
    /// AudioSource child each for music, sound and voice.
    /// </summary>
    static void Loading()
    {
        var gm = new GameObject("GameManager");
        gm.AddComponent<GameManager>();
        gm.AddComponent<GameData>();
        gm.AddComponent<AudioManager>();
        foreach (var source in new[] { "Music", "Sound", "Voice" }) Add<AudioSource>(gm.transform, source);
        Add<GameSettingCon>(gm.transform, "GameSetting");
        // The settings controller is added first and its object is then hidden, so the panel
        // starts closed.
        Inactive(gm.transform, "GameSetting");
        var canvas = Canvas();
        // The Image is added before UI_startAnimation, so it is already on the object when the
        // script is added.
        Add<Image>(canvas, "UI_startAnimation");
        Add<UI_startAnimation>(canvas, "UI_startAnimation");
        var loading = Add<UI_loading>(canvas, "UI_loading").transform;
        // The egg's tween uses the defaults, so it auto-plays with a duration of 1 and one loop.
        Add<DOTweenAnimation>(loading, "egg");
        Inactive(loading, "egg_up", "egg_down");
    }

    /// <summary>
    /// This returns more_game itself, which becomes UI_startscene.moreBtn, while its child "more"
    /// starts hidden.
    /// </summary>
    static Transform MoreButton(Transform startscene)
    {
        var more = startscene.Find("more_game");
        more.gameObject.AddComponent<UI_morebtn>();
        Inactive(more, "more");
        return more;
    }

    static void InfoGame()
    {
        var man = Add<DinosaurinfoMan>(Canvas(), "DinosaurinfoMan").transform;
        var food = man.Find("food");
        food.gameObject.tag = "food";
        // The food gets a 100 by 100 collider that starts disabled.
        Collider(food, 100, 100, enabled: false);
        ((RectTransform)food).anchoredPosition = new Vector2(184, 590);
        // The tip and both info texts start hidden.
        Inactive(man, "tip", "bg_text/txt_eat", "bg_text/txt_info");
    }

    /// <summary>
    /// This builder runs for every dinosaur prefab instantiated from its folder.
    /// </summary>
    static void Dinosaur(GameObject go)
    {
        Add<Image>(go.transform, "eye");
        // The Image is added before EyeBlink on the same eye object, and both eye sprites are set
        // as inspector fields.
        var eye = Add<EyeBlink>(go.transform, "eye");
        eye.normalTex = Resources.Load<Sprite>("Texture/1_infogame/eye_normal");
        eye.laughTex = Resources.Load<Sprite>("Texture/1_infogame/eye_laugh");
        var mouth = At(go.transform, "mouth", 300, 100);
        // The mouth's collider is a 150 by 150 trigger, offset by (300, 100) from the dinosaur.
        Collider(mouth, 150, 150, trigger: true);
        mouth.gameObject.AddComponent<MouthCollider>();
        // autoPlay is off, so the mouth's tween waits until a script plays it.
        mouth.gameObject.AddComponent<DOTweenAnimation>().autoPlay = false;
        // This lookup is only there so the head object exists.
        go.transform.Find("head");
    }

    static void PuzzleGame()
    {
        var con = Add<puzzlegameCon>(Canvas(), "puzzlegameCon").transform;
        Inactive(con, "main/tip");
        PuzzleRound(con.Find("main/puzzleGameEasy"), 4, true);
    }

    static void PuzzleRound(Transform round, int cards, bool easy)
    {
        if (easy) round.gameObject.AddComponent<puzzlegameEasy>();
        else round.gameObject.AddComponent<puzzlegameHard>();
        for (int i = 1; i <= cards; i++)
        {
            var card = round.Find("bg_box/" + i);
            // Cards sit in a row at y = -300 with x = -450 + 180·i. Four cards give -270, -90, 90
            // and 270. Six cards run on to 450 and 630.
            At(round, "bg_box/" + i, -450 + 180 * i, -300);
            // Only easy cards get a Button, and it starts disabled.
            if (easy) card.gameObject.AddComponent<Button>().enabled = false;
            Inactive(card, "bg");
        }
        Inactive(round, "star", "star_part");
    }

    static void Transparent(Transform skeleton, params string[] parts)
    {
        // The clone suffix is stripped from the name before the part suffix is added. A skeleton
        // named X(Clone) gets its Image on X_head, X_body and so on. Each Image starts at alpha 0.
        foreach (var part in parts) skeleton.Find(skeleton.name.Replace("(Clone)", "") + part).gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0);
    }

    static void DrawGame()
    {
        var draw = Add<drawgameC>(Canvas(), "drawgameC");
        // LD and RU are placed at half of DrawPic's 800 by 600 size, so they mark its lower-left
        // and upper-right corners.
        draw.LDTrans = At(draw.transform, "LD", -400, -300);
        draw.RUTRans = At(draw.transform, "RU", 400, 300);
        Inactive(draw.transform, "bg_photo", "star");
        // The scene's own main/mainD goes through the same builder as an instantiated mainD
        // prefab.
        DrawMain(draw.transform.Find("main/mainD").gameObject);
    }

    static void DrawMain(GameObject main)
    {
        var t = main.transform;
        Add<ParticleSystem>(t, "drawpartical");
        Inactive(t, "starsticker");
        var pic = t.Find("drawbox/targetPic/DrawPic");
        // stickerContent's raycast looks for the "drawimage" tag to decide whether a press lands
        // on the picture.
        pic.gameObject.tag = "drawimage";
        ((RectTransform)pic).sizeDelta = new Vector2(800, 600);
        // The collider matches the 800 by 600 sizeDelta, so a press anywhere on the picture hits
        // it.
        Collider(pic, 800, 600);
        pic.gameObject.AddComponent<Image>();
        pic.gameObject.AddComponent<DrawController>();
        At(pic, "LD", -400, -300);
        At(pic, "RU", 400, 300);
        Inactive(t, "drawbox/tip", "drawbox/targetbg");
        // This lookup only makes sure sticker/complete exists. stickerContent parents each placed
        // sticker under it.
        t.Find("drawbox/sticker/complete");
        var tools = Add<UI_toolbutton>(t, "drawbox/tools").transform;
        var group = tools.gameObject.AddComponent<ToggleGroup>();
        foreach (var name in new[] { "btn_pencil", "btn_brush", "btn_spray", "btn_tex", "btn_sticker" })
            Add<Toggle>(tools, name).group = group;
        // The brush tool starts on, once all five toggles share the group.
        tools.Find("btn_brush").GetComponent<Toggle>().isOn = true;
        var all = Add<UI_lockmanager>(t, "drawbox/Alltool").transform;
        Add<ScrollRect>(all, "mask");
        Add<brushContent>(all, "mask/brushContent");
        Add<pencilContent>(all, "mask/pencilContent");
        Add<sprayContent>(all, "mask/sprayContent");
        Add<texContent>(all, "mask/texContent");
        // stickerContent is disabled, so its Update neither places nor drags stickers until
        // something enables it.
        Add<stickerContent>(all, "mask/stickerContent").enabled = false;
        // Only brushContent stays visible, which matches the brush toggle being on.
        Inactive(all, "mask/pencilContent", "mask/sprayContent", "mask/texContent", "mask/stickerContent");
        foreach (var lockPath in new[] { "brushContent/btn_5", "brushContent/btn_10", "brushContent/btn_15", "pencilContent/btn_3",
            "pencilContent/btn_8", "pencilContent/btn_12", "sprayContent/btn_2", "sprayContent/btn_6", "sprayContent/btn_11",
            "texContent/btn_5", "texContent/btn_8", "texContent/btn_11", "stickerContent/sticker1", "stickerContent/sticker7",
            "stickerContent/sticker9", "stickerContent/sticker10", "stickerContent/sticker16", "stickerContent/sticker17",
            "stickerContent/sticker21", "stickerContent/sticker25" })
        {
            // Each locked colour or sticker gets a lock with LockCon and an active btn_lock
            // Button. Host.Covered treats that Button as catching any click on the item beneath
            // it.
            Add<LockCon>(all, "mask/" + lockPath + "/lock");
            Add<Button>(all, "mask/" + lockPath + "/lock/btn_lock");
        }
    }

    static void TrainGame()
    {
        var train = Add<traingameC>(Canvas(), "traingameC").transform;
        // Every era background, road, chooser, tip and the star start hidden.
        Inactive(train, "bg_cretaceous", "bg_jurassic", "clouds", "fish", "UI_chooseCar", "UI_chooseBoat",
            "roads/cretaceous", "roads/jurassic", "roads/water", "tip", "star");
    }

    static void TransportGame()
    {
        var ui = Add<UI_transportgame>(Canvas(), "UI_transportgame").transform;
        At(ui, "car", -1500, -200);
        // Both wheel tweens loop forever, since -1 means no end.
        Add<DOTweenAnimation>(ui, "car/wheel").loops = -1;
        Add<DOTweenAnimation>(ui, "car/main/wheel").loops = -1;
        Inactive(ui, "tip");
        var game = Add<transportgameC>(ui, "maingame").transform;
        var brush = At(game, "brush", 700, -350);
        brush.gameObject.tag = "transportgame";
        Collider(brush, 100, 100);
        brush.gameObject.AddComponent<DOTweenAnimation>().loops = -1;
        // The child named brush is hidden first. The next line then hides the brush object itself
        // under maingame.
        Inactive(brush, "brush");
        Inactive(game, "brush");
        var sand = At(game, "sanddraw", 0, 0);
        sand.gameObject.tag = "drawimage";
        ((RectTransform)sand).sizeDelta = new Vector2(800, 400);
        Collider(sand, 800, 400);
        sand.gameObject.AddComponent<Image>();
        // DrawTexalpha starts disabled. Its 800 by 400 texture matches the sand's size and
        // collider, and every pixel is filled with one opaque colour.
        var alpha = sand.gameObject.AddComponent<DrawTexalpha>();
        alpha.enabled = false;
        alpha.temptex = new Texture2D(800, 400);
        var opaque = new Color32[800 * 400];
        System.Array.Fill(opaque, new Color32(194, 160, 110, 255));
        alpha.temptex.SetPixels32(opaque);
        At(sand, "Left-Down", -400, -200);
        At(sand, "Right-Up", 400, 200);
        // The hammer's tween lasts 0.5 s, and its object starts hidden.
        var hammer = Add<DOTweenAnimation>(game, "hammar");
        hammer.duration = 0.5f;
        Inactive(game, "hammar");
        foreach (var bone in new[] { "body1", "body2", "head" })
        {
            var b = game.Find("sand/" + bone);
            b.gameObject.tag = "bone";
            Collider(b, 64, 64, enabled: false);
            // body2 is covered by two stones, and head and body1 by one each.
            foreach (var stone in bone == "body2" ? new[] { "stone", "stone1" } : new[] { "stone" })
            {
                var s = b.Find(stone);
                s.gameObject.tag = "stone";
                Collider(s, 60, 60, enabled: false);
                Inactive(s, "stonePart");
            }
        }
        // Each row is the (x, y) of one of pos1 to pos6 under sand.
        float[,] slots = { { -300, 100 }, { -300, -100 }, { 0, 100 }, { 300, -100 }, { 0, -100 }, { 300, 100 } };
        for (int i = 0; i < 6; i++) At(game, "sand/pos" + (i + 1), slots[i, 0], slots[i, 1]);
    }

    static void ElectricityGame()
    {
        var ui = Add<UI_electricgame>(Canvas(), "UI_electricgame").transform;
        At(ui, "car", -1500, -200);
        Inactive(ui, "star");
        var game = Add<electricgameC>(ui, "maingame").transform;
        Inactive(game, "target", "light", "tip");
        // The game part is shifted 300 to the right. The target, light and tip start hidden.
        At(game, "game", 300, 0);
        // The picture and the bones fade in, the electric fills fill up.
        Add<Image>(game, "complete").color = new Color(1, 1, 1, 0);
        foreach (var electric in new[] { "electric", "electric1", "electric2" }) Add<Image>(game, electric).fillAmount = 0;
        string[] parts = { "body1", "body2", "head" };
        for (int i = 0; i < 3; i++)
        {
            // The three chooser bones sit at x = -600, -400 and -200, at y = -300.
            var bone = At(game, "choosebox/" + parts[i], -600 + 200 * i, -300).Find("bone");
            // The bones share the "transportgame" tag with the transport game's brush, each with a
            // 100 by 100 collider.
            bone.gameObject.tag = "transportgame";
            Collider(bone, 100, 100);
            bone.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }

    static void Shop(GameObject go)
    {
        var shop = go.AddComponent<UI_shop>();
        var buy = Add<Button>(go.transform, "btn_buy");
        // Each listener passes its own Button back to UI_shop, which is wired here rather than
        // inside the shop script.
        buy.onClick.AddListener(() => shop.BuyBtnClick(buy));
        var quit = Add<Button>(go.transform, "btn_quit");
        quit.onClick.AddListener(() => shop.QuitBtnClick(quit));
        Inactive(go.transform, "buyImg");
    }

    static void AdPage(GameObject go)
    {
        Add<UI_unlock>(go.transform, "UI_unlock");
        Add<UI_shoppage>(go.transform, "UI_shoppage");
        Add<UI_confirmBox>(go.transform, "UI_shoppage/UI_confirm");
        // The confirm box and the shop page start hidden, which leaves UI_unlock showing.
        Inactive(go.transform, "UI_shoppage/UI_confirm", "UI_shoppage");
    }
}

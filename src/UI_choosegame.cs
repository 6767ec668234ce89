/*
 * Runs the dinosaur selection screen. Each button in a horizontally scrolled content strip stores
 * a dinosaur, its era and its diet in the shared GameData singleton, then loads the scene for the
 * game mode already stored there. Twelve buttons open their scene straight away after a
 * GetisshowAds call. The other eighteen open it only when IapManager reports the full version
 * bought, and otherwise show the shop on the object named Canvas. The strip's anchored position is
 * written back to GameData before every scene change so Start can restore it. The gated buttons'
 * lock overlays are hidden by RefreshLock at start and by OnPurchaseSucceed when PluginManager
 * raises its purchase event; OnDestroy removes that subscription.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// Expects to sit on a UI root that holds "Alllevel/content" with every button child named below,
/// plus a "btn_quit" child. It declares no fields, so all state it reads or writes lives in
/// GameData, IapManager, AudioManager and the scene hierarchy.
/// </summary>
public class UI_choosegame : MonoBehaviour
{


	/// <summary>
	/// Wires the whole screen in one pass. Every lookup uses transform.Find, which returns null for
	/// a missing path. So if a child is renamed or removed, the chained GetComponent or gameObject
	/// access throws, and Start stops there: later buttons get no listener and later steps never
	/// run.
	/// </summary>
	void Start()
	{
        // Runs once per visit to this screen, before the purchase subscription and the scroll
        // setup. Any value it returns is not used here.
        GameData.instance.GetisshowchoosePageAds();
        // Subscribed here and removed in OnDestroy, and the two must stay paired. Every load of
        // this scene runs Start again, and without the matching removal each visit would leave one
        // more handler on an event owned by another object.
        PluginManager.Instance.OnPurchaseSuccessEvent += OnPurchaseSucceed;

        // Requested on every start of this screen, including each return from a game scene or from
        // startscene.
        AudioManager.instance.PlayBgMusic();

        // GameData picks one of two entry behaviours. True gives an animated scroll to a fixed X.
        // False returns the strip to the exact position saved by the last button press on this
        // screen.
        if (GameData.instance.GetismoveContent())
        {
            // DOTween moves only the X of the anchored position, to 2968.5 over 2 seconds, and
            // leaves Y as laid out in the scene. A button pressed while the tween is running saves
            // the mid-animation position, because every handler reads anchoredPosition at click
            // time.
            transform.Find("Alllevel/content").GetComponent<RectTransform>().DOAnchorPosX(2968.5f, 2f);
        }else
        {
          // Restores X and Y together from GameData. This pairs with the SetContentPos call in
          // every dinosaur handler and in the quit button, so the strip reopens where the player
          // left it.
          transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition = GameData.instance.GetContentPos();
        }

        // Runs after the strip is positioned and before any listener is attached. It only ever
        // hides locks, and only when the full version is already owned. Without a purchase, each
        // lock keeps whatever active state the scene gave it.
        RefreshLock();

        // Ungated pattern, repeated by every button without a purchase check: play the sound, save
        // the scroll position, set dinosaur, era and diet, call GetisshowAds, then load the scene
        // for the stored mode. All setters run before the scene switch, so anything reading
        // GameData afterwards sees this button's choice.
        transform.Find("Alllevel/content/btn_allosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();

            // Read from the live RectTransform when the button is clicked, not taken from the
            // value restored in Start, so any scrolling the player did on this screen is kept.
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);

            GameData.instance.SetDinosaurType(GameData.DinosaurType.allosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            // Called only in the ungated handlers. The gated handlers skip it on both paths,
            // whether they load a scene or open the shop.
            GameData.instance.GetisshowAds();
            // Only four modes are handled and there is no default case. If GetGameType returns any
            // other value, nothing loads and the player stays here, with GameData already changed
            // by the setters above. Each name must match a scene included in the build for
            // LoadScene to find it.
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;

            }
         



        });
        // Ungated. This button's lock child, if it has one, is never touched by RefreshLock or
        // OnPurchaseSucceed, because neither lock list includes it.
        transform.Find("Alllevel/content/btn_ankylosaurus").GetComponent<Button>().onClick.AddListener(() =>
				{
					// The sound is requested before LoadScene, which unloads this scene and with
					// it this component.
					AudioManager.instance.PlayButtonSound();
                    GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
                    GameData.instance.SetDinosaurType(GameData.DinosaurType.ankylosaurus);
					GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
					GameData.instance.SetfoodType(GameData.foodType.herbivore);
					 GameData.instance.GetisshowAds();
					switch (GameData.instance.GetGameType())
					{
						case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
						case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
						case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
						case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
					}



				});
        // Ungated, with the same flow as the allosaurus button. Only the dinosaur, era and diet
        // values differ.
        transform.Find("Alllevel/content/btn_brachiosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();

            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);

            GameData.instance.SetDinosaurType(GameData.DinosaurType.brachiosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated pattern. After the same sound, position save and three setters, it loads the
        // mode's scene only if isBuyFullversion is true, and opens the shop otherwise. The
        // position and the selection are stored even when the shop opens, so the next start of
        // this screen restores this scroll position.
        transform.Find("Alllevel/content/btn_brontosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.brontosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

                // Checked on every press rather than cached at start. A purchase completed while
                // this screen is open therefore takes effect on the next press without reloading
                // the scene.
                if (IapManager.instance.isBuyFullversion())
                {
                    // Same four-way switch with no default as the ungated handlers. An unknown
                    // mode leaves the player on this screen even with the full version owned.
                    switch (GameData.instance.GetGameType())
                    {
                        case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                        case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                        case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                        case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                    }
                }
                else
                {
                    // GameObject.Find searches active objects by name and returns null when none
                    // matches, so reading .transform throws unless an active object named Canvas
                    // exists.
                    UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
                }
               


        });
        // Gated. Its lock path appears in both RefreshLock and OnPurchaseSucceed, as does every
        // gated button's.
        transform.Find("Alllevel/content/btn_carcharodontosaurus").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.carcharodontosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

                if (IapManager.instance.isBuyFullversion())
                {
                    switch (GameData.instance.GetGameType())
                    {
                        case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                        case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                        case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                        case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                    }
                }
                else
                {
                    // The shop opens over the current scene, so this component stays alive and
                    // subscribed. OnPurchaseSucceed can therefore hide the locks while the shop is
                    // still showing.
                    UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
                }
              



        });
        // Gated. The era is set before the scroll position is saved, an order unlike the other
        // handlers. All setters still finish before the purchase check.
        transform.Find("Alllevel/content/btn_carnotaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.carnotaurus);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

                // If this is false, nothing loads: only the shop appears, and GameData keeps
                // carnotaurus as the stored dinosaur.
                if (IapManager.instance.isBuyFullversion())
                {
                    switch (GameData.instance.GetGameType())
                    {
                        case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                        case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                        case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                        case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                    }
                }
                else
                {
                    UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
                }
               



        });
        // Gated, with the standard order: sound, position save, dinosaur, era, diet, then the
        // purchase check.
        transform.Find("Alllevel/content/btn_corythosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.corythosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });

        // Gated. The lookup path and the lock path in the two lock lists both use the name
        // btn_diabloceratops, so renaming the object means changing all three places.
        transform.Find("Alllevel/content/btn_diabloceratops").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.diabloceratops);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated, even though it is set to the jurassic era like several ungated buttons. Era and
        // diet play no part in deciding whether a button is gated.
        transform.Find("Alllevel/content/btn_dilophosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.dilophosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });

        // Ungated. Whether a button is gated depends only on which of the two handler patterns it
        // uses here and on whether its lock path is in the lock lists. Neither its era nor its
        // diet decides it.
        transform.Find("Alllevel/content/btn_diplodocus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.diplodocus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated, for a carnivore in the cretaceous era.
        transform.Find("Alllevel/content/btn_giganotosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.giganotosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated. If the shop opens, the next Start with GetismoveContent false restores the scroll
        // position saved just before it.
        transform.Find("Alllevel/content/btn_hadrosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.hadrosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated. It is one of only two buttons that store the omnivores diet; oviraptor is the
        // other, and both are gated.
        transform.Find("Alllevel/content/btn_hagryphus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.hagryphus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.omnivores);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });

        // Ungated. The ad call comes after all three setters, so GameData already holds this
        // selection when it runs.
        transform.Find("Alllevel/content/btn_iguanodon").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.iguanodon);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);
            GameData.instance.GetisshowAds();

            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated. It is one of three buttons that store the water surrounding, alongside
        // liopleurodon and ophthalmosaurus.
        transform.Find("Alllevel/content/btn_kronosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.kronosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.water);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated, for the water surrounding and a carnivore diet, the same pair as kronosaurus.
        transform.Find("Alllevel/content/btn_liopleurodon").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.liopleurodon);
            GameData.instance.SetSurroundingType(GameData.surroundingType.water);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated, for the jurassic era and a herbivore diet.
        transform.Find("Alllevel/content/btn_mamenchisaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.mamenchisaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Ungated. It is the only water-surrounding button without a purchase check, because the
        // other two water buttons are gated.
        transform.Find("Alllevel/content/btn_ophthalmosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.ophthalmosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.water);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated, and stores the omnivores diet like hagryphus.
        transform.Find("Alllevel/content/btn_oviraptor").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.oviraptor);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.omnivores);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Gated, with the same shop fallback and four-mode switch as every other gated button.
        transform.Find("Alllevel/content/btn_pachycephalosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.pachycephalosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // The child is looked up as btn_parasaurolophu while the dinosaur type set is
        // parasaurolophus. The hierarchy name and the enum member are separate, so renaming the
        // object must be matched here and in both lock lists.
        transform.Find("Alllevel/content/btn_parasaurolophu").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.parasaurolophus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Ungated, and sets a carnivore diet in the cretaceous era.
        transform.Find("Alllevel/content/btn_quetzalcoatlus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.quetzalcoatlus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Ungated, with the same flow as the other ungated cretaceous carnivores.
        transform.Find("Alllevel/content/btn_spinosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.spinosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Ungated, and sets the jurassic era.
        transform.Find("Alllevel/content/btn_stegosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.stegosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.jurassic);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated, and sets a herbivore diet in the cretaceous era.
        transform.Find("Alllevel/content/btn_therizinosaurus").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.therizinosaurus);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Ungated, with the standard order of sound, position save, three setters, ad call and
        // switch.
        transform.Find("Alllevel/content/btn_triceratops").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.triceratops);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.herbivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }



        });
        // Gated. Its lock overlay is hidden only by the two lock methods below.
        transform.Find("Alllevel/content/btn_troodon").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.troodon);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }




        });
        // Ungated. Apart from blank lines, it matches the other ungated handlers.
        transform.Find("Alllevel/content/btn_tyrannosaurusrex").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.tyrannosaurusrex);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            GameData.instance.GetisshowAds();

            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;

            }



        });
        // Gated, and sets a carnivore diet in the cretaceous era.
        transform.Find("Alllevel/content/btn_utahraptor").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.utahraptor);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);

            if (IapManager.instance.isBuyFullversion())
            {
                switch (GameData.instance.GetGameType())
                {
                    case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                    case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                    case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                    case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
                }
            }
            else
            {
                UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
            }



        });
        // Ungated, and the last dinosaur handler wired in Start. Once it is attached, only the
        // quit button remains.
        transform.Find("Alllevel/content/btn_velociraptor").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            GameData.instance.SetDinosaurType(GameData.DinosaurType.velociraptor);
            GameData.instance.SetSurroundingType(GameData.surroundingType.cretaceous);
            GameData.instance.SetfoodType(GameData.foodType.carnivore);
            GameData.instance.GetisshowAds();
            switch (GameData.instance.GetGameType())
            {
                case GameData.GameType.draw: SceneManager.LoadScene("drawgame"); break;
                case GameData.GameType.info: SceneManager.LoadScene("infogame"); break;
                case GameData.GameType.puzzle: SceneManager.LoadScene("puzzlegame"); break;
                case GameData.GameType.train: SceneManager.LoadScene("traingame"); break;
            }
        });
        // Returns to startscene without changing the dinosaur, era or diet stored in GameData. It
        // still saves the scroll position, so a later visit with GetismoveContent false reopens
        // the strip where it was left.
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            GameData.instance.SetContentPos(transform.Find("Alllevel/content").GetComponent<RectTransform>().anchoredPosition);
            SceneManager.LoadScene("startscene");

        });


    }

    /// <summary>
    /// Public, so it can be called from outside this component as well as from Start. It hides the
    /// lock overlays of the eighteen gated buttons only when the full version is owned, and
    /// otherwise changes nothing, so it never shows a lock again.
    /// </summary>
    public void RefreshLock()
    {
        // Asked each time the method runs, so calling it again after a purchase hides the locks
        // then.
        if (IapManager.instance.isBuyFullversion())
        {
            // These eighteen paths must stay in step with the gated handlers in Start and with the
            // list in OnPurchaseSucceed. A button missing here stays visibly locked while its
            // handler already lets the player through.
            transform.Find("Alllevel/content/btn_dilophosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_diabloceratops/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_hadrosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_liopleurodon/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_oviraptor/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_pachycephalosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_troodon/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_corythosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_brontosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_giganotosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_hagryphus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_kronosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_mamenchisaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_therizinosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_parasaurolophu/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_utahraptor/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_carcharodontosaurus/lock").gameObject.SetActive(false);
            transform.Find("Alllevel/content/btn_carnotaurus/lock").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the same eighteen locks as RefreshLock but skips the isBuyFullversion check and never
    /// reads iapid. So any successful purchase PluginManager reports, whatever its product id,
    /// removes the lock visuals. Whether a click loads a scene is still decided by IapManager on
    /// each press.
    /// </summary>
    private void OnPurchaseSucceed(string iapid)
    {
        // Each Find throws if its path is missing, which leaves the remaining locks in this list
        // visible.
        transform.Find("Alllevel/content/btn_dilophosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_diabloceratops/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_hadrosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_liopleurodon/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_oviraptor/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_pachycephalosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_troodon/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_corythosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_brontosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_giganotosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_hagryphus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_kronosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_mamenchisaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_therizinosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_parasaurolophu/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_utahraptor/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_carcharodontosaurus/lock").gameObject.SetActive(false);
        transform.Find("Alllevel/content/btn_carnotaurus/lock").gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when this object is destroyed, including when a handler's LoadScene unloads this scene.
    /// Without the removal, an event publisher that outlives the scene would keep calling
    /// OnPurchaseSucceed on a destroyed component, and its transform access would throw.
    /// </summary>
    void OnDestroy()
    {
        // Removes exactly the delegate added in Start, which leaves the event's other subscribers
        // in place.
        PluginManager.Instance.OnPurchaseSuccessEvent -= OnPurchaseSucceed;
    }
}

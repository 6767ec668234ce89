/*
 * Runs a dinosaur info screen. It loads the chosen dinosaur's prefab, texts, background and food
 * sprite, and three buttons switch between name, description and feeding views. Each view button
 * first resets the shared food object: it stops its tween, moves it back to its start point,
 * restores full opacity and disables its collider. The food button then drops the food and
 * re-enables its collider when the drop ends. Update lets the player drag the food with the mouse,
 * and MouthCollider on the dinosaur's mouth eats it on contact.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using LitJson;

public class DinosaurinfoMan : MonoBehaviour {
	/// <summary>
	/// Scratch value that Update uses to carry the dragged food's anchored position while its z is
	/// set to zero.
	/// </summary>
	private Vector2 tempPos=Vector2.zero;
	//render
	private string gamePrefabpath = "GamePrefab/4_Dinosaur/";
	private string bgpath = "Texture/1_infogame/1_bg/";
	private string foodpath = "Texture/1_infogame/2_food/";
	//game
	private bool gameisEnd = false;
	/// <summary>
	/// UI strings for the current language, read in Start and indexed by RefreshText with keys
	/// built from the dinosaur's name.
	/// </summary>
	private JsonData UIjsondata;	//json数据

	/// <summary>
	/// True only when both tip settings are on. It is cleared after the first food drop, so the tip
	/// appears once per scene load.
	/// </summary>
	private bool isshowTip=false;

	void Start () {
		if (TipsManager.instance.GetisShowTips() && TipsManager.instance.Getinfogame()) {
			isshowTip = true;
		}
		AudioManager.instance.PlayNameGameBgMusic ();
		UIjsondata = LanguageManager.instance.GetUILanguage ();
		// The dinosaur value's string form is the base key for voices, sounds, texts and the
		// prefab path. The button handlers capture this local.
		string dinoImgName = GameData.instance.GetDinosaur ().ToString();
		AudioManager.instance.PlayVoice (dinoImgName + "_name");
		AudioManager.instance.PlaySound (dinoImgName);
		transform.Find ("bg_choose/btn_egg").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.PlayVoice (dinoImgName+"_name");
			AudioManager.instance.PlaySound (dinoImgName);
			transform.Find ("bg_text/txt_name").gameObject.SetActive (true);
			transform.Find ("bg_text/txt_eat").gameObject.SetActive (false);
			transform.Find ("bg_text/txt_info").gameObject.SetActive (false);
			// DOKill(false) stops a food drop still in progress without completing it, so its
			// OnComplete never re-enables the collider after the view has changed. The food then
			// goes back to its start point (184, 590) at full opacity.
			transform.Find("food").GetComponent<RectTransform>().DOKill(false);
			transform.Find("food").GetComponent<RectTransform> ().anchoredPosition = new Vector2(184f, 590f);
			// Undoes what MouthCollider does on eating: the eye goes back from the laugh sprite to
			// the normal one, and the mouth tween is paused.
			transform.Find("main/mainD/eye").GetComponent<EyeBlink>().SetNormalTex();
			transform.Find("main/mainD/mouth").GetComponent<DOTweenAnimation>().DOPause();
			transform.Find ("food").GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			transform.Find ("food").GetComponent<BoxCollider2D> ().enabled = false;
		});
		transform.Find ("bg_choose/btn_claw").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.PlayVoice (dinoImgName+"_description");
			transform.Find ("bg_text/txt_name").gameObject.SetActive (false);
			transform.Find ("bg_text/txt_eat").gameObject.SetActive (false);
			transform.Find ("bg_text/txt_info").gameObject.SetActive (true);
			transform.Find("food").GetComponent<RectTransform>().DOKill(false);
			transform.Find("food").GetComponent<RectTransform> ().anchoredPosition = new Vector2(184f, 590f);
			transform.Find("main/mainD/eye").GetComponent<EyeBlink>().SetNormalTex();
			transform.Find("main/mainD/mouth").GetComponent<DOTweenAnimation>().DOPause();
			transform.Find ("food").GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			transform.Find ("food").GetComponent<BoxCollider2D> ().enabled = false;
		});
		transform.Find ("bg_choose/btn_food").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.PlayVoice (dinoImgName+"_food");
			// The collider stays off during the fall, so the raycast in Update can't drag the food
			// and the mouth trigger can't eat it before it lands.
			transform.Find ("food").GetComponent<BoxCollider2D> ().enabled = false;
			transform.Find ("bg_text/txt_name").gameObject.SetActive (false);
			transform.Find ("bg_text/txt_eat").gameObject.SetActive (true);
			transform.Find ("bg_text/txt_info").gameObject.SetActive (false);
			transform.Find("food").GetComponent<RectTransform>().DOKill(false);
			transform.Find("food").GetComponent<RectTransform> ().anchoredPosition = new Vector2(184f, 590f);
			transform.Find ("food").GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			// Drops the food from y 590 to y -113 over one second, and only then makes it
			// draggable.
			transform.Find("food").GetComponent<RectTransform>().DOAnchorPosY(-113f,1f).OnComplete(() => {

				transform.Find("food").GetComponent<BoxCollider2D> ().enabled = true;
				if (isshowTip) {
					isshowTip = false;
					// Loops the tip forever toward a point offset (1, -1, 0) from the head's world
					// position, since subtracting (-1, 1, 0) adds 1 to x and takes 1 from y.
					// Update hides it on the next press.
					transform.Find ("tip").transform.DOMove (transform.Find ("main/mainD/head").transform.position-new Vector3 (-1, 1, 0), 2f).SetLoops(-1);
					transform.Find ("tip").gameObject.SetActive (true);
				}
			});
		});
		// Stops any playing voice before loading the level choice scene. The home button below
		// does the same for the start scene.
		transform.Find ("btn_quit").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.StopVoice();
			SceneManager.LoadScene("chooselevel");
		});
		transform.Find ("btn_home").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			AudioManager.instance.StopVoice();
			SceneManager.LoadScene("startscene");
		});
		RefreshText ();
	}
	void Update(){
		//如果没有游戏结束并且鼠标左键按下
		if (!gameisEnd && Input.GetMouseButton (0)) {
			// Any press hides the tip, whether or not it lands on the food.
			if (transform.Find ("tip").gameObject.activeSelf) {
				transform.Find ("tip").gameObject.SetActive (false);
			}
			//射线检测鼠标点击是否在碰撞体上   投射射线  检测距离
			RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			// A zero-direction ray only tests the point under the cursor, and only objects tagged
			// food are dragged.
			if(hit2d.collider!=null && hit2d.collider.gameObject.tag=="food")
			{			
				// The world-space move puts the food under the cursor but gives it the z from
				// ScreenToWorldPoint. Reading the anchored position back and writing it with z 0
				// keeps the food in the canvas plane.
				hit2d.collider.gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				tempPos = hit2d.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition;
				hit2d.collider.gameObject.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (tempPos.x, tempPos.y, 0);
			}
		}
	}

	//刷新ui文本
	private void RefreshText(){
		string dinoImgName = GameData.instance.GetDinosaur ().ToString ();
		// For a dinosaur name N, the texts come from the keys N, N_eat and N_info.
		transform.Find ("bg_text/txt_name").GetComponent<Text> ().text = UIjsondata [dinoImgName].ToString ();
		transform.Find ("bg_text/txt_eat").GetComponent<Text> ().text = UIjsondata [dinoImgName + "_eat"].ToString ();
		transform.Find ("bg_text/txt_info").GetComponent<Text> ().text = UIjsondata [dinoImgName + "_info"].ToString ();
		transform.Find ("bg_text/txt_name").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
		transform.Find ("bg_text/txt_eat").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();
		transform.Find ("bg_text/txt_info").GetComponent<Text> ().font = LanguageManager.instance.GetFont ();

		// The copy is named mainD because the button handlers and the tip find its eye, mouth and
		// head through that path.
		GameObject  DinosaurG = Resources.Load (gamePrefabpath + dinoImgName) as  GameObject;
		DinosaurG = Instantiate (DinosaurG);
		DinosaurG.name = "mainD"; 
		// SetParent keeps world position and scale by default. The prefab's own anchored position
		// is therefore saved first and restored after reparenting, along with unit scale and z 0.
		Vector2  tempPos = DinosaurG.GetComponent<RectTransform> ().anchoredPosition;
		DinosaurG.transform.SetParent (transform.Find("main").transform);
		DinosaurG.GetComponent<RectTransform> ().localScale = new Vector3(1f, 1f, 1f);
		DinosaurG.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (tempPos.x, tempPos.y, 0);

		// Background and food sprites are picked by surrounding and food type. The food button's
		// sprite uses the same food name with a btn_ prefix.
		transform.Find ("bg").GetComponent<Image> ().sprite = Resources.Load<Sprite> (bgpath+GameData.instance.GetSurroundingType());
		transform.Find ("food").GetComponent<Image> ().sprite = Resources.Load<Sprite> (foodpath+GameData.instance.GetFoodType());
		transform.Find ("food").GetComponent<Image> ().SetNativeSize();
		transform.Find ("bg_choose/btn_food").GetComponent<Image> ().sprite = Resources.Load<Sprite> (foodpath+"btn_"+GameData.instance.GetFoodType());
	}
}

/*
 * Runs a drive-across level. Start plays music and the dinosaur's name voice, turns on the
 * scenery, vehicle panel and road for GameData's surrounding type, and wires every button. Picking
 * a vehicle instantiates it as child "car", sets gamebegin and isplayvoice, and may show a tip.
 * While the pointer is held, Update slides "roads" left one DOTween step at a time. Once roads
 * passes -4900, the wheels pause, success sounds play, and showStar returns to "chooselevel".
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class traingameC : MonoBehaviour {
	/// <summary>
	/// True only when a new road step may start; Update clears it for each tween and OnComplete
	/// sets it back.
	/// </summary>
	private bool gamebegin = false;
	private GameObject go;
	/// <summary>
	/// Set only for land vehicles (3 or 5); submarines leave it at 0, so no wheels are paused.
	/// </summary>
	private int wheelNum;
	private string carprefabPath = "GamePrefab/3_traingame/";
	private string mainTexPath = "Texture/7_traingame/";
	/// <summary>
	/// Sound key for PlayCarSound; the default surrounding leaves it empty.
	/// </summary>
	private string soundname = string.Empty;
	private bool isplayvoice =false;
	//start
	void Start () {
		AudioManager.instance.PlayDrivegameBGMusic ();
		AudioManager.instance.PlayVoice (GameData.instance.GetDinosaur ().ToString () + "_name");
		// In the default case nothing is activated, so no vehicle panel appears and only the
		// top-level buttons are reachable.
		switch (GameData.instance.GetSurroundingType ()) {
		case GameData.surroundingType.cretaceous:
			this.transform.Find ("bg_cretaceous").gameObject.SetActive (true);
			this.transform.Find ("clouds").gameObject.SetActive (true);
			this.transform.Find ("UI_chooseCar").gameObject.SetActive (true);
			this.transform.Find ("roads/cretaceous").gameObject.SetActive (true);
			soundname = "crane";
			break;
		case GameData.surroundingType.jurassic:
			this.transform.Find ("bg_jurassic").gameObject.SetActive (true);
			this.transform.Find ("clouds").gameObject.SetActive (true);
			this.transform.Find ("UI_chooseCar").gameObject.SetActive (true);
			this.transform.Find ("roads/jurassic").gameObject.SetActive (true);
			soundname = "crane";
			break;
		case GameData.surroundingType.water:
			this.transform.Find ("UI_chooseBoat").gameObject.SetActive (true);
			this.transform.Find ("fish").gameObject.SetActive (true);
			this.transform.Find ("roads/water").gameObject.SetActive (true);
			soundname = "submarine";
			break;
		default:
			break;
		}

		// The listeners for both panels are added whatever the surrounding. transform.Find also
		// finds inactive children, but every path below must exist, or GetComponent is called on
		// null.
		this.transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(()=>{ 
			AudioManager.instance.PlayButtonSound();
			SceneManager.LoadScene("chooselevel");});

		//汽车 UI
		this.transform.Find ("UI_chooseCar/truck").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (1);
			this.transform.Find ("UI_chooseCar").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			// The tip appears only when both TipsManager flags are true.
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}

		});
		this.transform.Find ("UI_chooseCar/excavator").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (2);
			this.transform.Find ("UI_chooseCar").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}

		});
		this.transform.Find ("UI_chooseCar/firecar").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (3);
			this.transform.Find ("UI_chooseCar").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}

		});
		this.transform.Find ("UI_chooseCar/btn_quit").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			SceneManager.LoadScene ("chooselevel");
		});

		//潜水艇ui
		this.transform.Find ("UI_chooseBoat/submarine1").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (4);
			this.transform.Find ("UI_chooseBoat").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}
		});
		this.transform.Find ("UI_chooseBoat/submarine2").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (5);
			this.transform.Find ("UI_chooseBoat").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}
		});
		this.transform.Find ("UI_chooseBoat/submarine3").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			GenerateCar (6);
			this.transform.Find ("UI_chooseBoat").gameObject.SetActive (false);
			gamebegin = true;
			isplayvoice = true;
			if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Gettraingame())
			{
				this.transform.Find("tip").gameObject.SetActive(true);
			}
		});
		this.transform.Find ("UI_chooseBoat/btn_quit").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			SceneManager.LoadScene ("chooselevel");
		});

		this.transform.Find ("UI_chooseBoat/btn_home").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			SceneManager.LoadScene ("startscene");
		});
		this.transform.Find ("UI_chooseCar/btn_home").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			SceneManager.LoadScene ("startscene");
		});
		this.transform.Find ("btn_home").GetComponent<Button> ().onClick.AddListener (() => {
			AudioManager.instance.PlayButtonSound ();
			SceneManager.LoadScene ("startscene");
		});
	}

	void Update () {
		if (isplayvoice) {
			if (Input.GetMouseButton (0)) {
				AudioManager.instance.PlayCarSound (soundname);
			}
			// The first press after the tip appears hides it. Because gamebegin is already true,
			// the same press also starts the first road step.
			if (Input.GetMouseButtonDown (0) && this.transform.Find ("tip").gameObject.activeSelf) {
				this.transform.Find ("tip").gameObject.SetActive (false);
			}
		}

		if (gamebegin) {
			if (Input.GetMouseButton (0)) {
				// Cleared before the tween starts, so holding the pointer cannot stack tweens; a
				// held pointer starts the next step once this one completes.
				gamebegin = false;
				// Tested before moving. If roads starts at x = 0, the ninth step starts from
				// -4445.3 and ends at -5001, which passes -4900 and ends the level.
				if (this.transform.Find ("roads").GetComponent<RectTransform> ().anchoredPosition.x > -4900) {
					// The target comes from the position at start, so each step moves exactly
					// 555.666 units over 2 seconds at constant speed.
					this.transform.Find ("roads").GetComponent<RectTransform> ().DOAnchorPosX (this.transform.Find ("roads").transform.GetComponent<RectTransform> ().anchoredPosition.x - 555.666f,2).SetEase(Ease.Linear).OnComplete (() => {
							gamebegin = true;
							// gamebegin is set back to false right after being set true, so no
							// further step can start; clearing isplayvoice stops the car sound and
							// tip handling.
							if(	this.transform.Find ("roads").GetComponent<RectTransform> ().anchoredPosition.x <-4900){
							gamebegin = false;
							isplayvoice = false;
							// The wheel paths under car/car must match wheelNum, or GetComponent
							// is called on null.
							if (wheelNum == 3) {
								this.transform.Find ("car/car/wheel").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel2").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel3").GetComponent<DOTweenAnimation> ().DOPause ();
							} else if (wheelNum == 5) {
								this.transform.Find ("car/car/wheel").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel2").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel3").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel4").GetComponent<DOTweenAnimation> ().DOPause ();
								this.transform.Find ("car/car/wheel5").GetComponent<DOTweenAnimation> ().DOPause ();
							}
							AudioManager.instance.PlaySound("drive_success_sound");
							AudioManager.instance.PlaywordSound("fireworks_sound");
							StartCoroutine (showStar ());
							}

						});
				} 
			}
		}
	}
	/// <summary>
	/// Numbers 1–3 are land vehicles and 4–6 submarines; any other number skips loading and leaves
	/// go unset.
	/// </summary>
	private void GenerateCar(int carNum){
		if (carNum == 1) {
			go = Resources.Load (carprefabPath + "truck") as GameObject;
			wheelNum = 3;
		} else if (carNum == 2) {
			go = Resources.Load (carprefabPath + "excavator") as GameObject;
			wheelNum = 5;
		} else if (carNum == 3) {
			go = Resources.Load (carprefabPath + "firecar") as GameObject;
			wheelNum = 3;
		} else if (carNum == 4) {
			go = Resources.Load (carprefabPath + "submarine1") as GameObject;

		} else if (carNum == 5) {
			go = Resources.Load (carprefabPath + "submarine2") as GameObject;

		} else if (carNum == 6) {
			go = Resources.Load (carprefabPath + "submarine3") as GameObject;

		}
		go = Instantiate (go);
		go.name = "car";
		// The prefab's anchored position is read before SetParent, which keeps world position by
		// default. It is then restored with z = 0 and scale 1, so the car sits at its prefab
		// layout inside this parent.
		Vector2 tmp = go.GetComponent<RectTransform> ().anchoredPosition;
		go.transform.SetParent (this.transform);
		go.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
		go.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (tmp.x, tmp.y, 0f);
		// The sprite is loaded by the dinosaur's name; a missing resource leaves the Image with no
		// sprite.
		go.GetComponent<Image> ().sprite = Resources.Load<Sprite> (mainTexPath + GameData.instance.GetDinosaur ().ToString ());

	}
	/// <summary>
	/// Runs as a coroutine on this object, showing the star for 3 seconds before the level-select
	/// scene loads.
	/// </summary>
	private System.Collections.IEnumerator showStar(){
		this.transform.Find ("star").gameObject.SetActive (true);
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene ("chooselevel");
	}

}

/*
 * Sets up the easy puzzle for the chosen dinosaur. It hands head and body sprites to the
 * puzzlegameEasy cards, places the dinosaur prefab under the bone background and plays its name
 * and sound. An image named complete on that prefab then fades out. Only when the fade ends are
 * the four box buttons enabled and, if tips are on, the tip shown. Update hides the tip on the
 * next click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using LitJson;

public class puzzlegameCon : MonoBehaviour {
	private GameObject mainGame;
	private GameObject dinosaurG;
	//render
	private string GamePrefabPath = "GamePrefab/5_puzzlegame/1_easy/";
	private string bodyTexPath = "Texture/3_puzzlegame/1_easy/";
	private string headtexPath = "Texture/3_puzzlegame/3_head/";

	void Start () {
		AudioManager.instance.PlayPuzzleGameBgMusic ();
		string dinoImgName = GameData.instance.GetDinosaur ().ToString();
		Sprite headSprite = Resources.Load<Sprite> (headtexPath + dinoImgName+"_head");
		Sprite bodySprite = Resources.Load<Sprite> (bodyTexPath + dinoImgName+"_body");
		// For a dinosaur name N, the cards get the sprites N_head from the head folder and N_body
		// from the easy folder.
		transform.Find ("main/puzzleGameEasy").GetComponent<puzzlegameEasy> ().GenerateCard (headSprite, bodySprite);
		dinosaurG = Resources.Load (GamePrefabPath + dinoImgName) as  GameObject;
		dinosaurG = Instantiate (dinosaurG);
		// SetParent keeps world position and scale by default. The prefab's anchored position is
		// therefore saved first and restored afterwards with unit scale and z 0.
		Vector2  tempPos = dinosaurG.GetComponent<RectTransform> ().anchoredPosition;
		dinosaurG.transform.SetParent (transform.Find("main/puzzleGameEasy/bg_bone").transform);
		dinosaurG.GetComponent<RectTransform> ().localScale = new Vector3(1f, 1f, 1f);
		// The name must be "mainD" before the fade below, which finds the "complete" image through
		// that path.
		dinosaurG.name = "mainD"; 
		dinosaurG.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (tempPos.x, tempPos.y, 0);
		AudioManager.instance.PlayVoice (dinoImgName + "_name");
		AudioManager.instance.PlaySound (dinoImgName);
		// InExpo keeps the picture nearly opaque for most of the 1.5 s before it vanishes. The
		// boxes named 1 to 4 are enabled only in the callback.
		transform.Find ("main/puzzleGameEasy/bg_bone/mainD/complete").GetComponent<Image> ().DOFade (0, 1.5f).SetEase(Ease.InExpo).OnComplete (() => {
			transform.Find("main/puzzleGameEasy/bg_box/1").GetComponent<Button>().enabled=true;
			transform.Find("main/puzzleGameEasy/bg_box/2").GetComponent<Button>().enabled=true;
			transform.Find("main/puzzleGameEasy/bg_box/3").GetComponent<Button>().enabled=true;
			transform.Find("main/puzzleGameEasy/bg_box/4").GetComponent<Button>().enabled=true;
			if (TipsManager.instance.GetisShowTips () && TipsManager.instance.Getpuzzlegame ()) {
				transform.Find ("main/tip").gameObject.SetActive (true);
			}
		});
		transform.Find ("btn_home").GetComponent<Button> ().onClick.AddListener (delegate {
			AudioManager.instance.PlayButtonSound();
			SceneManager.LoadScene("startscene");
		});
	}
	void Update(){
		// GetMouseButtonDown is true only on the frame of the press, so a single click hides the
		// tip.
		if (transform.Find ("main/tip").gameObject.activeSelf && Input.GetMouseButtonDown (0)) {
			transform.Find ("main/tip").gameObject.SetActive (false);
		}
	}
}

/*
 * Runs a six-card memory round: GenerateCard deals three sprites as pairs onto the children 1 to 6
 * under bg_box and animates them in, and Start's click listeners send each click to CheckCard.
 * CheckCard flips a card in two 0.2s quarter turns and keeps the first face-up card in firstTrans
 * until a second card is turned. A match hides both cards and flies a copy of the matching part
 * onto the mainD skeleton, while a mismatch turns both back. When no card under bg_box is still
 * active, CheckGameisEnd builds a puzzleGameEasy round for GameData's next dinosaur, loads that
 * dinosaur's skeleton into it and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class puzzlegameHard : MonoBehaviour {

	/// <summary>
	/// Card slot numbers not yet dealt; GenerateCard removes four entries, so after one call only
	/// two remain.
	/// </summary>
	private List<int> AllCard = new List<int>(){ 1, 2, 3, 4, 5, 6 };
	/// <summary>
	/// The card lying face up and waiting for its partner, or null when no card is waiting.
	/// </summary>
	private Transform firstTrans = null;

	private string GamePrefabPath= "GamePrefab/5_puzzlegame/1_easy/";
	private string bodyTexPath = "Texture/3_puzzlegame/1_easy/";
	private string headtexPath = "Texture/3_puzzlegame/3_head/";

	// Use this for initialization
	void Start () {
		for (int i = 1; i <= 6; i++) {
			// cardPath is declared inside the loop, so each listener captures its own slot path.
			string cardPath = "bg_box/" + i;
			transform.Find(cardPath).GetComponent<Button>().onClick.AddListener(() => {
				AudioManager.instance.PlaySound("card_turnover");
				CheckCard(transform.Find(cardPath).transform);
			});
		}
		transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(() => {
			AudioManager.instance.PlayButtonSound();
			SceneManager.LoadScene("chooselevel");
		});
	}

	/// <summary>
	/// Cards are told apart by name, so the slot names under bg_box must be unique for the clicked
	/// card to be skipped.
	/// </summary>
	void SetOtherCardsEnabled(Transform trans, bool enabled) {
		foreach (Transform card in transform.Find("bg_box").transform) {
			if (card.name != trans.name) {
				card.GetComponent<Button>().enabled = enabled;
			}
		}
	}

	void CheckCard(Transform trans) {
		// Clicking the card that is already waiting does nothing.
		if (trans == firstTrans) {
			return;
		}
		// This card and the others stay locked until the flip settles, so neither it nor a third
		// card can be turned mid-animation.
		SetOtherCardsEnabled(trans, false);
		trans.GetComponent<Button>().enabled = false;
		// The card is edge-on at 90 degrees, so its bg face is switched on there, hidden from
		// view, before it turns on to 180.
		trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 90f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
			trans.Find("bg").gameObject.SetActive(true);
			trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 180f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
				// First card of a pair: it stays face up with its own button disabled, and the
				// other cards can be clicked again.
				if (firstTrans == null) {
					firstTrans = trans;
					SetOtherCardsEnabled(trans, true);
				} else if (trans.Find("bg/target").GetComponent<Image>().sprite.name == firstTrans.Find("bg/target").GetComponent<Image>().sprite.name) {
					AudioManager.instance.PlaySound("card_correct_sound");
					firstTrans.gameObject.SetActive(false);
					trans.gameObject.SetActive(false);
					firstTrans = null;

					// The sprite name also names the child of bg_bone/mainD that the part fills; a
					// sprite named X leads to bg_bone/mainD/X.
					string partName = trans.Find("bg/target").GetComponent<Image>().sprite.name;
					Transform target = transform.Find("bg_bone/mainD/target");
					Transform part = transform.Find("bg_bone/mainD/" + partName);

					target.GetComponent<Image>().sprite = part.GetComponent<Image>().sprite;
					target.GetComponent<Image>().SetNativeSize();
					// target grows from 0.1 to full scale over 1s while it moves onto the part's
					// anchored position.
					target.GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
					target.gameObject.SetActive(true);
					target.GetComponent<RectTransform>().DOScale(1f, 1f).SetEase(Ease.Linear);
					transform.Find("star_part").transform.position = part.transform.position;
					target.GetComponent<RectTransform>().DOAnchorPos(part.GetComponent<RectTransform>().anchoredPosition, 1f, false).OnComplete(() => {
						StartCoroutine(showStarPart());
						SetOtherCardsEnabled(trans, true);
						target.gameObject.SetActive(false);
						// target goes back to the card area, so the next fly-in starts from there.
						target.transform.position = transform.Find("bg_box").transform.position;
						// CheckGameisEnd runs only after the part has faded in, so the last match
						// finishes drawing before the round ends.
						part.GetComponent<Image>().DOFade(1f, 1f).OnComplete(() => {
							CheckGameisEnd();
						});
					});
				} else {
					AudioManager.instance.PlaySound("card_wrong_sound");
					// Both cards turn back at the same time; firstTrans is cleared only when the
					// first card is back at 0 degrees, and the second card's callback re-enables
					// every card.
					firstTrans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 90f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
						firstTrans.Find("bg").gameObject.SetActive(false);
						firstTrans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 0f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
							firstTrans = null;
						});
					});
					trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 90f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
						trans.Find("bg").gameObject.SetActive(false);
						trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0f, 0f, 0f), 0.2f).SetEase(Ease.Linear).OnComplete(() => {
							SetOtherCardsEnabled(trans, true);
							trans.GetComponent<Button>().enabled = true;
						});
					});
				}
			});
		});
	}

	/// <summary>
	/// Two head cards and two part1 cards go to random slots, and part2 fills the two slots left;
	/// for example heads on 3 and 5, part1 on 1 and 6, part2 on 2 and 4.
	/// </summary>
	public void GenerateCard(Sprite head, Sprite part1, Sprite part2) {
		for (int i = 0; i < 2; i++) {
			// With int arguments Random.Range excludes the upper bound, so index is always a valid
			// position in the shrinking list.
			int index = Random.Range(0, AllCard.Count);
			transform.Find("bg_box/" + AllCard[index].ToString() + "/bg/target").GetComponent<Image>().sprite = head;
			AllCard.Remove(AllCard[index]);
		}
		for (int i = 0; i < 2; i++) {
			int index = Random.Range(0, AllCard.Count);
			transform.Find("bg_box/" + AllCard[index].ToString() + "/bg/target").GetComponent<Image>().sprite = part1;
			AllCard.Remove(AllCard[index]);
		}
		for (int i = 0; i < AllCard.Count; i++) {
			transform.Find("bg_box/" + AllCard[i].ToString() + "/bg/target").GetComponent<Image>().sprite = part2;
		}
		StartCoroutine(showcard());
	}

	void CheckGameisEnd() {
		// The round ends only when a match has hidden every card under bg_box.
		bool isEnd = true;
		foreach (Transform card in transform.Find("bg_box").transform) {
			if (card.gameObject.activeSelf) {
				isEnd = false;
				break;
			}
		}
		if (isEnd) {
			StartCoroutine(showStar());
			AudioManager.instance.PlaywordSound("levelup");
			transform.Find("bg").GetComponent<Image>().DOFade(1f, 1f).OnComplete(() => {
				string dinosaur = GameData.instance.NextDinosaurType().ToString();
				// Zero offsets and unit scale stretch the new round over its parent.
				GameObject go = Resources.Load("GamePrefab/5_puzzlegame/puzzleGameEasy") as GameObject;
				go = Instantiate<GameObject>(go);
				go.transform.SetParent(transform.parent);
				go.GetComponent<RectTransform>().offsetMax = Vector2.zero;
				go.GetComponent<RectTransform>().offsetMin = Vector2.zero;
				go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				Sprite headSprite = Resources.Load<Sprite>(headtexPath + dinosaur + "_head");
				Sprite bodySprite = Resources.Load<Sprite>(bodyTexPath + dinosaur + "_body");
				go.GetComponent<puzzlegameEasy>().GenerateCard(headSprite, bodySprite);

				GameObject mainD = Resources.Load(GamePrefabPath + dinosaur) as GameObject;
				mainD = Instantiate<GameObject>(mainD);
				// The skeleton prefab's anchored position is saved before reparenting and restored
				// afterwards, with z set to 0.
				Vector2 pos = mainD.GetComponent<RectTransform>().anchoredPosition;
				mainD.transform.SetParent(go.transform.Find("bg_bone").transform);
				mainD.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				// Renamed so that the new round's bg_bone/mainD lookups find it.
				mainD.name = "mainD";
				mainD.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(pos.x, pos.y, 0f);

				AudioManager.instance.PlayVoice(dinosaur + "_name");
				AudioManager.instance.PlaywordSound(dinosaur);
				// The new round's cards 1 to 4 become clickable only after its complete image has
				// faded out over 1.5s.
				go.transform.Find("bg_bone/mainD/complete").GetComponent<Image>().DOFade(0f, 1.5f).SetEase(Ease.Linear).OnComplete(() => {
					go.transform.Find("bg_box/1").GetComponent<Button>().enabled = true;
					go.transform.Find("bg_box/2").GetComponent<Button>().enabled = true;
					go.transform.Find("bg_box/3").GetComponent<Button>().enabled = true;
					go.transform.Find("bg_box/4").GetComponent<Button>().enabled = true;
				});

				Debug.Log("-------------" + (int)GameData.instance.GetDinosaur());
				// From dinosaur index 12 on, the shop opens over the Canvas unless the full
				// version has been bought.
				if ((int)GameData.instance.GetDinosaur() >= 12 && !IapManager.instance.isBuyFullversion()) {
					UIManager.instance.ShowShop(GameObject.Find("Canvas").transform);
				}
				// Destroy runs inside the fade callback, after the new round has been built.
				Destroy(gameObject);
			});
		}
	}

	IEnumerator showStar() {
		transform.Find("star").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		transform.Find("star").gameObject.SetActive(false);
	}

	IEnumerator showcard() {
		// Each card is shown 50 units up and to the right of its place, then tweened back over
		// 0.25s, with each card starting 0.1s after the previous one.
		foreach (Transform trans in transform.Find("bg_box").transform) {
			trans.gameObject.SetActive(true);
			Vector2 Pos = trans.GetComponent<RectTransform>().anchoredPosition;
			trans.GetComponent<RectTransform>().anchoredPosition = new Vector2(Pos.x + 50f, Pos.y + 50f);
			trans.GetComponent<RectTransform>().DOScale(1f, 0.25f);
			trans.GetComponent<RectTransform>().DOAnchorPos(Pos, 0.25f, false);
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// CheckCard moves star_part onto the matched part before this shows it for 1s.
	/// </summary>
	IEnumerator showStarPart() {
		transform.Find("star_part").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		transform.Find("star_part").gameObject.SetActive(false);
	}
}

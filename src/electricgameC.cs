/*
 * Runs a part-assembly game for one dinosaur chosen by GameData: a car brings in three pieces
 * (body1, body2, head), they fly into a choice box, and the player drags each onto its slot in an
 * instantiated outline prefab. The gameisEnd flag blocks input during the intro and each
 * animation; it starts true and is cleared only once the car has left. Update drives the drag
 * through a shared target image and chooseTrans. A close enough drop fades the slot in, and once
 * checkGameisEnd sees all three slots fully opaque an electric animation plays, the finished
 * picture appears and showStar returns to the start scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class electricgameC : MonoBehaviour {
    private GameObject go;
    private Transform chooseTrans;
    private string mainPrefabPath = "GamePrefab/5_puzzlegame/2_hard/";
    private string bodyTexpath = "Texture/3_puzzlegame/2_hard/";
    private string headTexpath = "Texture/3_puzzlegame/3_head/";
    private string completeTexpath = "Texture/10_electricgame/";
    /// <summary>
    /// True whenever input must be ignored: during the intro, while a slot fades in, and after
    /// completion.
    /// </summary>
    private bool gameisEnd = true;
    private Vector2 tempPos = Vector2.zero;

    private string dinosaurname = string.Empty;

    void Start() {
        // GenerateGame must run first, because the car's piece sprites are copied from the prefab
        // it instantiates.
        GenerateGame();

        AudioManager.instance.PlaySound("car_start");

        // The callbacks form a chain: the car reaches anchored x 0 in 2 seconds, then each piece
        // moves to its choice-box slot in 1 second and its bone image fades in; after the head's
        // fade the car leaves to x 1082, and only then is input enabled.
        transform.parent.transform.Find("car").GetComponent<RectTransform>().DOAnchorPosX(0, 2f).OnComplete(() =>
        {
            AudioManager.instance.PlaySound("car_stop");

            transform.parent.transform.Find("car/body1").transform.DOMove(transform.Find("choosebox/body1").transform.position, 1f).OnComplete(() =>
            {
                transform.Find("choosebox/body1/bone").GetComponent<Image>().DOFade(1, 0.5f);
                transform.parent.transform.Find("car/body1").gameObject.SetActive(false);
            });

            transform.parent.transform.Find("car/body1").GetComponent<RectTransform>().DOScale(1f, 0.5f);

            transform.parent.transform.Find("car/body2").transform.DOMove(transform.Find("choosebox/body2").transform.position, 1f).OnComplete(() =>
            {
                transform.Find("choosebox/body2/bone").GetComponent<Image>().DOFade(1, 0.5f);
                transform.parent.transform.Find("car/body2").gameObject.SetActive(false);
            });

            transform.parent.transform.Find("car/body2").GetComponent<RectTransform>().DOScale(1f, 0.5f);


            transform.parent.transform.Find("car/head").transform.DOMove(transform.Find("choosebox/head").transform.position, 1f).OnComplete(() =>
            {
                transform.parent.transform.Find("car/head").gameObject.SetActive(false);
                transform.Find("choosebox/head/bone").GetComponent<Image>().DOFade(1, 0.5f).OnComplete(() => 
				{
					transform.parent.transform.Find("car").GetComponent<RectTransform>().DOAnchorPosX(1082, 2f).OnComplete(() => 
					{
						gameisEnd = false;

						// The hint shows only when both TipsManager flags are set; it moves toward
						// the outline in 2 loops of 2 seconds and then hides itself.
						if(TipsManager.instance.GetisShowTips() && TipsManager.instance.Getelectricgame()){
							transform.Find("tip").transform.DOMove(transform.Find("game/main").transform.position, 2f).SetLoops(2).OnComplete(() => {
								transform.Find("tip").gameObject.SetActive(false);
							});
							transform.Find("tip").gameObject.SetActive(true);
						}
					});
				});
            });

            transform.parent.transform.Find("car/head").GetComponent<RectTransform>().DOScale(1f, 0.5f);
        });
    }

    void Update() {
        if (!gameisEnd) {
            if (Input.GetMouseButton(0)) {
                // A new drag can start only while target is hidden, so only one piece is carried
                // at a time.
                if (!transform.Find("target").gameObject.activeSelf) {
                    RaycastHit2D hitkey = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    if (hitkey.collider != null) {
                        if (hitkey.collider.gameObject.tag == "transportgame") {
                            AudioManager.instance.PlayButtonSound();

                            chooseTrans = hitkey.collider.transform;

                            // The slot name is dinosaurname plus the name of the hit piece's
                            // parent, e.g. for a dinosaur named A and parent body2 it looks up
                            // game/main/A_body2, and the dragged target borrows that slot's
                            // sprite.
                            transform.Find("target").GetComponent<Image>().sprite = transform.Find("game/main/" + dinosaurname + "_" + chooseTrans.parent.name).GetComponent<Image>().sprite;
                            transform.Find("target").GetComponent<Image>().SetNativeSize();
                            transform.Find("target").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            transform.Find("target").gameObject.SetActive(true);

                            chooseTrans.gameObject.SetActive(false);
                        }
                    }
                } else {
                    transform.Find("target").transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    tempPos = transform.Find("target").GetComponent<RectTransform>().anchoredPosition;
                    // The target is placed at the pointer, then shifted 40 units left and up in
                    // anchored space so it is not hidden under the finger.
                    transform.Find("target").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(tempPos.x - 40, tempPos.y + 40, 0);
                }
            }

            if (Input.GetMouseButtonUp(0)) {
                if (transform.Find("target").gameObject.activeSelf) {
                    transform.Find("target").gameObject.SetActive(false);

                    // A drop counts only when the target is within 1 world unit of its matching
                    // slot.
                    if (Vector3.Distance(transform.Find("target").transform.position, transform.Find("game/main/" + dinosaurname + "_" + chooseTrans.parent.name).transform.position) < 1f) {
                        // Input is blocked while the slot fades in over 1 second, then reopened
                        // before the completion check.
                        gameisEnd = true;

                        chooseTrans.gameObject.SetActive(false);

                        AudioManager.instance.PlaySound("puzzle_correct_sound");

                        transform.Find("game/main/" + dinosaurname + "_" + chooseTrans.parent.name).GetComponent<Image>().DOFade(1, 1f).OnComplete(() =>
                        {
                            gameisEnd = false;

                            // Completion fires only from the fade callback of the last placed
                            // slot, since checkGameisEnd needs all three alphas at exactly 1.
                            if (checkGameisEnd()) {
                                gameisEnd = true;

                                AudioManager.instance.PlaySound("transform1");

                                transform.Find("light").gameObject.SetActive(true);
                                transform.Find("electric1").GetComponent<Image>().DOFillAmount(1, 0.5f).SetLoops(3);
                                transform.Find("electric2").GetComponent<Image>().DOFillAmount(1, 0.6f).SetLoops(3);

                                // This fill, 3 loops of 0.8 seconds (2.4 s), outlasts the other
                                // two (1.5 s and 1.8 s), so its callback hides all the effects
                                // after they have finished.
                                transform.Find("electric").GetComponent<Image>().DOFillAmount(1, 0.8f).SetLoops(3).OnComplete(() =>
                                {
                                    transform.Find("light").gameObject.SetActive(false);
                                    transform.Find("electric1").gameObject.SetActive(false);
                                    transform.Find("electric2").gameObject.SetActive(false);
                                    transform.Find("electric").gameObject.SetActive(false);

                                    transform.Find("game/main").GetComponent<Image>().DOFade(0, 0.5f);

                                    transform.Find("complete").GetComponent<Image>().DOFade(1, 1f).OnComplete(() =>
                                    {
                                        AudioManager.instance.PlayVoice(dinosaurname + "_name");
                                        StartCoroutine(showStar());
                                    });
                                });
                            }
                        });
                    } else {
                        AudioManager.instance.PlaySound("card_wrong_sound");

                        // A miss puts the piece back at its origin in the choice box and shows it
                        // again so it can be retried.
                        chooseTrans.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

                        chooseTrans.gameObject.SetActive(true);

                    }

                    // Cleared on every release that ends a drag, so the next press must pick a
                    // piece anew.
                    chooseTrans = null;
                }
            }
        }
    }

    private void GenerateGame() {
        // The dinosaur name drives every resource path, e.g. completeTexpath plus the name for the
        // finished picture, and bodyTexpath plus the name plus _body1 for a bone outline.
        dinosaurname = GameData.instance.GetElectricgameDinosaur().ToString();

        transform.Find("complete").GetComponent<Image>().sprite = Resources.Load<Sprite>(completeTexpath + dinosaurname);
        transform.Find("complete").GetComponent<Image>().SetNativeSize();
        transform.Find("choosebox/body1/bone").GetComponent<Image>().sprite = Resources.Load<Sprite>(bodyTexpath + dinosaurname+"_body1");
        transform.Find("choosebox/body2/bone").GetComponent<Image>().sprite = Resources.Load<Sprite>(bodyTexpath + dinosaurname + "_body2");
        transform.Find("choosebox/head/bone").GetComponent<Image>().sprite = Resources.Load<Sprite>(headTexpath + dinosaurname + "_head");

        go = Resources.Load(mainPrefabPath + dinosaurname) as GameObject;
        go = Instantiate(go);
        // Renamed to main so the game/main/... lookups resolve to this instance; local scale is
        // reset to 1 because SetParent keeps the world scale by default.
        go.name = "main";
        go.transform.SetParent(transform.Find("game").transform);
        go.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-100, -100, 0);
        go.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

        // The car carries the same sprites as the outline's slots.
        transform.parent.transform.Find("car/body1").GetComponent<Image>().sprite = go.transform.Find(dinosaurname + "_body1").GetComponent<Image>().sprite;
        transform.parent.transform.Find("car/body2").GetComponent<Image>().sprite = go.transform.Find(dinosaurname + "_body2").GetComponent<Image>().sprite;
        transform.parent.transform.Find("car/head").GetComponent<Image>().sprite = go.transform.Find(dinosaurname + "_head").GetComponent<Image>().sprite;
    }

    private bool checkGameisEnd() {
        // A part counts as placed when its slot image alpha is exactly 1, as a completed DOFade to
        // 1 leaves it; any other alpha returns false.
        if (transform.Find("game/main/" + dinosaurname + "_body1").GetComponent<Image>().color.a == 1) {
            if (transform.Find("game/main/" + dinosaurname + "_body2").GetComponent<Image>().color.a == 1) {
                if (transform.Find("game/main/" + dinosaurname + "_head").GetComponent<Image>().color.a == 1) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Shows the stars, waits 1 second before the fireworks sound and 3 more before loading
    /// startscene, 4 seconds in all.
    /// </summary>
    IEnumerator showStar() {
        transform.parent.transform.Find("star").gameObject.SetActive(true);

        yield return new WaitForSeconds(1);

        AudioManager.instance.PlaySound("fireworks_sound");

        yield return new WaitForSeconds(3);

        SceneManager.LoadScene("startscene");
    }
}

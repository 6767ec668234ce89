/*
 * Runs a four-card memory round. GenerateCard deals two cards with the head sprite and two with
 * the body sprite into the bg_box children 1–4, then showcard animates them in. CheckCard flips
 * each tapped card and keeps the first face-up one in firstTrans until a second card is compared
 * with it by sprite name. A matched pair is hidden and its picture flies onto the skeleton under
 * bg_bone/mainD; a mismatch flips both back. When no card is left active, CheckGameisEnd plays the
 * completion effects, builds the hard-level prefab with this dinosaur's sprites and destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.Events;

public class puzzlegameEasy : MonoBehaviour
{
    /// <summary>
    /// Slot numbers not yet dealt. GenerateCard removes the two slots that get the head, and the
    /// two left get the body. Nothing refills this list.
    /// </summary>
    private List<int> AllCard = new List<int>() { 1, 2, 3, 4 };
    /// <summary>
    /// The face-up card waiting for its partner, or null when none is turned. It is set only after
    /// the first card's flip has finished.
    /// </summary>
    private Transform firstTrans;
    /// <summary>
    /// Folder of the next level's skeleton prefab, loaded by dinosaur id.
    /// </summary>
    private string GamePrefabPath = "GamePrefab/5_puzzlegame/2_hard/";
    /// <summary>
    /// Body sprites are loaded from here as the id plus "_body1" or "_body2".
    /// </summary>
    private string bodyTexPath = "Texture/3_puzzlegame/2_hard/";
    /// <summary>
    /// Head sprites are loaded from here as the id plus "_head".
    /// </summary>
    private string headtexPath = "Texture/3_puzzlegame/3_head/";

    void Start()
    {
        // Each handler looks up its own card by slot name and passes it to CheckCard, so the child
        // names must stay 1–4 to match AllCard.
        transform.Find("bg_box/1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlaySound("card_turnover");
            CheckCard(transform.Find("bg_box/1").transform);
        });
        transform.Find("bg_box/2").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlaySound("card_turnover");
            CheckCard(transform.Find("bg_box/2").transform);
        });
        transform.Find("bg_box/3").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlaySound("card_turnover");
            CheckCard(transform.Find("bg_box/3").transform);
        });
        transform.Find("bg_box/4").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlaySound("card_turnover");
            CheckCard(transform.Find("bg_box/4").transform);
        });
        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AudioManager.instance.PlayButtonSound(); 
            AudioManager.instance.StopVoice();
            // The voice is stopped before the scene change, and the round is left unfinished.
            SceneManager.LoadScene("chooselevel");
        });
    }
    void CheckCard(Transform trans)//检查点击的牌
    {
        // Tapping the card that is already face-up does nothing, so a card is never compared with
        // itself.
        if (firstTrans == trans)
        {
            return;
        }
        // This card and every other card are locked while it turns so a second tap cannot start a
        // new flip before the comparison has run.
        foreach (Transform t in transform.Find("bg_box").transform)
        {
            if (t.name != trans.name)
            {
                t.GetComponent<Button>().enabled = false;
            }
        }
        // The tapped card is disabled too and stays disabled while face-up. On a mismatch it is
        // re-enabled after it flips back.
        trans.GetComponent<Button>().enabled = false;
        // The flip happens in two halves. The card rotates edge-on to 90°, its face (bg) is
        // switched on, and it finishes at 180°, so the swap happens while the card is edge-on.
        trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 90, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()//翻转卡牌
        {
            trans.Find("bg").gameObject.SetActive(true);
            trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 180, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()//对比两张卡牌是否相同
            {
                // For the first card, it is stored and every other card is re-enabled, but not
                // this one, so it can't be picked again.
                if (firstTrans == null)//当无记录牌时
                {
                    firstTrans = trans;
                    foreach (Transform t in transform.Find("bg_box").transform)
                    {
                        if (t.name != trans.name)
                        {
                            t.GetComponent<Button>().enabled = true;
                        }
                    }
                }
                else
                {
                    // Cards match when their face images share a sprite name, which in this deal
                    // means both heads or both bodies.
                    if (trans.Find("bg/target").GetComponent<Image>().sprite.name == firstTrans.Find("bg/target").GetComponent<Image>().sprite.name)//相同加起来
                    {
                        AudioManager.instance.PlaySound("card_correct_sound");
                        firstTrans.gameObject.SetActive(false);
                        trans.gameObject.SetActive(false);
                        firstTrans = null;
                        // The sprite name is also the name of the piece under bg_bone/mainD. That
                        // piece gives the flying image's sprite and its target position, and the
                        // star burst is placed there too.
                        transform.Find("bg_bone/mainD/target").GetComponent<Image>().sprite = transform.Find("bg_bone/mainD/" + trans.Find("bg/target").GetComponent<Image>().sprite.name).GetComponent<Image>().sprite;
                        transform.Find("bg_bone/mainD/target").GetComponent<Image>().SetNativeSize();
                        // The image starts at 0.1 scale and grows to 1 over 1 s while it moves for
                        // 1 s to the piece, so both tweens end together.
                        transform.Find("bg_bone/mainD/target").GetComponent<RectTransform>().localScale = new Vector3(0.1f, 0.1f, 0.1f);
                        transform.Find("bg_bone/mainD/target").gameObject.SetActive(true);
                        transform.Find("bg_bone/mainD/target").GetComponent<RectTransform>().DOScale(1f, 1f).SetEase(Ease.Linear);
                        transform.Find("star_part").transform.position = transform.Find("bg_bone/mainD/" + trans.Find("bg/target").GetComponent<Image>().sprite.name).transform.position;
                        transform.Find("bg_bone/mainD/target").GetComponent<RectTransform>().DOAnchorPos(transform.Find("bg_bone/mainD/" + trans.Find("bg/target").GetComponent<Image>().sprite.name).GetComponent<RectTransform>().anchoredPosition, 1f).OnComplete(delegate ()//直接赋到大恐龙那儿再淡出
                        {
                            StartCoroutine(showStarPart());
                            // Buttons come back only after the flight ends. The matched cards are
                            // already inactive, so only the ones still in play can be tapped.
                            foreach (Transform t in transform.Find("bg_box").transform)
                            {
                                if (t.name != trans.name)
                                {
                                    t.GetComponent<Button>().enabled = true;
                                }
                            }

                            transform.Find("bg_bone/mainD/target").gameObject.SetActive(false);
                            // The hidden flying image is moved back to the card area before the
                            // next match.
                            transform.Find("bg_bone/mainD/target").transform.position = transform.Find("bg_box").transform.position;
                            // The real piece fades to full alpha, and CheckGameisEnd runs only
                            // after that, so the last piece is visible before the level ends.
                            transform.Find("bg_bone/mainD/" + trans.Find("bg/target").GetComponent<Image>().sprite.name).GetComponent<Image>().DOFade(1, 1).OnComplete(delegate ()
                            {
                                CheckGameisEnd();
                            });
                        });
                    }
                    else//不相同就回调
                    {
                        // On a mismatch, both cards rotate back the same way they turned: to 90°,
                        // face hidden, then 0°. firstTrans is cleared only once the first card is
                        // back at 0°.
                        AudioManager.instance.PlaySound("card_wrong_sound");
                        firstTrans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 90, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()//翻转卡牌
                        {
                            firstTrans.Find("bg").gameObject.SetActive(false);
                            firstTrans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()
                            {
                                firstTrans = null;
                            });
                        });
                        trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 90, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()//翻转卡牌
                        {
                            trans.Find("bg").gameObject.SetActive(false);
                            trans.GetComponent<RectTransform>().DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 0.2f).SetEase(Ease.Linear).OnComplete(delegate ()
                            {
                                // Input returns when the second card's flip-back finishes. Both
                                // flip-backs take the same 0.4 s in total.
                                foreach (Transform t in transform.Find("bg_box").transform)
                                {
                                    if (t.name != trans.name)
                                    {
                                        t.GetComponent<Button>().enabled = true;
                                    }
                                }
                                // Needed because the loop above skips this card.
                                trans.GetComponent<Button>().enabled = true;
                            });
                        });
                    }
                }
            });
        });
    }
    /// <summary>
    /// Example: from {1,2,3,4}, a draw of index 2 gives slot 3 the head and leaves {1,2,4}. A draw
    /// of index 0 gives slot 1 the head and leaves {2,4}, which get the body.
    /// </summary>
    public void GenerateCard(Sprite head, Sprite body)//生成对应的carts
    {
        //正确牌
        for (int i = 0; i < 2; i++)
        {
            int random = Random.Range(0, AllCard.Count);
            transform.Find("bg_box/" + AllCard[random].ToString() + "/bg/target").GetComponent<Image>().sprite = head;
            AllCard.Remove(AllCard[random]);
        }
        for (int i = 0; i < AllCard.Count; i++)
        {
            transform.Find("bg_box/" + AllCard[i].ToString() + "/bg/target").GetComponent<Image>().sprite = body;
        }
        // The cards appear only after their faces are set. The faces stay hidden until a flip
        // turns on bg.
        StartCoroutine(showcard());
    }
    void CheckGameisEnd()//检查游戏是否结束了
    {
        // The round ends only when no child of bg_box is active. Matched cards are deactivated, so
        // this holds after both pairs are found.
        bool ifEnd = true;
        foreach (Transform t in transform.Find("bg_box").transform)
        {
            if (t.gameObject.activeSelf == true)
            {
                ifEnd = false;
                break;
            }
        }
        if (ifEnd == true)
        {
            string curDinosaur = GameData.instance.GetDinosaur().ToString();
            AudioManager.instance.PlaySound(curDinosaur);
            // The complete image fades in over 3 s. After that the stars show and bg fades in over
            // 1 s before the next level is built.
            transform.Find("bg_bone/mainD/complete").GetComponent<Image>().DOFade(1, 3).SetEase(Ease.OutExpo).OnComplete(delegate ()
            {
                AudioManager.instance.PlaywordSound("levelup");
                StartCoroutine(showStar());       //展示星星 并闪烁
                transform.Find("bg").GetComponent<Image>().DOFade(1, 1).OnComplete(delegate ()
                {
                    // The current dinosaur id is read again here to pick the next level's prefab
                    // and sprites.
                    curDinosaur = GameData.instance.GetDinosaur().ToString();
                    GameObject GameScene = Resources.Load("GamePrefab/5_puzzlegame/puzzleGameHard") as GameObject;
                    GameScene = Instantiate(GameScene);
                    GameScene.transform.SetParent(transform.parent);
                    // With zero offsets, the new level fills the parent this level shares with it.
                    GameScene.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                    GameScene.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                    GameScene.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    Sprite headsprite = Resources.Load<Sprite>(headtexPath + curDinosaur + "_head");
                    Sprite bodysprite1 = Resources.Load<Sprite>(bodyTexPath + curDinosaur + "_body1");
                    Sprite bodysprite2 = Resources.Load<Sprite>(bodyTexPath + curDinosaur + "_body2");
                    GameScene.GetComponent<puzzlegameHard>().GenerateCard(headsprite, bodysprite1, bodysprite2);

                    GameObject curbone = Resources.Load(GamePrefabPath + curDinosaur) as GameObject;
                    curbone = Instantiate(curbone);
                    // The prefab's anchored position is read before reparenting and set again
                    // afterwards with z = 0, because SetParent keeps the world position by
                    // default.
                    Vector2 pos = curbone.GetComponent<RectTransform>().anchoredPosition;
                    curbone.transform.SetParent(GameScene.transform.Find("bg_bone").transform);
                    curbone.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    // Renamed to mainD, the name this class uses for the skeleton under bg_bone.
                    curbone.name = "mainD";
                    curbone.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(pos.x, pos.y, 0);
                    // This level is destroyed only after the next one is built and dealt.
                    Destroy(this.gameObject);
                });
            });
        }
    }
    //播放星星特效
    IEnumerator showStar()//展示星星 并闪烁
    {
        // The star effect shows for 0.8 s and then hides itself.
        transform.Find("star").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        transform.Find("star").gameObject.SetActive(false);
    }
    //初始化时出现的卡牌
    IEnumerator showcard()
    {
        // Each card is switched on 50 units up and to the right, then slides back and scales to 1
        // over 0.25 s. The next card starts 0.1 s later, so the cards come in one after another.
        foreach (Transform trans in transform.Find("bg_box").transform)
        {
            trans.gameObject.SetActive(true);
            Vector2 Pos = trans.GetComponent<RectTransform>().anchoredPosition;
            trans.GetComponent<RectTransform>().anchoredPosition = new Vector2(Pos.x + 50, Pos.y + 50);
            trans.GetComponent<RectTransform>().DOScale(1f, 0.25f);
            trans.GetComponent<RectTransform>().DOAnchorPos(Pos, 0.25f);
            yield return new WaitForSeconds(0.1f);
        }

    }
    //放星星的
    IEnumerator showStarPart()
    {
        // star_part was already moved onto the matched piece, so the burst appears there for 1 s.
        transform.Find("star_part").gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        transform.Find("star_part").gameObject.SetActive(false);
    }
}

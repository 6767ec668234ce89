/*
 * Runs a dig minigame. GenerateBone loads three bone sprites for the current transport dinosaur,
 * places them in random slot pairs and puts a stone on each. Input stays locked by gameisEnd until
 * the hammar animation completes or SetGamebegin runs, and each stone click replays that animation
 * and locks input again. Two hits clear a stone, which makes its bone clickable; clicked bones fly
 * to the car, and once all three are gone the parent UI_transportgame is told. Objects tagged
 * transportgame can be dragged in the meantime.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// 运输的时候玩的挖石头小游戏
/// </summary>
public class transportgameC : MonoBehaviour {

    string BoneTexpath = "Texture/9_transportgame/2_bone/";

    string stoneTexpath = "Texture/9_transportgame/1_stone/";

    /// <summary>
    /// Remaining hits per stone, keyed as parent name, underscore and stone name (body2 and stone1
    /// give body2_stone1). Every object tagged stone must have its key here, or the indexer throws.
    /// Counts are only ever decremented.
    /// </summary>
    Dictionary<string,int> stonesinfo = new Dictionary<string,int>() {

        {"body1_stone",2 },
        {"body2_stone",2 },
        {"body2_stone1",2 },
        {"head_stone",2 },


    };

    /// <summary>
    /// Starts true, so clicks are ignored until the hammar intro animation or SetGamebegin clears
    /// it. It is set true again during each hammer swing and after the last bone.
    /// </summary>
    bool gameisEnd = true;

    Vector2 tempPos;

    /// <summary>
    /// The object being dragged while the button is held; null means the next press raycasts for a
    /// new target.
    /// </summary>
    Transform currenttrans;



	// Use this for initialization
	void Start () {
        GenerateBone();

        // Every completion of the hammar tween unlocks input again, including the replay after
        // each stone hit.
        transform.Find("hammar").GetComponent<DOTweenAnimation>().onComplete.AddListener(() => {

            gameisEnd = false;
        });
	}
	
	// Update is called once per frame
	void Update () {

        if (gameisEnd)
            return;

        if (Input.GetMouseButton(0))
        {
            // Raycasts only when nothing is being dragged; with a zero direction, the ray hits
            // whatever collider lies under the cursor point.
            if (currenttrans == null)
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null)
                {
                    if (hit.collider.gameObject.tag == "transportgame")
                    {
                        currenttrans = hit.collider.gameObject.transform;

                        // The object's tween is paused and its scale reset to 1, so it is carried
                        // at full size without animating.
                        currenttrans.GetComponent<DOTweenAnimation>().DOPause();
                        currenttrans.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
                        AudioManager.instance.PlayButtonSound();
                    }
                    else if (hit.collider.gameObject.tag == "stone")
                    {
                        AudioManager.instance.PlaySound("hammer");
                        // The hammar is snapped onto the stone in world space, then shifted 160
                        // right and 179 down in anchored units before its animation restarts.
                        transform.Find("hammar").transform.position = hit.collider.gameObject.transform.position;

                        tempPos = transform.Find("hammar").GetComponent<RectTransform>().anchoredPosition;
                        transform.Find("hammar").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(tempPos.x + 160,tempPos.y - 179,0);
                        transform.Find("hammar").GetComponent<DOTweenAnimation>().DORestart();
                        // Locks input until the restarted hammar tween completes, so one swing
                        // counts as exactly one hit.
                        gameisEnd = true;

                        hit.collider.transform.Find("stonePart").gameObject.SetActive(true);

                        // Builds the stonesinfo key; for example, head/stone yields head_stone.
                        string stonename = hit.collider.transform.parent.name + "_" + hit.collider.gameObject.name;

                        stonesinfo[stonename] -= 1;


                        // Fading the image to full alpha over 1.2 seconds delays the follow-up.
                        // stonePart stays shown for that time and is then hidden, and the stone is
                        // removed only if this hit brought its count to 0.
                        hit.collider.gameObject.GetComponent<Image>().DOFade(1,1.2f).OnComplete(()=> { 

                            hit.collider.transform.Find("stonePart").gameObject.SetActive(false);

                            if (stonesinfo[stonename] == 0)
                            {
                                AudioManager.instance.PlaySound("stone");
                                hit.collider.gameObject.SetActive(false);

                                // body2 carries two stones, so its bone collider is enabled only
                                // once both stone and stone1 are inactive. The other bones have
                                // one stone each and unlock at once.
                                if (hit.collider.transform.parent.name == "body2")
                                {
                                    if (hit.collider.transform.parent.transform.Find("stone").gameObject.activeSelf == false &&
                                        hit.collider.transform.parent.transform.Find("stone1").gameObject.activeSelf == false)
                                    {

                                        hit.collider.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
                                    }

                                }
                                else
                                {

                                    hit.collider.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
                                }
                            }
                        });

                    }
                    else if (hit.collider.gameObject.tag == "bone")
                    {
                        AudioManager.instance.PlayButtonSound();
                        // Disabling the collider first keeps a second click from starting the
                        // flight again.
                        hit.collider.transform.GetComponent<BoxCollider2D>().enabled = false;

                        // The bone moves toward car/main under the parent while shrinking to 0.1
                        // over the same second, and it is hidden when the shrink finishes.
                        hit.collider.transform.DOMove(transform.parent.transform.Find("car/main").transform.position, 1);


                        hit.collider.transform.GetComponent<RectTransform>().DOScale(0.1f,1).OnComplete(()=> {

                            hit.collider.transform.gameObject.SetActive(false);

                            // The game ends only after the third bone is hidden: hammar is hidden,
                            // input is locked and the parent is notified.
                            if (CheckGameisEnd())
                            {
                                transform.Find("hammar").gameObject.SetActive(false);
                                gameisEnd = true;

                                transform.parent.GetComponent<UI_transportgame>().StoneGameisEnd();

                            }


                        });
                        
                    }
                }

            }
            else
            {

                // The world point from ScreenToWorldPoint keeps the camera's depth, so the
                // anchored position is rewritten with z set to 0 to keep the object on the canvas
                // plane.
                currenttrans.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                tempPos = currenttrans.GetComponent<RectTransform>().anchoredPosition;
                currenttrans.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(tempPos.x, tempPos.y,0);
            }

        }

        // Releasing the button leaves the dragged object where it is.
        if (Input.GetMouseButtonUp(0))
        {
            if (currenttrans != null)
            {
                currenttrans = null;
            }
        }

	}


    /// <summary>
    /// 生成包含石头的骨头碎片
    /// </summary>
    public void GenerateBone() {

        // Sprites are looked up by the transported dinosaur's name, e.g. triceratops loads
        // "triceratops_body1", "triceratops_body2" and "triceratops_head".
        string dinosaurname = GameData.instance.GettransportDinosaur().ToString();

        transform.Find("sand/body1").GetComponent<Image>().sprite = Resources.Load<Sprite>(BoneTexpath + dinosaurname + "_body1");
        transform.Find("sand/body2").GetComponent<Image>().sprite = Resources.Load<Sprite>(BoneTexpath + dinosaurname + "_body2");
        transform.Find("sand/head").GetComponent<Image>().sprite = Resources.Load<Sprite>(BoneTexpath + dinosaurname + "_head");

        transform.Find("sand/body1").GetComponent<Image>().SetNativeSize();
        transform.Find("sand/body2").GetComponent<Image>().SetNativeSize();
        transform.Find("sand/head").GetComponent<Image>().SetNativeSize();


        // Colliders are sized to each bone's native sprite size, so the clickable area matches the
        // image.
        transform.Find("sand/body1").GetComponent<BoxCollider2D>().size = transform.Find("sand/body1").GetComponent<RectTransform>().sizeDelta;
        transform.Find("sand/body2").GetComponent<BoxCollider2D>().size = transform.Find("sand/body2").GetComponent<RectTransform>().sizeDelta;
        transform.Find("sand/head").GetComponent<BoxCollider2D>().size = transform.Find("sand/head").GetComponent<RectTransform>().sizeDelta;


        // Integer Random.Range excludes the maximum, so body2 goes to pos1 or pos2. The other two
        // bones take the remaining pair. With pos1, body1 gets pos3 or pos4 and head gets 7 minus
        // that (3 gives pos4). Otherwise body1 gets pos5 or pos6 and head gets 11 minus that (5
        // gives pos6).
        int randomP = Random.Range(1,3);


        transform.Find("sand/body2").GetComponent<RectTransform>().anchoredPosition = transform.Find("sand/pos" + randomP).GetComponent<RectTransform>().anchoredPosition;

        if (randomP == 1)
        {
            randomP = Random.Range(3,5);

            transform.Find("sand/body1").GetComponent<RectTransform>().anchoredPosition = transform.Find("sand/pos" + randomP).GetComponent<RectTransform>().anchoredPosition;

            randomP = 7 - randomP;
            transform.Find("sand/head").GetComponent<RectTransform>().anchoredPosition = transform.Find("sand/pos" + randomP).GetComponent<RectTransform>().anchoredPosition;
        }
        else
        {
            randomP = Random.Range(5,7);

            transform.Find("sand/body1").GetComponent<RectTransform>().anchoredPosition = transform.Find("sand/pos" + randomP).GetComponent<RectTransform>().anchoredPosition;

            randomP = 11 - randomP;
            transform.Find("sand/head").GetComponent<RectTransform>().anchoredPosition = transform.Find("sand/pos" + randomP).GetComponent<RectTransform>().anchoredPosition;
        }

        // Picks stone1, stone2 or stone3 as this bone's stone sprite.
        randomP = Random.Range(1,4);
        transform.Find("sand/body1/stone").GetComponent<Image>().sprite = Resources.Load<Sprite>(stoneTexpath + "stone" + randomP);
        transform.Find("sand/body1/stone").GetComponent<Image>().SetNativeSize();

       // This is the height left over after the stone. GeneratePosY offsets the stone by up to
       // half of it either way; a 300-high bone and a 100-high stone give a y between -100 and
       // 100.
       float tempY = transform.Find("sand/body1").GetComponent<RectTransform>().sizeDelta.y - transform.Find("sand/body1/stone").GetComponent<RectTransform>().sizeDelta.y;

        transform.Find("sand/body1/stone").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, GeneratePosY(tempY));


        randomP = Random.Range(1,4);
        transform.Find("sand/body2/stone").GetComponent<Image>().sprite = Resources.Load<Sprite>(stoneTexpath + "stone" + randomP);
        transform.Find("sand/body2/stone").GetComponent<Image>().SetNativeSize();

         tempY = transform.Find("sand/body2").GetComponent<RectTransform>().sizeDelta.y - transform.Find("sand/body2/stone").GetComponent<RectTransform>().sizeDelta.y;

        // stone sits to the right on body2 by half the width difference, and stone1 to the left,
        // raised by half the height difference. stone1's spacing is computed from stone's new
        // size, and stone1's own sprite is not changed here.
        float tempX = transform.Find("sand/body2").GetComponent<RectTransform>().sizeDelta.x - transform.Find("sand/body2/stone").GetComponent<RectTransform>().sizeDelta.x;

        transform.Find("sand/body2/stone").GetComponent<RectTransform>().anchoredPosition = new Vector2(tempX / 2,GeneratePosY(tempY));
        transform.Find("sand/body2/stone1").GetComponent<RectTransform>().anchoredPosition = new Vector2(-tempX / 2,tempY / 2);


        randomP = Random.Range(1,4);
        transform.Find("sand/head/stone").GetComponent<Image>().sprite = Resources.Load<Sprite>(stoneTexpath + "stone" + randomP);
        transform.Find("sand/head/stone").GetComponent<Image>().SetNativeSize();

        tempY = transform.Find("sand/head").GetComponent<RectTransform>().sizeDelta.y - transform.Find("sand/head/stone").GetComponent<RectTransform>().sizeDelta.y;

        transform.Find("sand/head/stone").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,GeneratePosY(tempY));


    }


    Vector2 RandomStonePos(Vector2 bonesize,Vector2 stonesize) {


        return Vector2.zero;
    }



    /// <summary>
    /// Float Random.Range includes both ends, so the stone can touch either limit.
    /// </summary>
    float GeneratePosY(float tempY) {
        return Random.Range(-tempY / 2,tempY / 2);
    }


    /// <summary>
    /// 设置开始界面
    /// </summary>
    public void SetGamebegin() {

        // Unlocks input and enables the colliders of all four stones so they can be hammered.
        gameisEnd = false;

        transform.Find("sand/body1/stone").GetComponent<BoxCollider2D>().enabled = true;
        transform.Find("sand/body2/stone").GetComponent<BoxCollider2D>().enabled = true;
        transform.Find("sand/body2/stone1").GetComponent<BoxCollider2D>().enabled = true;
        transform.Find("sand/head/stone").GetComponent<BoxCollider2D>().enabled = true;
    }



    bool CheckGameisEnd() {

        // True only when all three bone pieces have been flown to the car and hidden.
        if (transform.Find("sand/body1").gameObject.activeSelf == false &&
            transform.Find("sand/body2").gameObject.activeSelf == false &&
            transform.Find("sand/head").gameObject.activeSelf == false)
        {

            return true;
        }


        return false;
    }
}

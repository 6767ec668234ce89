/*
 * Runs the sand-brushing stage of the transport game. The car drives in; once it stops, the player
 * drags a tagged brush over a sand image while DrawTexalpha is enabled. On release, if the count
 * from GetAlphaPixelNum is above 2,000,000, the sand fades out, the hammer appears and
 * transportgameC.SetGamebegin starts the next step. Otherwise the brush snaps back to its start.
 * The gameisEnd flag gates all input, and StoneGameisEnd drives the car out and loads
 * "electricitygame".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_transportgame : MonoBehaviour {
      /// <summary>
      /// The brush's starting anchored position, recorded in Start. A brush released below the
      /// threshold is snapped back here.
      /// </summary>
      private Vector2 brushPos = Vector2.zero;
      /// <summary>
      /// Starts true so Update and LateUpdate ignore input until the car's arrival tween clears it.
      /// It is set true again once the sand is cleared.
      /// </summary>
      private bool gameisEnd = true;
      private Vector2 tempPos;
      /// <summary>
      /// The object currently being dragged, or null when nothing is held.
      /// </summary>
      private Transform currenttrans;
      private bool isshowtips;
      private void Start()
      {
          AudioManager.instance.PlayPuzzleGameBgMusic();
          AudioManager.instance.PlaySound("car_start");
          brushPos = transform.Find("maingame/brush").GetComponent<RectTransform>().anchoredPosition;
          transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(()=> {
              AudioManager.instance.PlayButtonSound();
              SceneManager.LoadScene("startscene");
          });
          // The car slides to anchored X = 50 over 3 seconds. Only on arrival are the brush shown,
          // the wheel spin paused, smog switched to "normal" and input enabled.
          transform.Find("car").GetComponent<RectTransform>().DOAnchorPosX(50, 3).OnComplete(() => {
               AudioManager.instance.PlaySound("car_stop");
               transform.Find("maingame/brush").gameObject.SetActive(true);
               transform.Find("car/wheel").GetComponent<DOTweenAnimation>().DOPause();
               transform.Find("car/main/wheel").GetComponent<DOTweenAnimation>().DOPause();
               transform.Find("car/smog").GetComponent<Animator>().CrossFade("normal",0.01f);
               gameisEnd = false;
               if (TipsManager.instance.GetisShowTips() && TipsManager.instance.GetTransportgame()) {
                   isshowtips = true;
                   transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosX(-22, 2).SetLoops(2, LoopType.Restart).OnComplete(() => transform.Find("tip").gameObject.SetActive(false));
                   transform.Find("tip").gameObject.SetActive(true);
               }
          });
      }
      void Update()
      {
          if (!gameisEnd)
          {
              if (Input.GetMouseButton(0))
              {
                  // Picks up an object only when nothing is held. Raycasting with a zero direction
                  // returns a collider that contains the mouse's world point, and only objects
                  // tagged "transportgame" are picked up.
                  if (currenttrans == null)
                  {
                      RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
                      if (hit.collider != null && hit.collider.gameObject.tag == "transportgame")
                      {
                          currenttrans = hit.collider.gameObject.transform;
                          // Pauses the brush's idle tween and resets its scale to 1, so it is not
                          // held mid-animation. Its collider is disabled so the LateUpdate raycast
                          // at the same point reaches the surface under it.
                          currenttrans.GetComponent<DOTweenAnimation>().DOPause();
                          currenttrans.GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
                          transform.Find("maingame/sanddraw").GetComponent<DrawTexalpha>().enabled = true;
                          currenttrans.GetComponent<BoxCollider2D>().enabled = false;
                      }
                  }
                  else
                  {
                      // ScreenToWorldPoint carries the camera's z into the position, so anchored z
                      // is forced back to 0 while keeping the anchored x and y.
                      currenttrans.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                      tempPos = currenttrans.GetComponent<RectTransform>().anchoredPosition;
                      currenttrans.GetComponent<RectTransform>().anchoredPosition3D =new Vector3(tempPos.x,tempPos.y,0);
                  }
              }
              if (Input.GetMouseButtonUp(0))
              {
                  if (currenttrans != null)
                  {
                       // The count is read before DrawTexalpha is disabled. Example: 2,500,000
                       // passes and ends the stage, while 1,500,000 sends the brush home with its
                       // collider and tween restored for another try.
                       var alphacount = transform.Find("maingame/sanddraw").GetComponent<DrawTexalpha>().GetAlphaPixelNum();
                       transform.Find("maingame/sanddraw").GetComponent<DrawTexalpha>().enabled = false;
                       if (alphacount > 2000000)
                       {
                           // SetGamebegin is only called after the 1-second fade finishes. The
                           // sand's collider is turned off at once so LateUpdate no longer finds a
                           // "drawimage" hit there.
                           transform.Find("maingame/sanddraw").GetComponent<Image>().DOFade(0, 1).OnComplete( ()=>
                           {
                               transform.Find("maingame").GetComponent<transportgameC>().SetGamebegin();
                           });
                           transform.Find("maingame/sanddraw").GetComponent<BoxCollider2D>().enabled = false;
                           currenttrans.gameObject.SetActive(false);
                           transform.Find("maingame/hammar").gameObject.SetActive(true);
                           gameisEnd = true;
                           // If the tip was shown at the start, it moves onto the stone with
                           // anchored z set to -1. It then bobs 20 units down and back for 3 yoyo
                           // loops before hiding.
                           if (isshowtips) {
                               transform.Find("tip").transform.position=transform.Find("maingame/sand/body1/stone").transform.position;
                               transform.Find("tip").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(transform.Find("tip").GetComponent<RectTransform>().anchoredPosition.x,transform.Find("tip").GetComponent<RectTransform>().anchoredPosition.y,-1);
                               transform.Find("tip").GetComponent<RectTransform>().DOAnchorPosY(transform.Find("tip").GetComponent<RectTransform>().anchoredPosition.y - 20, 1).SetLoops(3, LoopType.Yoyo).OnComplete(() => transform.Find("tip").gameObject.SetActive(false));
                               transform.Find("tip").gameObject.SetActive(true);
                           }
                       }
                       else
                       {
                           currenttrans.GetComponent<RectTransform>().anchoredPosition = brushPos;
                           currenttrans.GetComponent<BoxCollider2D>().enabled = true;
                           currenttrans.GetComponent<DOTweenAnimation>().DOPlay();
                       }
                       // The held object is cleared in both outcomes, so the next press starts a
                       // new raycast.
                       currenttrans = null;
                  }
              }
          }
      }

      /// <summary>
      /// Shows the brush's inner "brush" child and plays the sand sound while the press is over a
      /// "drawimage"-tagged collider, and hides the child over any other collider. If no collider
      /// is hit, the child keeps its last state until the button is released.
      /// </summary>
      void LateUpdate()
      {
          if (!gameisEnd)
          {
              if (Input.GetMouseButton(0)) {
                  RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
                  if (hit.collider != null) {
                      if (hit.collider.gameObject.tag == "drawimage") {
                          transform.Find("maingame/brush/brush").gameObject.SetActive(true);
                          AudioManager.instance.playSand("sand");
                      }
                      else {
                          transform.Find("maingame/brush/brush").gameObject.SetActive(false);
                      }
                  }
              }
              if (Input.GetMouseButtonUp(0)) {
                  transform.Find("maingame/brush/brush").gameObject.SetActive(false);
              }
          }
      }

      /// <summary>
      /// The reverse of the arrival in Start: wheels and smog resume, and the car drives to
      /// anchored X = 1141 over 3 seconds. Only after that does the scene change.
      /// </summary>
      public void StoneGameisEnd()
      {
          AudioManager.instance.PlaySound("drive_success_sound");
          transform.Find("car/smog").GetComponent<Animator>().CrossFade("run",0.01f);
          transform.Find("car/wheel").GetComponent<DOTweenAnimation>().DOPlay();
          transform.Find("car/main/wheel").GetComponent<DOTweenAnimation>().DOPlay();
          transform.Find("car").GetComponent<RectTransform>().DOAnchorPosX(1141, 3).OnComplete(()=> {
                  SceneManager.LoadScene("electricitygame");
          });
      }

}

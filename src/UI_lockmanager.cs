/*
 * Lets the user unlock locked colours and stickers across four tool panels and a sticker panel by
 * watching a reward ad. Each lock button either records which lock is pending and asks ADManager
 * for a reward ad, or, when its LockCon disallows ads, opens the ad page under the Canvas object
 * instead. Both the video and the interstitial reward events from PluginManagerAD call SetUnlock,
 * which hides the pending lock overlay, runs the matching colour setter for tool groups and clears
 * the pending fields. Only one unlock is pending at a time, and the subscriptions made in Start
 * are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UI_lockmanager : MonoBehaviour {
	 /// <summary>
	 /// Path, relative to this transform, of the lock object SetUnlock hides; empty means no unlock
	 /// is pending and rewards are ignored.
	 /// </summary>
	 string cChoose  = string.Empty;
	 /// <summary>
	 /// Tool group of the pending colour; empty for a sticker.
	 /// </summary>
	 string cType 	 = string.Empty;
	 /// <summary>
	 /// Button index within the cType group, used to pick one colour setter; -1 when nothing is
	 /// pending. Sticker handlers leave it untouched, which has no effect because their empty cType
	 /// skips the colour switch.
	 /// </summary>
	 int	num = -1;
	// Use this for initialization
	void Start () {
        // Subscribed in Start, so a reward that arrives before this component starts unlocks
        // nothing here; each subscription is paired with a removal in OnDestroy.
        PluginManagerAD.Instance.OnAdVideoRewardEvent += SetUnlock;
        // Interstitial rewards unlock the same way as video rewards; whichever event fires first
        // completes the pending unlock, and a later one finds cChoose empty.
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent += SetUnlock;
        transform.Find ("mask/brushContent/btn_5/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            //处理被lock锁定的颜色
            if (transform.Find("mask/brushContent/btn_5/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/brushContent/btn_5/lock";
                cType = "brush";
                num = 5;
                // Only requests the ad; the unlock waits for a reward event. Tapping another lock
                // before then overwrites the pending path, group and index, so only the last
                // tapped lock opens.
                ADManager.instance.showRewardAd("free");
            }else{
                // This branch records nothing, so any earlier pending lock remains the one a
                // reward will open.
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/brushContent/btn_10/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/brushContent/btn_10/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/brushContent/btn_10/lock";
                cType = "brush";
                num = 10;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // Same pattern as btn_5; the brush index 15 must match a branch in SetUnlock, otherwise
        // only the overlay is hidden.
        transform.Find ("mask/brushContent/btn_15/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/brushContent/btn_15/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/brushContent/btn_15/lock";
                cType = "brush";
                num = 15;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // Pencil locks use indices 3, 8 and 12, and each must match a branch in SetUnlock's pencil
        // case, otherwise the overlay hides but no colour setter runs.
        transform.Find ("mask/pencilContent/btn_3/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/pencilContent/btn_3/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/pencilContent/btn_3/lock";
                cType = "pencil";
                num = 3;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/pencilContent/btn_8/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/pencilContent/btn_8/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/pencilContent/btn_8/lock";
                cType = "pencil";
                num = 8;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/pencilContent/btn_12/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/pencilContent/btn_12/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/pencilContent/btn_12/lock";
                cType = "pencil";
                num = 12;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // Spray locks use indices 2, 6 and 11, matched in SetUnlock's spray case.
        transform.Find ("mask/sprayContent/btn_2/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/sprayContent/btn_2/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/sprayContent/btn_2/lock";
                cType = "spray";
                num = 2;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/sprayContent/btn_6/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/sprayContent/btn_6/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/sprayContent/btn_6/lock";
                cType = "spray";
                num = 6;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/sprayContent/btn_11/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/sprayContent/btn_11/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/sprayContent/btn_11/lock";
                cType = "spray";
                num = 11;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // The tex group reuses indices 5, 8 and 11 that brush, pencil and spray also use; only
        // cType keeps them apart, so each handler must set both fields together.
        transform.Find ("mask/texContent/btn_5/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/texContent/btn_5/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/texContent/btn_5/lock";
                cType = "tex";
                num = 5;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/texContent/btn_8/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/texContent/btn_8/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/texContent/btn_8/lock";
                cType = "tex";
                num = 8;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/texContent/btn_11/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/texContent/btn_11/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/texContent/btn_11/lock";
                cType = "tex";
                num = 11;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // Sticker handlers clear the colour group, so their reward changes no colour.
        transform.Find ("mask/stickerContent/sticker1/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker1/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker1/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker7/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker7/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker7/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker9/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker9/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker9/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker10/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker10/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker10/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker16/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker16/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker16/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker17/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker17/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker17/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        transform.Find ("mask/stickerContent/sticker21/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker21/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker21/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });
        // SetUnlock hides exactly this lock child, leaving the sticker button beneath it active.
        transform.Find ("mask/stickerContent/sticker25/lock/btn_lock").GetComponent<Button> ().onClick.AddListener (() => {
            if (transform.Find("mask/stickerContent/sticker25/lock").GetComponent<LockCon>().canshowAd) {
                cChoose = "mask/stickerContent/sticker25/lock";
                cType = string.Empty;
                ADManager.instance.showRewardAd("free");
            }else{
                UIManager.instance.ShowADPage(GameObject.Find("Canvas").transform);
            }
        });  

	}

    /// <summary>
    ///  刷新解锁的按钮
    /// </summary>
    public  void SetUnlock(){
        // Guards against a reward that arrives while no lock tap is pending, including a second
        // reward event after an unlock already finished.
        if(cChoose != string.Empty){
            // Hiding the lock child uncovers the button beneath it; transform.Find must still
            // resolve cChoose, or the gameObject access throws.
            transform.Find (cChoose).gameObject.SetActive (false);
            // Example: a tap on mask/texContent/btn_8/lock leaves cType "tex" and num 8, so this
            // switch reaches setTexColor8 on the texContent component.
            switch (cType)
            {
                case "brush":
                    // An index that matches none of these branches falls through, leaving the
                    // overlay hidden with no colour setter called.
                    if(num == 5 ){
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor5();
                    }else if(num == 10 ){
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor10();
                    }else if(num == 15 ){
                        transform.Find("mask/brushContent").GetComponent<brushContent>().SetBrushColor15();
                    }
                    break;
                case "pencil":
                    if(num == 3 ){
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor3();
                    }else if(num == 8 ){
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor8();
                    }else if(num == 12 ){
                        transform.Find("mask/pencilContent").GetComponent<pencilContent>().setPencilColor12();
                    }
                    break;
                case "spray":
                    if(num == 2 ){
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor2();
                    }else if(num == 6 ){
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor6();
                    }else if(num == 11 ){
                        transform.Find("mask/sprayContent").GetComponent<sprayContent>().setSprayColor11();
                    }
                    break;
                case "tex":
                    if(num == 5 ){
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor5();
                    }else if(num == 8 ){
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor8();
                    }else if(num == 11 ){
                        transform.Find("mask/texContent").GetComponent<texContent>().setTexColor11();
                    }
                    break;
                // Stickers, with an empty cType, and any unknown group end up here and only lose
                // their lock overlay.
                default:
                    break;
            }
            // The unlock is done; a later reward has nothing pending.
            cChoose = string.Empty;
            cType = string.Empty;
            num = -1;
        }
    }
    void OnDestroy () {
        // Removing both handlers means a reward event fired after this component is destroyed no
        // longer calls SetUnlock, where the transform access would throw on the destroyed object.
        PluginManagerAD.Instance.OnAdVideoRewardEvent -= SetUnlock;
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent -= SetUnlock;
    }
}

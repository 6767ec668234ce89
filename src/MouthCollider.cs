/*
 * When food touches the mouth, this disables the food's collider so it is eaten once. It also
 * replays the mouth tween, fades the food out over 0.5 s, plays a sound and makes the sibling eye
 * laugh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MouthCollider : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "food") {
			other.GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<DOTweenAnimation> ().DORestart(false);
			other.GetComponent<Image> ().DOFade (0, 0.5f);
			AudioManager.instance.PlaySound ("eat_sound");
			transform.parent.transform.Find ("eye").GetComponent<EyeBlink> ().SetLaughTex ();
		}
	}
}

/*
 * When the DOTween animation on the egg child completes, activates the egg_up and egg_down
 * children; the listener is added once in Start.
 */
using UnityEngine;
using DG.Tweening;

public class UI_loading : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        transform.Find ("egg").GetComponent<DOTweenAnimation> ().onComplete.AddListener (() => {
            transform.Find ("egg_up").gameObject.SetActive (true);
            transform.Find ("egg_down").gameObject.SetActive (true);
        });
    }
}

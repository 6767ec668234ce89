/*
 * Wires the btn_quit child so that a click plays the button sound and loads the startscene scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UI_electricgame : MonoBehaviour {

	// Use this for initialization
	void Start () {

        transform.Find("btn_quit").GetComponent<Button>().onClick.AddListener(()=> {

            AudioManager.instance.PlayButtonSound();
            SceneManager.LoadScene("startscene");
        });
	}
}

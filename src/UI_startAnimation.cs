/*
 * Plays a splash fade and counts runs of this Awake in PlayerPrefs so tips show on the first
 * three. It then primes the settings panel's text and loads startscene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UI_startAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Awake()
    {
        int gameTime = PlayerPrefs.GetInt("GameTime");
        // GetInt yields 0 when the key is missing, so counts 0, 1 and 2 turn tips on; from 3 the
        // counter stops rising.
        if (gameTime < 3)
        {
            gameTime += 1;
            PlayerPrefs.SetInt("GameTime", gameTime);

            TipsManager.instance.SetisShowTips(true);
        }
        else
        {
            TipsManager.instance.SetisShowTips(false);
        }
    }

    private void Start()
    {
        GetComponent<Image>().DOFade(1, 1).OnComplete(() => {

            GameManager.instance.transform.Find("GameSetting").gameObject.SetActive(true);
            GameSettingCon.instance.RefreshText();
            GameSettingCon.instance.gameObject.SetActive(false);

            GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
            {
                SceneManager.LoadScene("startscene");
            });




        });
    }

}

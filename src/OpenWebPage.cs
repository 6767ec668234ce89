/*
 * Sends web pages, social pages, store rating, a restore-purchase alert and image sharing to
 * native functions linked into the iOS player, reached through a lazily created singleton. On
 * other platforms a web page opens through Application.OpenURL, the social and rating calls do
 * nothing, and sharing on Android goes to InternalAdapter.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using LitJson;

public class OpenWebPage {
    private static OpenWebPage _instance;
    public static OpenWebPage instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new OpenWebPage();
            }
            return _instance;
        }
    }

    public void OpenPage(string url)
    {
        // Only null is stopped; an empty string is still passed on.
        if (url == null) {
            return;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _showWebPage(url);
        }
        else
        {
            Application.OpenURL(url);
        }
    }
    /// <summary>
    /// 观看INS
    /// </summary>
    public void OpenINS()
    {
        // Each social and rating method checks the platform first, so calling it in the editor or
        // on Android has no effect.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewINS();
        }
    }
    /// <summary>
    /// 观看推特
    /// </summary>
    public void OpenTwitter()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewTwitter();
        }
    }
    /// <summary>
    /// 观看Youtube
    /// </summary>
    public void OpenYoutube()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewYoutube();
        }
    }
    /// <summary>
    /// 观看脸书
    /// </summary>
    public void OpenFacebook()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewFaceBook();
        }
    }
    /// <summary>
    /// 观看微博
    /// </summary>
    public void OpenWeibo()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewWeibo();
        }
    }
    /// <summary>
    /// 评价
    /// </summary>
    public void OpenEvaluationAppstore()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ViewEvaluationAppstore();
        }
    }
    /// <summary>
    /// 恢复购买
    /// </summary>
    public void ShowRestoreBox()
    {
        // The alert text comes from the current language table, so it follows the last setLanguage
        // call.
        JsonData currentjd = LanguageManager.instance.GetUILanguage();
        string result = currentjd["restoreMessage"].ToString();

        // Called with no platform check, unlike the methods above.
        PopAlert(result);
       

    }

    /// <summary>
    /// __Internal binds to functions linked into the app binary itself, as iOS builds require.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _showWebPage(string str);

    [DllImport("__Internal")]
    private static extern void _ViewINS();
    [DllImport("__Internal")]
    private static extern void _ViewTwitter();

    [DllImport("__Internal")]
    private static extern void _ViewYoutube();
    [DllImport("__Internal")]
    private static extern void _ViewFaceBook();

    [DllImport("__Internal")]
    private static extern void _ViewWeibo();

    [DllImport("__Internal")]
    private static extern void _ViewEvaluationAppstore();

    [DllImport("__Internal")]
    private static extern void PopAlert(string message);

    [DllImport("__Internal")]
    private static extern void _ViewAppstore();

    [DllImport("__Internal")]
    private static extern void _ShareImageToAll_Ext(string message, byte[] imageBytes, long length);

   
    public void OpenAppstore()
    {
        // No platform check is made here either.
        _ViewAppstore();
    }

    // On Android the text and image are not handed on.
    public void ShareToAll(string message, byte[] imgBytes)
    {

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The byte array reaches native code as a raw pointer, so its length is passed
            // alongside it.
            _ShareImageToAll_Ext(message, imgBytes, imgBytes.Length);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            InternalAdapter.getInstance().sendEmailAndFilePic(string.Empty, string.Empty, string.Empty);
        }


    }
}

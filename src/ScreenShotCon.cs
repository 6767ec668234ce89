using System.Runtime.InteropServices;
using UnityEngine;
/// <summary>
/// 截屏 管理器
/// </summary>
public class ScreenShotCon
{
    /// <summary>
    /// Native save hook linked through __Internal.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _SavePhoto(string path);

    private Texture2D shotTex;
    private static ScreenShotCon _instance;
    public static ScreenShotCon instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScreenShotCon();
            }
            return _instance;
        }
    }

    public void CaptureScreenShot(Rect rect)
    {
        CaptureByCamera(Camera.main, rect);
    }

    public Texture2D GetShotTex()
    {
        return shotTex;
    }
    /// <summary>
    /// 截图并返回 图片
    /// </summary>
    public Texture2D CaptureByCamera(Camera cam, Rect mRect)
    {
        // The camera renders at full screen size, so mRect must lie within Screen.width by
        // Screen.height.
        RenderTexture temp = new RenderTexture(Screen.width, Screen.height, 0);
        cam.targetTexture = temp;
        cam.Render();
        RenderTexture.active = temp;

        // Texture size comes from the rect, truncating fractions, e.g. 300.7 by 200.2 gives 300 by
        // 200.
        shotTex = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGBA32, false);
        // ReadPixels copies from RenderTexture.active, which is why the render target is made
        // active first.
        shotTex.ReadPixels(mRect, 0, 0);
        shotTex.Apply();

        // Restoring the camera target and the active texture before destroying it keeps later
        // rendering off the freed texture.
        cam.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(temp);
        return shotTex;
    }
    /// <summary>
    /// 截图并保存到相册
    /// </summary>
    public void ShotTexSaveToPhoto(Camera cam, Rect mRect, string filename)
    {
        RenderTexture temp = new RenderTexture(Screen.width, Screen.height, 0);
        cam.targetTexture = temp;
        cam.Render();
        RenderTexture.active = temp;

        shotTex = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGBA32, false);
        shotTex.ReadPixels(mRect, 0, 0);
        shotTex.Apply();

        cam.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(temp);

        byte[] bytes = shotTex.EncodeToPNG();
        
        // The save runs inside the permission callback, so it happens only after RequestPermission
        // answers, and only when permission is granted.
        PluginManager.Instance.OnPermissionAction = delegate (bool value)
        {
            if (value == true)
            {
                PluginManager.Instance.sharePlugin.SaveImage(filename,//fileName
               bytes,//pngBytes
               bytes.Length);
                Debug.Log("ImageSaveSucced");
            }
            else
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    Debug.Log("ImageSaveFailed");
                }
            }
        };
        // The callback must be set before this request, or the answer would reach the previous
        // handler.
        PluginManager.Instance.RequestPermission();
    }
    /// <summary>
    ///  去截图范围之外的透明区域
    /// </summary>
    Texture2D TexWithoutAlpha(Texture2D tex)
    {
        int xmin = -1;
        int ymin = -1;
        int xmax = -1;
        int ymax = -1;

        // Scans columns left to right: the first column with an opaque pixel is xmin, and the
        // lowest opaque pixel of any column is ymin.
        for (int x = 0; x < tex.width; x++)
        {
            for (int y = 0; y < tex.height; y++)
            {
                if (tex.GetPixel(x, y).a != 0) {
                    if (xmin == -1) xmin = x;
                    if (ymin == -1 || y < ymin) ymin = y;
                    break;
                }
                  
            }
        }
        // Scans back from the last column and row: the last column with an opaque pixel is xmax,
        // and the highest opaque pixel of any column is ymax.
        for (int x = tex.width - 1; x >= 0; x--)
        {
            for (int y = tex.height - 1; y >= 0; y--)
            {
                if (tex.GetPixel(x, y).a != 0)
                {
                    if (xmax == -1) xmax = x;
                    if (y > ymax) ymax = y;
                    break;
                }
                    
            }

        }

        // The bounds are inclusive; for a fully transparent texture they all stay at -1, giving a
        // 1 by 1 result that nothing is copied into.
        Texture2D result = new Texture2D(xmax - xmin + 1, ymax - ymin + 1);
        if (xmin != -1 && ymin != -1)
        {
            for (int x = xmin; x <= xmax; x++)
            {
                for (int y = ymin; y <= ymax; y++)
                {
                    result.SetPixel(x - xmin, y - ymin, tex.GetPixel(x, y));
                }
            }
        }
         
        result.Apply();

        return result;
    }
}

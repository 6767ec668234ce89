using UnityEngine;

/// <summary>
/// Sits on each lock over a colour or sticker; tells whether a rewarded video can unlock it now.
/// </summary>
public class LockCon : MonoBehaviour
{
    public bool canshowAd
    {
        get { return ADManager.instance.HasRewardAd("free"); }
    }
}

/*
 * Lazily created singleton that records the current sticker name and has a private check of
 * whether a stored timestamp is less than a whole day old.
 */
using System;
using UnityEngine;

/// <summary>
/// 管理 用户 解锁信息
/// 需要进行存储 
/// </summary>
public class LevelManager  {
	private static LevelManager _instance;
    private string currentsticker= string.Empty;
	public static LevelManager instance {
		get {
			if (_instance == null) {
				_instance = new LevelManager ();
			}
			return _instance;
		}
	}
    public void Setcurrentsticker(string name) 
    {
        currentsticker = name;
    }

    public void IsBuyFullVersion()
    {

    }
    private bool CalculateTime(string time)
    {
        // An empty timestamp yields false here, the reverse of the check in GameData.
        if (time == string.Empty) {
            return false;
        }
        DateTime dt = Convert.ToDateTime(time);
        TimeSpan ts = DateTime.Now - dt;
        if (ts.Days < 1)
        {
            return true;
        }
        return false;
    }
}

/*
 * Keeps, in one lazily created singleton, a switch for showing tips and seven per-game counters,
 * each allowing a game's tip on the first three requests only. The counters live in memory, so
 * they start again from zero when the app restarts.
 */
using UnityEngine;

public class TipsManager
{
    private static TipsManager _instance;
    private int colorgame;
    private int infogame;
    private int cardgame;
    private int traingame;
    private int puzzlegame;
    private int transportgame;
    private int electricgame;

    /// <summary>
    /// A separate switch; none of the per-game getters reads it, so callers must check it
    /// themselves.
    /// </summary>
    private bool isshowTips = true;

    private bool mainTip = true;
    public static TipsManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TipsManager();
            }
            return _instance;
        }
    }

    public bool GetisShowTips()
    {
        return isshowTips;
    }
    public void SetisShowTips(bool isshow)
    {
        isshowTips = isshow;
    }
    public bool Getcolorgame()
    {
        // Trace from 0: calls one to three return true and raise the count to 3; the fourth and
        // later calls return false and leave it at 3. Each getter below works the same way on its
        // own counter.
        if (colorgame < 3)
        {
            colorgame++;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool Getinfogame()
    {
        if (infogame < 3)
        {
            infogame++;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool Getcardgame()
    {
        if (cardgame < 3)
        {
            cardgame++;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool Gettraingame()
    {
        if (traingame < 3)
        {
            traingame++;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool Getpuzzlegame()
    {
        if (puzzlegame < 3)
        {
            puzzlegame++;
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool GetTransportgame()
    {
        if (transportgame < 3)
        {
            transportgame++;
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool Getelectricgame()
    {
        if (electricgame < 3)
        {
            electricgame++;
            return true;
        }
        else
        {
            return false;
        }
    }
}

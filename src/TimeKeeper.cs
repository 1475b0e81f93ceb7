using UnityEngine;

/// <summary>
/// Gives the frame's real time to counters that must not follow Time.timeScale, such as
/// CRealTimeCounter. Inst holds whichever instance ran Awake last.
/// </summary>
public class TimeKeeper : MonoBehaviour
{
    private static TimeKeeper _inst;

    public static TimeKeeper Inst
    {
        get
        {
            return _inst;
        }
    }

    /// <summary>
    /// This frame's time in seconds, not scaled by Time.timeScale.
    /// </summary>
    public float deltaTime
    {
        get
        {
            return Time.unscaledDeltaTime;
        }
    }

    void Awake()
    {
        _inst = this;
    }
}

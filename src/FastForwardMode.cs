/*
 * A mode that doubles Unity's time scale and restores 1.0 on deactivation.
 */
using UnityEngine;

public class FastForwardMode : CMode
{
    public FastForwardMode()
    {
        _modeType = CModeType.FAST;
    }
    public override void Activate()
    {
        base.Activate();
        Time.timeScale = 2.0f;
    }

    public override void Deactivate()
    {
        base.Deactivate();
        Time.timeScale = 1.0f;       
    }
}

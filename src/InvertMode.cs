/*
 * A mode that turns the active stage upside down on activation and rotates it back on
 * deactivation.
 */
using UnityEngine;

public class InvertMode : CMode
{
    public InvertMode()
    {
        _modeType = CModeType.FLIP;
    }

    public override void Activate()
    {
        base.Activate();

        CLevelManager.Inst.FlipCurrentLevel();
    }

    public override void Deactivate()
    {
        base.Deactivate();

        CLevelManager.Inst.ResetFlip();
    }
}

using UnityEngine;

/// <summary>
/// Players may jump once more in the air.
/// </summary>
public class CDoubleJumpMode : CMode
{
    public CDoubleJumpMode()
    {
        _modeType = CModeType.DOUBLEJUMP;
    }
    public override void Activate()
    {
        CLevelManager.Inst.SetDoubleJump(true);
    }

    public override void Deactivate()
    {
        CLevelManager.Inst.SetDoubleJump(false);
    }
}

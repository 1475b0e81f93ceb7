using UnityEngine;

/// <summary>
/// Players jump again as they land.
/// </summary>
public class CBounceMode : CMode
{
    public CBounceMode()
    {
        _modeType = CModeType.BOUNCE;
    }
    public override void Activate()
    {
        CLevelManager.Inst.SetBouncyPlayers(true);
    }

    public override void Deactivate()
    {
        CLevelManager.Inst.SetBouncyPlayers(false);
    }
}

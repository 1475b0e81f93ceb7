using UnityEngine;

/// <summary>
/// Left and right swap on every player's controls.
/// </summary>
public class CMirrorMode : CMode
{
    public CMirrorMode()
    {
        _modeType = CModeType.MIRROR;
    }
    public override void Activate()
    {
        CLevelManager.Inst.SetMirrorController(true);
    }

    public override void Deactivate()
    {
        CLevelManager.Inst.SetMirrorController(false);
    }
}

using UnityEngine;

/// <summary>
/// A hit knocks the player back twice as far.
/// </summary>
public class CMegaPunchMode : CMode
{
    public CMegaPunchMode()
    {
        _modeType = CModeType.MEGAPUNCH;
    }
    public override void Activate()
    {
        CLevelManager.Inst.SetMegaPunch(true);
    }

    public override void Deactivate()
    {
        CLevelManager.Inst.SetMegaPunch(false);
    }
}

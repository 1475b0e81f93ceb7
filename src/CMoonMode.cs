/*
 * A mode that turns on the shared low-gravity flag while active.
 */
using UnityEngine;

public class CMoonMode : CMode
{
    public CMoonMode()
    {
        _modeType = CModeType.MOON;
    }
    public override void Activate()
    {
        PhysicsManager.UseLowGravity = true;
    }

    public override void Deactivate()
    {
        PhysicsManager.UseLowGravity = false;
    }
}

using UnityEngine;

/// <summary>
/// A game mode that CModeManager rolls. Activate switches it on and Deactivate undoes it.
/// </summary>
public class CMode
{
    protected CModeType _modeType;

    public virtual void Activate()
    {
    }

    public virtual void Deactivate()
    {
    }
}

using UnityEngine;

/// <summary>
/// Holds one of each mode beside CLevelManager, which rolls a new one on every coin that does not
/// change the stage and stops it when the stage changes.
/// </summary>
public class CModeManager : MonoBehaviour
{
    private CMode[] _modes =
    {
        new CMoonMode(),
        new CBounceMode(),
        new CMirrorMode(),
        new InvertMode(),
        new FastForwardMode(),
        new CMegaPunchMode(),
        new CDoubleJumpMode()
    };
    private CMode _currentMode;

    /// <summary>
    /// Undoes the current mode and switches on a random one, which may be the same again.
    /// </summary>
    public void SetRandomMode()
    {
        StopMode();
        _currentMode = _modes[CMath.RandomIntBetween(0, _modes.Length - 1)];
        _currentMode.Activate();
    }

    public void StopMode()
    {
        if (_currentMode != null)
        {
            _currentMode.Deactivate();
            _currentMode = null;
        }
    }
}

using UnityEngine;

/// <summary>
/// Counts game time against an interval. Tick adds Time.deltaTime, so the count follows
/// Time.timeScale.
/// </summary>
public class CChrono
{
    private float _interval;
    private float _time;

    public CChrono(float aInterval)
    {
        _interval = aInterval;
    }

    public void Tick()
    {
        _time += Time.deltaTime;
    }

    /// <summary>
    /// True once the interval has passed; the count then starts again from zero.
    /// </summary>
    public bool Lap()
    {
        if (_time >= _interval)
        {
            _time = 0.0f;
            return true;
        }
        return false;
    }

    public void SetInterval(float aInterval)
    {
        _interval = aInterval;
    }

    public void Reset()
    {
        _time = 0.0f;
    }
}

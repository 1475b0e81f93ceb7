/*
 * Keeps an angle that advances by the step rate times Time.deltaTime on each Tick, passed through
 * CMath.ClampDeg, and exposes it as a cosine, a sine, an XY vector of those two, and a sign.
 */
using UnityEngine;

public class CAngleClock {
    //Variables
    private float _currentTime;
    private float _stepTime = 1;

    //Properties
    public float CurrentTime
    {
        get { return _currentTime; }
    }

    public float Cos
    {
        get { return CMath.Cos(_currentTime); }
    }

    public float Sin
    {
        get { return CMath.Sin(_currentTime); }
    }

    public Vector3 NormalizedVector
    {
        get { return new Vector3(Cos, Sin, 0); }
    }

    public float Sign
    {
        // Returns -1 below 180 and 1 from 180 up: 90 gives -1, 180 gives 1.
        get { return _currentTime < 180 ? -1 : 1; }
    }

    //Methods
    public CAngleClock(float aStepTime)
    {
        _stepTime = aStepTime;
    }

    public void SetStepTime(float aStepTime)
    {
        _stepTime = aStepTime;
    }

    public void Reset()
    {
        _currentTime = 0f;
    }

    public void Tick()
    {
        _currentTime = CMath.ClampDeg(_currentTime + _stepTime * Time.deltaTime);
    }
}

/*
 * Blends a position from a captured start point toward a target over _totalTime seconds.
 * Subclasses call SetInterpolate(true) to capture the current position, then call
 * InterpolateToTarget once per frame until it clears _lerpToTarget.
 */
using UnityEngine;

public class CCamTarget : MonoBehaviour 
{
    public float _totalTime = 1f;
	[Range(0f,1f)]
	public float _weight = 1f;
	
    protected Transform _transform;
	
    protected bool _lerpToTarget;
    protected Vector3 _lerpStartPos = Vector3.zero;
    private float _currentTime;
	
    [SerializeField]
    protected bool _yLocked = false;
    public bool YLocked { set { _yLocked = value; } }

    private void Start () 
	{
		_transform = transform;
	}

    public void SetWeight (float aWeight)
    {
        _weight = aWeight;
    }

    public void SetInterpolationTime (float time)
    {
        _totalTime = time;
    }

    protected void SetInterpolate (bool interpolate)
    {
        _lerpToTarget = interpolate;
        if (_lerpToTarget)
            _lerpStartPos = _transform.position;
    }

    protected Vector3 InterpolateToTarget (Vector3 pos)
    {
        _currentTime += Time.deltaTime;

        // Vector3.Lerp clamps t to 0..1, so with _totalTime 1 and 1.2 seconds elapsed the result
        // is exactly pos.
        var result = Vector3.Lerp(_lerpStartPos, pos, _currentTime / _totalTime);

        if (_currentTime >= _totalTime)
        {
            // The timer resets here so the next interpolation starts from zero.
            _currentTime = 0f;
            _lerpToTarget = false;
        }

        return result;
    }
}

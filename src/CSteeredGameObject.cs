/*
 * Adds steering to CGameObject. Seek and Flee, like the force setters, add into a shared steering
 * force. On each APIUpdate that force is limited to _maxForce, divided by mass, added to velocity
 * and cleared, before base.APIUpdate runs. Forces therefore act for one update only, and callers
 * must steer again before each APIUpdate.
 */
using UnityEngine;

public class CSteeredGameObject : CGameObject {
    
    public float _maxSpeed = 20f;
    public float _maxSteeringSpeed = 10f;
    public float _maxForce = 1f;

    /// <summary>
    /// Sum of forces requested since the last update; cleared once it is applied.
    /// </summary>
    private Vector3 _steeringForce = Vector3.zero;
    public float _mass = 1f;

    public override void APIInit()
    {
        base.APIInit();
    }
	
	// Update is called once per frame
	public override void APIUpdate () 
    {
        // Velocity is changed before base.APIUpdate runs.
        UpdateSteeringMovement();
        base.APIUpdate();
	}

    protected void UpdateSteeringMovement()
    {
        // Zero mass would divide by zero, so the step is skipped; the force is not cleared and
        // keeps accumulating until mass is non-zero.
        if (_mass == 0f) //mass must never equal zero!
        {
            Debug.LogWarning("Mass in Object " + this.gameObject.name + " is 0!");
            return;
        }

        _steeringForce = CMath.TruncateVector3(_steeringForce, _maxForce);
        // Heavier objects change speed more slowly: with mass 2 the limited force is halved before
        // it reaches velocity.
        _steeringForce /= _mass;
        SetVel(GetVel() + _steeringForce);
        _steeringForce = Vector3.zero;
    }

    public override void APIDestroy()
    {
        base.APIDestroy();
    }

    protected void ZeroSteeringForce()
    {
        _steeringForce = Vector3.zero;
    }

    protected void SetSteeringForceX(float aValue)
    {
        _steeringForce = new Vector3(aValue,
                                        _steeringForce.y,
                                        _steeringForce.z);
    }

    protected void SetSteeringForceY(float aValue)
    {
        _steeringForce = new Vector3( _steeringForce.x,
                                        aValue,
                                        _steeringForce.z);
    }

    protected Vector3 GetSteeringForce()
    {
        return _steeringForce;
    }


    //Steering -------------------------------------------------------------------------------------------
    public void Seek(Vector3 target)
    {
        // Desired velocity points at the target at _maxSteeringSpeed, and the force is that minus
        // velocity: target 5 units right, speed 10, velocity (2,0,0) gives (8,0,0). A target at
        // the object's own position normalizes to zero.
        Vector3 desiredVelocity = new Vector3(target.x, target.y, target.z);
        desiredVelocity -= GetPos();
        desiredVelocity.Normalize();
        desiredVelocity *= _maxSteeringSpeed;
        desiredVelocity -= GetVel();
        _steeringForce += desiredVelocity;
    }

    public void Flee(Vector3 target)
    {
        // Same target gives desired (12,0,0), so the force is (-12,0,0).
        Vector3 desiredVelocity = new Vector3(target.x, target.y, target.z);
        desiredVelocity -= GetPos();
        desiredVelocity.Normalize();
        desiredVelocity *= _maxSteeringSpeed;
        desiredVelocity += GetVel();
        // Seek's direction, subtracted together with the current velocity: the force pushes away
        // from the target and, as in Seek, works against the current velocity.
        _steeringForce -= desiredVelocity;
    }
}

/*
 * Holds per-frame motion state for a GameObject. Start caches the transform, zeroes acceleration,
 * velocity and move vector, and copies the inspector speed limit and friction into the live
 * fields. Each Update adds acceleration to velocity, limits it with CMath.TruncateVector3, damps x
 * and z by friction, rounds it through CMath.Round2Vector3, and copies the result into the move
 * vector. Nothing here moves the transform with that vector. The position and rotation accessors
 * work on the transform cached in Start, so they need Start to have run first.
 */
using UnityEngine;

public class CGameObject3 : MonoBehaviour {

    /// <summary>
    /// Added whole to the velocity on every Update, with no Time.deltaTime scaling, so its effect
    /// per second follows the frame rate.
    /// </summary>
    private Vector3 mAccel;
    private Vector3 mVel;
    /// <summary>
    /// Rebuilt from velocity at the end of each Update, so a value set through its setters lasts
    /// only until the next Update.
    /// </summary>
    private Vector3 mMoveVector;

    /// <summary>
    /// Null until Start runs; every position and rotation accessor dereferences it.
    /// </summary>
    private Transform mTransform;

    /// <summary>
    /// Multiplier on x and z velocity each Update: 0.9 keeps 90% per frame, 1 keeps all, and y is
    /// never damped.
    /// </summary>
    private float mFriction;
    private float mMaxSpeed;

    /// <summary>
    /// Read only by Start; changing these later has no effect unless SetMaxSpeed or SetFriction is
    /// called.
    /// </summary>
    public float initMaxSpeed = 1.0f;
    public float initFriction = 1.0f;

    // Use this for initialization
    public virtual void Start ()
	{
        mAccel = Vector3.zero;
        mVel = Vector3.zero;
        mMoveVector = Vector3.zero;
        mTransform = transform;
        // Runs after the zeroing above, so a subclass overriding Start must call base.Start to get
        // these limits and the cached transform.
        SetMaxSpeed(initMaxSpeed);
        SetFriction(initFriction);
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {
        // Steps run in a fixed order: add acceleration, limit, damp, round, then copy to the move
        // vector.
        mVel += mAccel;
        // The limit applies before friction, so friction acts on the limited velocity.
        mVel = CMath.TruncateVector3(mVel, mMaxSpeed);

        // For example, velocity (0.4, 1, 0.4) with friction 0.5 becomes (0.2, 1, 0.2): y passes
        // through unchanged.
        mVel = new Vector3(mVel.x * mFriction, mVel.y, mVel.z * mFriction);
        // Rounding comes last, after damping, and its result is what the move vector receives.
        mVel = CMath.Round2Vector3(mVel, 2);

        // The move vector is only a copy here; moving the object with it is left to the caller.
        mMoveVector = mVel;   
    }

    //Speed Control *********************************************************

    public void SetMaxSpeed(float aSpeed)
    {
        mMaxSpeed = aSpeed;
    }

    public float GetMaxSpeed()
    {
        return mMaxSpeed;
    }

    public void SetFriction(float aFriction)
    {
        mFriction = aFriction;
    }

    public float GetFriction()
    {
        return mFriction;
    }

    //Acceleration *********************************************************
    public Vector3 GetAccel()
    {
        return mAccel;
    }

    public float GetAccelX()
    {
        return mAccel.x;
    }

    public float GetAccelY()
    {
        return mAccel.y;
    }

    public float GetAccelZ()
    {
        return mAccel.z;
    }

    /// <summary>
    /// Acceleration persists between frames; it keeps adding to velocity each Update until set back
    /// to zero.
    /// </summary>
    public void SetAccel(Vector3 aAccel)
    {
        mAccel = aAccel;
    }

    public void SetAccel(float aX, float aY, float aZ)
    {
        mAccel = new Vector3(aX, aY, aZ);
    }

    /// <summary>
    /// Vector3 is a struct, so each single-axis setter builds a new vector that keeps the other two
    /// components.
    /// </summary>
    public void SetAccelX(float aAccelX)
    {
        mAccel = new Vector3(aAccelX,
                                mAccel.y,
                                mAccel.z);
    }

    public void SetAccelY(float aAccelY)
    {
        mAccel = new Vector3(mAccel.x,
                                aAccelY,
                                mAccel.z);
    }

    public void SetAccelZ(float aAccelZ)
    {
        mAccel = new Vector3(mAccel.x,
                                mAccel.y,
                                aAccelZ);
    }


    //Velocity *************************************************************
    public Vector3 GetVel()
    {
        return mVel;
    }

    public float GetVelX()
    {
        return mVel.x;
    }

    public float GetVelY()
    {
        return mVel.y;
    }

    public float GetVelZ()
    {
        return mVel.z;
    }

    /// <summary>
    /// A velocity set here still goes through the add, limit, damp and round steps of the next
    /// Update before reaching the move vector.
    /// </summary>
    public void SetVel(Vector3 aVel)
    {
        mVel = aVel;
    }

    public void SetVel(float aX, float aY, float aZ)
    {
        mVel = new Vector3(aX, aY, aZ);
    }

    public void SetVelX(float aVelX)
    {
        mVel = new Vector3(aVelX,
                                mVel.y,
                                mVel.z);
    }

    public void SetVelY(float aVelY)
    {
        mVel = new Vector3(mVel.x,
                                aVelY,
                                mVel.z);
    }

    public void SetVelZ(float aVelZ)
    {
        mVel = new Vector3(mVel.x,
                                mVel.y,
                                aVelZ);
    }

    //Move Vector
    public Vector3 GetMoveVector()
    {
        return mMoveVector;
    }

    public float GetMoveVectorX()
    {
        return mMoveVector.x;
    }

    public float GetMoveVectorY()
    {
        return mMoveVector.y;
    }

    public float GetMoveVectorZ()
    {
        return mMoveVector.z;
    }

    /// <summary>
    /// The next Update replaces this with the processed velocity.
    /// </summary>
    public void SetMoveVector(Vector3 aMoveVec)
    {
        mMoveVector = aMoveVec;
    }

    public void SetMoveVector(float aX, float aY, float aZ)
    {
        mMoveVector = new Vector3(aX, aY, aZ);
    }

    public void SetMoveVectorX(float aX)
    {
        mMoveVector = new Vector3(aX,
                                    mMoveVector.y,
                                    mMoveVector.z);
    }

    public void SetMoveVectorY(float aY)
    {
        mMoveVector = new Vector3(mMoveVector.x,
                                    aY,
                                    mMoveVector.z);
    }

    public void SetMoveVectorZ(float aZ)
    {
        mMoveVector = new Vector3(mMoveVector.x,
                                    mMoveVector.y,
                                    aZ);
    }

    //Position ***************************************************************
    public Vector3 GetPos()
    {
        // World-space position, read from the transform cached in Start.
        return mTransform.position;
    }

    public float GetX()
    {
        return mTransform.position.x;
    }

    public float GetY()
    {
        return mTransform.position.y;
    }

    public float GetZ()
    {
        return mTransform.position.z;
    }

    public void SetPos(Vector3 aPos)
    {
        mTransform.position = aPos;
    }

    public void SetPos(float aX, float aY, float aZ)
    {
        mTransform.position = new Vector3(aX, aY, aZ);
    }

    public void SetPosX(float aX)
    {
        // Transform.position returns a copy, so one axis is changed by assigning a whole new
        // vector.
        mTransform.position = new Vector3(aX,
                                            mTransform.position.y,
                                            mTransform.position.z);
    }

    public void SetPosY(float aY)
    {
        mTransform.position = new Vector3(mTransform.position.x,
                                            aY,
                                            mTransform.position.z);
    }

    public void SetPosZ(float aZ)
    {
        mTransform.position = new Vector3(mTransform.position.x,
                                            mTransform.position.y,
                                            aZ);
    }

    //Rotation *********************************************************************
    public float GetRotationX()
    {
        // Euler angles read back from the rotation are in degrees from 0 to 360, and may differ
        // from the values set for the same orientation.
        return mTransform.rotation.eulerAngles.x;
    }
    public float GetRotationY()
    {
        return mTransform.rotation.eulerAngles.y;
    }
    public float GetRotationZ()
    {
        return mTransform.rotation.eulerAngles.z;
    }

    public void SetRotationX(float aAngle)
    {
        // Each single-axis setter reads the other two Euler angles back and rewrites all three.
        mTransform.eulerAngles = new Vector3(aAngle,
                                            mTransform.eulerAngles.y, 
                                            mTransform.eulerAngles.z);
    }

    public void SetRotationY(float aAngle)
    {
        mTransform.eulerAngles = new Vector3(mTransform.eulerAngles.x,
                                            aAngle,
                                            mTransform.eulerAngles.z);
    }

    public void SetRotationZ(float aAngle)
    {
        mTransform.eulerAngles = new Vector3(mTransform.eulerAngles.x,
                                            mTransform.eulerAngles.y,
                                            aAngle);
    }
        
}

/*
 * A MonoBehaviour base that keeps its own acceleration and velocity and moves its transform by
 * them. Awake zeroes both vectors and caches the transform, and every accessor for position,
 * rotation and scale uses that cached reference, so Awake must run first. APIInit, APIUpdate and
 * APIDestroy are virtual hooks that Unity does not call by those names, so outside code must drive
 * them. Each APIUpdate adds acceleration to velocity, damps x and z by the friction factor, and
 * then translates by the result.
 */
using UnityEngine;

public class CGameObject : MonoBehaviour 
{
    #region PhysicsVars
    private Vector3 _accel;
    private Vector3 _vel;
    /// <summary>
    /// Multiplier applied to velocity x and z once per update call, not scaled by deltaTime; 1
    /// means no damping. For example, 0.9 turns a vel.x of 10 into 9 after one call, while y is
    /// never damped.
    /// </summary>
    [SerializeField]
	private float _friction = 1.0f;
    #endregion
    /// <summary>
    /// Set in Awake and null before it.
    /// </summary>
    protected Transform mTransform;

	/// <summary>
	/// Overrides must call base.Awake, or mTransform stays null and every position, rotation and
	/// scale accessor throws.
	/// </summary>
	public virtual void Awake()
	{

		// Get Contained Objects
		_accel = Vector3.zero;
		_vel = Vector3.zero;
        mTransform = transform;
	}

    public virtual void Start() 
    {

	}

    public virtual void APIInit() 
    {

	}
	
	public virtual void APIUpdate() 
    {
	    // Acceleration is added before friction, so a constant acceleration is also damped in the
	    // same step.
	    _vel += _accel * Time.deltaTime;
        if (_friction != 1.0f)
        {
            _vel = new Vector3(_vel.x * _friction, _vel.y, _vel.z * _friction); //Temp
        }
        // Translate with one argument moves in the object's local space, so a 180 degree turn from
        // SetRotationScaleX or SetRotationScaleY reverses the world direction of the velocity.
        mTransform.Translate(_vel * Time.deltaTime);
    }

    /// <summary>
    /// Same integration as APIUpdate without the Translate, for subclasses that place the transform
    /// themselves.
    /// </summary>
    protected void APIUpdateSpeed()
    {
        _vel += _accel * Time.deltaTime;
        if (_friction != 1.0f)
        {
            _vel = new Vector3(_vel.x * _friction, _vel.y, _vel.z * _friction); //Temp
        }
    }
	
    public virtual void APIDestroy() 
    {

	}

    public void SetFriction(float aFriction)
    {
        _friction = aFriction;
    }

    public float GetFriction()
    {
        return _friction;
    }

    public Vector3 GetAccel()
    {
        return _accel;
    }

    public float GetAccelX()
    {
        return _accel.x;
    }

    public float GetAccelY()
    {
        return _accel.y;
    }

    public float GetAccelZ()
    {
        return _accel.z;
    }

    public void SetAccel(Vector3 aAccel)
    {
    	_accel = aAccel;
    }

    public void SetAccel(float aX, float aY, float aZ)
    {
    	_accel = new Vector3(aX, aY, aZ);
    }

    public void SetAccelX(float aAccelX)
    {
        _accel = new Vector3(aAccelX, _accel.y, _accel.z);
    }

    public void SetAccelY(float aAccelY) 
    {
        _accel = new Vector3(_accel.x, aAccelY, _accel.z);
    }

    public void SetAccelZ(float aAccelZ)
    {
        _accel = new Vector3(_accel.x, _accel.y, aAccelZ);
    }

    public Vector3 GetVel()
    {
        return _vel;
    }

    public float GetVelX()
    {
        return _vel.x;
    }

    public float GetVelY()
    {
        return _vel.y;
    }

    public float GetVelZ()
    {
        return _vel.z;
    }

    public void SetVel(Vector3 aVel)
    {
    	_vel = aVel;
    }

    public void SetVel(float aX, float aY, float aZ)
    {
    	_vel = new Vector3(aX, aY, aZ);
    }

    public void SetVelX(float aVelX)
    {
        _vel = new Vector3(aVelX, _vel.y, _vel.z);
    }

    public void SetVelY(float aVelY) 
    {
        _vel = new Vector3(_vel.x, aVelY, _vel.z);
    }

    public void SetVelZ(float aVelZ)
    {
        _vel = new Vector3(_vel.x, _vel.y, aVelZ);
    }

    public Vector3 GetPos()
    {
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
        mTransform.position = new Vector3(aX, mTransform.position.y, mTransform.position.z);
    }

    public void SetPosY(float aY)
    {
        mTransform.position = new Vector3(mTransform.position.x, aY, mTransform.position.z);
    }

    public void SetPosZ(float aZ)
    {
        mTransform.position = new Vector3(mTransform.position.x, mTransform.position.y, aZ);
    }

    public float GetRotationX()
    {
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
        // The other two angles are read back from the current rotation, which Unity reports in the
        // 0 to 360 range, so they can differ in sign from the values that were set.
        Vector3 vec = new Vector3(aAngle, mTransform.eulerAngles.y, mTransform.eulerAngles.z);
        mTransform.eulerAngles = vec;
    }

    public void SetRotationY(float aAngle)
    {
        Vector3 vec = new Vector3(mTransform.eulerAngles.x, aAngle, mTransform.eulerAngles.z);
        mTransform.eulerAngles = vec;
    }

    public void SetRotationZ(float aAngle)
    {
        Vector3 vec = new Vector3(mTransform.eulerAngles.x, mTransform.eulerAngles.y, aAngle);
        mTransform.eulerAngles = vec;
    }

    public float GetScaleX()
    {
        return mTransform.localScale.x;
    }

    public float GetScaleY()
    {
        return mTransform.localScale.y;
    }

    public float GetScaleZ()
    {
        return mTransform.localScale.z;
    }

    public void SetScaleX(float aScale)
    {
        // A zero scale is ignored and the call does nothing; negative values are still applied.
        if (aScale != 0)
        {
            Vector3 vec = mTransform.localScale;
            mTransform.localScale = new Vector3(aScale, vec.y, vec.z);
        }
    }

    public void SetScaleY(float aScale)
    {
        if (aScale != 0)
        {
            Vector3 vec = mTransform.localScale;
            mTransform.localScale = new Vector3(vec.x, aScale, vec.z);
        }
    }

    public void SetScaleZ(float aScale)
    {
        if (aScale != 0)
        {
            Vector3 vec = mTransform.localScale;
            mTransform.localScale = new Vector3(vec.x, vec.y, aScale);
        }
    }

    public void ResetScale()
    {
        mTransform.localScale = new Vector3(1, 1, 1);
    }


    public void SetRotationScaleX(float aDir)
    {
        // Only exactly 1 or -1 has an effect: 1 gives 0 degrees and -1 gives 180 degrees, and any
        // other value leaves the rotation unchanged.
        if (aDir == 1)
        {
            SetRotationX(0);
        }
        else if (aDir == -1)
        {
            SetRotationX(180);
        }
    }

    public void SetRotationScaleY(float aDir)
    {
        if (aDir == 1)
        {
            SetRotationY(0);
        }
        else if (aDir == -1)
        {
            SetRotationY(180);
        }
    }

    public int GetRotationScale()
    {
        // Exact float compare, so any y angle other than 0, such as 180 or 90, returns -1.
        if (mTransform.rotation.eulerAngles.y == 0)
            return 1;
        else
            return -1;
    }

    /// <summary>
    /// Depth-first search that checks current before its children and returns the first GameObject
    /// whose name matches, or null if none matches.
    /// </summary>
    public GameObject FindChild(string name, Transform current)
    {

        if (current.name == name)
        {
            return current.gameObject;
        }
        // Children are searched in index order, so a match in an earlier child's subtree wins over
        // one in a later sibling.
        for (int i = 0; i < current.childCount; i++)
        {
            GameObject found = FindChild(name, current.GetChild(i));
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

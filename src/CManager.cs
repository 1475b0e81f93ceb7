using UnityEngine;

/// <summary>
/// Base manager with virtual hooks. The instance Destroy hides nothing static, so Destroy(obj)
/// calls still resolve to Object.Destroy.
/// </summary>
public class CManager : MonoBehaviour {

	// Use this for initialization
	public virtual void Awake ()
    {
	}
	
    public virtual void Start()
    {
    }

	public virtual void APIInit ()
    {
	}

	// Update is called once per frame
	public virtual void APIUpdate ()
    {
	}

	public virtual void Clear ()
    {
	}
	
	public virtual void Destroy ()
    {
	}
}

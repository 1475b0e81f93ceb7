/*
 * Wraps a BoxCollider2D on the same GameObject as a cached axis-aligned rectangle that collision
 * handlers read through edge and size properties. Awake snapshots the collider bounds once, and
 * they only change when UpdateBox is called again, so a moved object must be updated before its
 * edges are compared. Because of ExecuteInEditMode, Update also runs in the editor, where it keeps
 * the debug renderer shown or hidden to match _showDebugBox and _isActive.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CCollisionBox : MonoBehaviour 
{
    #region Variables
    /// <summary>
    /// When false, the renderer is hidden every frame no matter what _isActive says.
    /// </summary>
    public bool _showDebugBox;
    /// <summary>
    /// Inactive boxes are skipped by the handler checks and are hidden when debug display is on.
    /// </summary>
    public bool _isActive;
    public CollisionBoxType _boxType;
    private BoxCollider2D _collider;
    private Rect _box;

    private CollisionHitType _hitType;
    #endregion

    #region MonoBehavior Functions
	// Use this for initialization
	private void Awake() 
    {
        Debug_VisualizeBox();
        _collider = gameObject.GetComponent<BoxCollider2D>();
        UpdateBox();
	}
	
	// Update is called once per frame
	private void Update() 
    {
        Debug_VisualizeBox();
	}
    #endregion
    #region Getter/Setter Functions

    public void SetHitType(CollisionHitType aType)
    {
        _hitType = aType;
    }

    /// <summary>
    /// Copies the collider's world bounds, so y grows upward. For example, bounds min (1, 2) and
    /// size (3, 4) give Left 1, Right 4, Bottom 2 and Top 6.
    /// </summary>
    public void UpdateBox()
    {
        _box = new Rect(_collider.bounds.min.x, _collider.bounds.min.y, _collider.bounds.size.x, _collider.bounds.size.y);
    }
    public CollisionHitType HitType
    {
        get{return _hitType;}
    }
    public float Top
    {
        get { return _box.yMax; }
    }
    public float Bottom
    {
        get { return (_box.yMin); }
    }

    public float Left
    {
        get { return _box.xMin; }
    }

    public float Right
    {
        get { return _box.xMax; }
    }
    public Rect Box
    {
        get{return _box;}
    }
    public float Width
    {
        get { return _box.width; }
    }
    public float Height
    {
        get { return _box.height; }
    }
    #endregion
    #region Helper Functions
    #region Debug
    private void Debug_AssignColor()
    {
        if(_boxType == CollisionBoxType.HITBOX)
        {
            renderer.material.color = new Color(1f, 0f, 0f, 0.4f);
        }
        else
        {
            renderer.material.color = new Color(0f, 1f, 0f, 0.4f);
        }
    }
    /// <summary>
    /// Only toggles renderer.enabled when it differs from _isActive, so a renderer that already
    /// matches is left untouched.
    /// </summary>
    private void Debug_VisualizeBox()
    {
        if (!_showDebugBox)
        {
            renderer.enabled = false;
            return;
        }
        if (!_isActive && renderer.enabled)
        {
            renderer.enabled = false;
        }
        else if (_isActive && !renderer.enabled)
        {
            renderer.enabled = true;
        }
    }
    private void Debug_PrintBoxValues()
    {
        Debug.Log("Left: " + _box.xMin);
        Debug.Log("Right: " + _box.xMax);
        Debug.Log("Top: " + _box.yMax);
        Debug.Log("Bottom: " + _box.yMin);
        Debug.Log("Width: " + _box.width);
        Debug.Log("Height: " + _box.height);
    }
    #endregion
    #endregion
}

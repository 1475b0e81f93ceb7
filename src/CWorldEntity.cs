using UnityEngine;

/// <summary>
/// An entity of the world: a CGameObject with a state machine, a hit reaction, terrain collision
/// and collision boxes. Its manager drives it through APIInit and APIUpdate.
/// </summary>
public class CWorldEntity : CGameObject
{
    /// <summary>
    /// Kept apart from the states of the subclasses; CPlayer uses 0 to 12.
    /// </summary>
    public const int STATE_HIT = 13;

    protected int _state;
    protected int _prevState;
    protected bool _hasStateChanged;

    public float _knockBackForce = 8.0f;
    public float _hitStunTime = 0.5f;
    protected CChrono _hitStunChrono;
    /// <summary>
    /// Whether the sprite may turn to face the move.
    /// </summary>
    protected bool flipOnXAxis;

    protected Animator _anim;
    protected CGameObject _Sprite;
    protected CCollisionHandler _collisionHandler;
    protected RaycastCollisionDetection2D characterController;

    private float _dirX = 1.0f;
    private bool _isDead;
    private int _ID;

    public override void Awake()
    {
        base.Awake();

        // Get Contained Objects
        _anim = GetComponentInChildren<Animator>();
        // Entities without a "Sprite" child, such as coins, have no sprite to turn.
        GameObject sprite = FindChild("Sprite", mTransform);
        if (sprite != null)
            _Sprite = sprite.GetComponent<CGameObject>();
        _collisionHandler = GetComponent<CCollisionHandler>();
        characterController = new RaycastCollisionDetection2D();
        characterController.Init(gameObject, LayerMask.NameToLayer("TerrainCollision"));
        _hitStunChrono = new CChrono(_hitStunTime);
    }

    /// <summary>
    /// Moves by the velocity as far as the terrain lets it, then refreshes the collision boxes so
    /// that this frame's overlap tests see the new position.
    /// </summary>
    public override void APIUpdate()
    {
        _hasStateChanged = false;
        APIUpdateSpeed();
        // The facing follows the x velocity; at rest it keeps the last one.
        if (GetVelX() != 0.0f)
            _dirX = CMath.Sign(GetVelX());
        SetPos(GetPos() + characterController.Move(GetVel() * Time.deltaTime));
        _collisionHandler.UpdateBoxes();
    }

    public virtual void SetState(int aState)
    {
        _prevState = _state;
        _state = aState;
        _hasStateChanged = true;
        OnPrevStateExit();
    }

    protected virtual void OnPrevStateExit()
    {
    }

    /// <summary>
    /// True once SetState has run during this APIUpdate.
    /// </summary>
    public bool HasStateChanged()
    {
        return _hasStateChanged;
    }

    protected virtual void ProcessCollisions()
    {
    }

    /// <summary>
    /// 1 faces right and -1 left. Knockback pushes this way.
    /// </summary>
    public void SetDirX(float aDir)
    {
        _dirX = aDir;
    }

    public float GetDirX()
    {
        return _dirX;
    }

    public CCollisionHandler GetCollisionHandler()
    {
        return _collisionHandler;
    }

    public bool IsDead()
    {
        return _isDead;
    }

    public void SetDead(bool aDead)
    {
        _isDead = aDead;
    }

    public void RegisterID(int aID)
    {
        _ID = aID;
    }
}

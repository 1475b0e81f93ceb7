// This class is a wrapper class that contains a collection of collision boxes transform.
// It contains a set of functions to return an array of collision boxes of the respective type
// and potentially handle any collision requests.

using UnityEngine;
using System.Collections.Generic;

public class CCollisionHandler : MonoBehaviour 
{
    #region Variables
    public HandlerType _handlerType;
    public List<CCollisionBox> _collisionBoxes;
    private List<CCollisionBox> _hitBoxes;
    private List<CCollisionBox> _hurtBoxes;
    private List<CCollisionBox> _BlockBoxes;

    /// <summary>
    /// When true, CheckCollision returns a cleared result without running any checks.
    /// </summary>
    private bool _ignoreCollisions;

    /// <summary>
    /// A single instance is reused, so GetHitInfo and CheckCollision return the same object, and a
    /// caller holding it sees it change on the next check.
    /// </summary>
    private CollisionHitInfo _hitInfo;

    #endregion
    #region Getter Setter Functions
    public bool IsIgnoringCollisions
    {
        get { return _ignoreCollisions; }
    }
    #endregion

    #region Default unity functions
    public void Awake()
    {
        // Boxes are collected automatically only when the inspector list is null or empty; a
        // filled list is used exactly as given.
        if(_collisionBoxes == null || _collisionBoxes.Count == 0)
        {
            if (_collisionBoxes == null)
            {
                _collisionBoxes = new List<CCollisionBox>();
            }
            // GetComponentsInChildren also returns a CCollisionBox on this GameObject itself, not
            // only on its children.
            CCollisionBox[] boxes = GetComponentsInChildren<CCollisionBox>();
            if (boxes.Length != 0)
            {
                for (int i = 0; i < boxes.Length; ++i)
                {
                    _collisionBoxes.Add(boxes[i]);
                }
            }
            else
            {
                Debug.LogWarning("No CollisionBoxes objects were found in object "
                                    + gameObject.name + ". \n"
                                    + "CollisionBoxes references can be set directly in the inspector "
                                    + "or have them referenced automatically at runtime.");
            }
            boxes = null;
        }
        // The three typed lists are rebuilt from _collisionBoxes here, so boxes added to
        // _collisionBoxes after Awake are never sorted into them.
        _hitBoxes = new List<CCollisionBox>();
        _hurtBoxes = new List<CCollisionBox>();
        _BlockBoxes = new List<CCollisionBox>();
        for(int i=0; i<_collisionBoxes.Count; ++i)
        {
            CCollisionBox box = _collisionBoxes[i];
            if(box._boxType == CollisionBoxType.HITBOX)
            {
                _hitBoxes.Add(box);
            }
            else if(box._boxType == CollisionBoxType.HURTBOX)
            {
                _hurtBoxes.Add(box);
            }
            else
            {
                // Every type other than HITBOX and HURTBOX lands in the block list.
                _BlockBoxes.Add(box);
            }
        }
        _hitInfo = new CollisionHitInfo();
    }
    #endregion
    #region Functions
    public CollisionHitInfo GetHitInfo()
    {
        return _hitInfo;
    }
    public List<CCollisionBox> GetHitBoxes()
    {
        return _hitBoxes;
    }
    public List<CCollisionBox> GetHurtBoxes()
    {
        return _hurtBoxes;
    }
    public List<CCollisionBox> GetBlockBoxes()
    {
        return _BlockBoxes;
    }
    public void SetIgnoreCollisions(bool ignore)
    {
        _ignoreCollisions = ignore;
    }
    /// <summary>
    /// Only hit boxes take the type, because an opponent reads HitType from the hit box that
    /// overlapped its hurt box.
    /// </summary>
    public void SetCollisionHitType(CollisionHitType type)
    {
        for(int i = 0; i < _hitBoxes.Count; ++i)
        {
            _hitBoxes[i].SetHitType(type);
        }
    }
    /// <summary>
    /// The checks read each box's cached rectangle, so this must run after movement and before
    /// CheckCollision, or overlaps are tested at old positions.
    /// </summary>
    public void UpdateBoxes()
    {
        for (int i = 0; i < _collisionBoxes.Count; ++i)
        {
            CCollisionBox box = _collisionBoxes[i];
            box.UpdateBox();
        }
    }
    /// <summary>
    /// Clears the shared result, then runs the checks chosen by _handlerType. For example,
    /// ENEMY_ALL runs four checks, while HAZARD runs none and always returns no hit.
    /// </summary>
    public CollisionHitInfo CheckCollision()
    {
        _hitInfo.Clear();
        if (_ignoreCollisions) return _hitInfo;

        if (_handlerType == HandlerType.PLAYER)
        {
            CheckPlayers();
            CheckHazards();
        }
        else if (_handlerType == HandlerType.ENEMY_STANDARD)
        {
            CheckBullets_Player();
            CheckHazards();
        }
        else if (_handlerType == HandlerType.ENEMY_ALL)
        {
            CheckBullets_Enemy();
            CheckBullets_Player();
            CheckEnemies();
            CheckHazards();
        }
        else if (_handlerType == HandlerType.BULLET_PLAYER)
        {
            CheckHazards();
        }
        else if(_handlerType == HandlerType.BULLET_ENEMY)
        {
            CheckHazards();
        }
        else if(_handlerType == HandlerType.BREAKABLEOBJECT_PLAYER)
        {
            CheckBullets_Player();
        }
        else if(_handlerType == HandlerType.BREAKABLEOBJECT_ENEMY)
        {
            CheckBullets_Enemy();
            CheckEnemies();
        }
        else if(_handlerType == HandlerType.BREAKABLEOBJECT_ALL)
        {
            CheckBullets_Enemy();
            CheckBullets_Player();
            CheckEnemies();
        }
        else if(_handlerType == HandlerType.HAZARD)
        {
        }
        return _hitInfo;
    }
    #endregion

    #region Checks
    private void CheckBullets_Enemy()
    {

    }
    private void CheckBullets_Player()
    {
        
    }
    /// <summary>
    /// Expects a CPlayer on this GameObject. It compares assigned player indices to skip the
    /// player's own hit boxes.
    /// </summary>
    private void CheckPlayers()
    {
        CPlayer mPlayer = gameObject.GetComponent<CPlayer>();
        List<CPlayer> players = CLevelManager.Inst.GetPlayers();
        for(int i = 0; i < players.Count; ++i)
        {
            CPlayer p = players[i];
            if (mPlayer.GetAssignedPlayerIndex() == p.GetAssignedPlayerIndex()) continue;

            List<CCollisionBox> collisionBoxes = p.GetCollisionHandler().GetHitBoxes();
            for(int j = 0; j < collisionBoxes.Count; ++j)
            {
                CCollisionBox box = collisionBoxes[j];
                for(int k=0; k<_hurtBoxes.Count; ++k)
                {
                    CCollisionBox hurtBox = _hurtBoxes[k];
                    // A pair counts only if both the attacker's hit box and this object's hurt box
                    // are active.
                    if (!(box._isActive && hurtBox._isActive)) continue;
                    // Both rectangles are passed as left, bottom, width and height, taken from the
                    // cached boxes.
                    if (CMath.RectRectCollision(hurtBox.Left, hurtBox.Bottom, hurtBox.Width, hurtBox.Height, box.Left, box.Bottom, box.Width, box.Height))
                    {
                        // There is no early exit, so when several pairs overlap, the last one in
                        // loop order decides the hit type and direction. The direction is the
                        // attacker's GetDirX, not a value computed from positions.
                        _hitInfo.SetValues(true, box.HitType, p.GetDirX());
                    }
                }  
            }
        }
    }
    private void CheckEnemies()
    {
        List<CWorldEntity> enemies = CEnemyManager.Inst.GetObjectList();
        for(int j = 0; j < enemies.Count; ++j)
        {
            // This enemy's own hit boxes are skipped, as a player's are in CheckPlayers.
            if (enemies[j].GetCollisionHandler() == this) continue;

            List<CCollisionBox> collisionBoxes = enemies[j].GetCollisionHandler().GetHitBoxes();
            for (int i = 0; i < collisionBoxes.Count; ++i)
            {
                CCollisionBox box = collisionBoxes[i];
                for (int k = 0; k < _hurtBoxes.Count; ++k)
                {
                    CCollisionBox hurtBox = _hurtBoxes[k];
                    if (!(box._isActive && hurtBox._isActive)) continue;
                    if (CMath.RectRectCollision(hurtBox.Left, hurtBox.Bottom, hurtBox.Width, hurtBox.Height, box.Left, box.Bottom, box.Width, box.Height))
                    {
                        // As in CheckPlayers, a later overlapping pair overwrites an earlier one.
                        _hitInfo.SetValues(true, box.HitType, enemies[j].GetDirX());
                    }
                }
            }
        }
    }
    private void CheckHazards()
    {
        
    }
    #endregion
}
/// <summary>
/// Carries the outcome of one CheckCollision call. Its defaults mean no hit, NORMAL type and a
/// direction of 1.
/// </summary>
public class CollisionHitInfo
{
    #region Properties
    public bool HasHit
    {
        get;
        set;
    }

    public CollisionHitType Type
    {
        get;
        set;
    }

    public float HitDir
    {
        get;
        set;
    }
    #endregion
    public CollisionHitInfo()
    {
        Clear();
    }

    public void SetValues(bool aHit, CollisionHitType aHitType, float aHitDir)
    {
        HasHit = aHit;
        Type = aHitType;
        HitDir = aHitDir;
    }
   
    /// <summary>
    /// The constructor also calls this, so a new instance and a cleared instance hold the same
    /// values.
    /// </summary>
    public void Clear()
    {
        HasHit = false;
        Type = CollisionHitType.NORMAL;
        HitDir = 1f;
    }
}

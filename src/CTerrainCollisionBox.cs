/*
 * Gives a GameObject's BoxCollider2D a terrain probe that is not a component. The constructor
 * snapshots the collider bounds into a Rect once and stores half the width and height. Raycast8Way
 * casts from the transform position in eight directions against a single layer, ignoring colliders
 * tagged as one-way platforms, and records the point of the first hit found. GetLastHitPos then
 * returns that point.
 */
using UnityEngine;

public class CTerrainCollisionBox
{
    #region Variables
    private Rect _box;
    private GameObject _entity;
    private BoxCollider2D _collider;
    private Vector3 _lastHitPosition;
    private float _width, _height;
    private LayerMask _collisionMask;
    private string _OneWayPlatformTag = "OneWayPlatform";
    #endregion

    #region Functions
    public CTerrainCollisionBox(GameObject entityGO, string collisionLayer)
    {
        _entity = entityGO;
        _collider = _entity.GetComponent<BoxCollider2D>();
        _box = new Rect(_collider.bounds.min.x, _collider.bounds.min.y, _collider.bounds.size.x, _collider.bounds.size.y);

        // Width and Height hold half extents, so a box 2 units wide reports Width 1.
        _width = (Right - Left) / 2f;
        _height = (Top - Bottom) / 2f;

        // NameToLayer gives a layer index, not a bit mask; it is turned into a mask by the shift
        // in the Raycast call.
        _collisionMask = LayerMask.NameToLayer(collisionLayer);
    }
    #endregion
    #region Getter/Setter Functions
    public float Top
    {
        get { return _box.yMax; }
    }
    public float Bottom
    {
        get { return _box.yMin; }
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
        get { return _box; }
    }
    public float Width
    {
        get { return _width; }
    }
    public float Height
    {
        get { return _height; }
    }
    #endregion
    #region Terrain Collision Functions
    public bool Raycast8Way()
    {
        bool hit = false;
        Vector2 pos = _entity.transform.position;
        // Every ray, diagonal and vertical ones included, is limited to half the width.
        float dist = _width;
        for(int i=0; i<8; ++i)
        {
            // The angle argument steps through 0, 45, … 315, and the ray's length is set by the
            // distance passed to Raycast.
            Vector2 dir = new Vector2(CMath.Cos(i * 45) * dist, CMath.Sin(i * 45) * dist);
            Ray2D ray = new Ray2D(pos, dir);
            Debug.DrawRay(ray.origin, ray.direction, Color.yellow);
            RaycastHit2D hitinfo = Physics2D.Raycast(ray.origin, ray.direction, dist, 1<<_collisionMask);
            if(hitinfo.collider != null)
            {
                // Raycast reports only the first collider along the ray, so a one-way platform in
                // front hides anything behind it in that direction.
                if (hitinfo.collider.gameObject.tag == _OneWayPlatformTag) continue;
                hit = true;
                _lastHitPosition = hitinfo.point;
                break;
            }
        }
        return hit;
    }
    /// <summary>
    /// Keeps the previous hit even when the latest Raycast8Way found nothing, and is the zero
    /// vector before any hit.
    /// </summary>
    public Vector3 GetLastHitPos()
    {
        return _lastHitPosition;
    }
    #endregion
}

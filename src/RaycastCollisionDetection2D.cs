using UnityEngine;

/// <summary>
/// Casts rays from a BoxCollider2D against one terrain layer and trims a requested move so the box
/// stops at walls, floors and ceilings. Flags such as OnGround, OnSlope and SideCollision are
/// rewritten on each Move call and read back by the caller afterward.
/// </summary>
public class RaycastCollisionDetection2D
{
    private BoxCollider2D _collider;
    private Rect _collisionRect = new Rect();
    private LayerMask _collisionMask;
    private string _oneWayPlatformTag = "OneWayPlatform";
    private float SteepPlatformSide = 1;

	public GameObject ObjectCollidedWith { get; set; }
	public bool OnGround { get; set; }
    public bool SideCollision { get; set; }
    public bool TopCollision { get; set; }

    public bool PlayerCollisionX { get; set; }
    public bool PlayerCollisionY { get; set; }

    public Vector2 HitNormal { get; set; }

    public bool OnSlope { get; set; }
    public bool InSteepPlatform { get; set; }
    public float SlopeLimit { get; set; }


    public void Init(GameObject entityGo, LayerMask terrainLayer, float aSlopeLimit = 45.0f)
    {
        // The layer index comes from the "TerrainCollision" name, so the terrainLayer argument is
        // ignored. Each raycast turns this index into a bit mask with 1 << index.
        _collisionMask = LayerMask.NameToLayer("TerrainCollision");

        _collider = entityGo.GetComponent<BoxCollider2D>();
        // The rect is rebuilt from the collider bounds before every sweep, so this first value
        // only serves GetWidth and GetHeight until the first Move.
        _collisionRect = GetNewCollisionRect();

        SlopeLimit = aSlopeLimit;
    }

    #region Update Calls
    /// <summary>
    /// Y is resolved before X, and the X pass reads the OnSlope and SideCollision values the Y pass
    /// just set. Reversing the order would make the X pass act on the previous frame's state. The
    /// returned vector drops moveAmount.z.
    /// </summary>
    public Vector3 Move(Vector3 moveAmount)
    {
        float deltaX = moveAmount.x;
        float deltaY = moveAmount.y;

        //If Grounded, Regular placed Y axis collision
        if (!OnSlope)
        {
            // Only the grounded Y pass can set OnSlope to true, so the first step onto a slope
            // goes through here. From the next call on, YAxisSlopeCollisions takes over.
            deltaY = YAxisCollisions(deltaY, deltaX);
        }
        else
        {
            deltaY = YAxisSlopeCollisions(deltaY, deltaX);
        }

        if (deltaX != 0)
        {
            //If not on slope, perform grounded X placed collision
            if (!OnSlope)
            {
                deltaX = XAxisCollisions(deltaX);
            }
            else//Peform X placed slope collision
			{
                deltaX = XAxisSlopeCollisions(deltaX);
            }
        }
        else if (InSteepPlatform)
        {
            InSteepPlatform = false;
            deltaX = XAxisSteepAngleCollisions(SteepPlatformSide);
        }

        //Focus on collision avoidance after SlopeCollisions
        if (deltaX != 0 && deltaY != 0 && !SideCollision && !OnGround)
        {
            DiagonalCollisions(ref deltaX, ref deltaY);
        }

        return (new Vector2(deltaX, deltaY));
    }

    /// <summary>
    /// Casts four rays from the centre line, with the lowest and highest pulled 0.04 inside the
    /// box. Rays at 0, 1/3, 2/3 and 1 of that span catch walls the move would reach. If a walkable
    /// slope is found, the trimmed delta is replaced by a single foot ray.
    /// </summary>
    private float XAxisCollisions(float deltaX)
    {
        float delta = deltaX;
        SideCollision = false;
        PlayerCollisionX = false;
        ObjectCollidedWith = null;

        //Update collisionRect
        _collisionRect = GetNewCollisionRect();

        float raySkin = 0.04f; //Fudge factor to ensure the ray starts inside the box
        int horizontalRayCount = 4;

        Vector2 collisionMin = new Vector2(_collisionRect.center.x, _collisionRect.yMin + raySkin); //Lowest raycast pos
        Vector2 collisionMax = new Vector2(_collisionRect.center.x, _collisionRect.yMax - raySkin); //Ghetto workaround for highest raycast pos
        // The ray starts at the centre, so half the width is added to reach the leading edge, and
        // the whole move is then added on top of that.
        float rayDist = (_collisionRect.width / 2.0f) + Mathf.Abs(delta);
        float horizontalRaySkin = 0.0001f;
        float direction = Mathf.Sign(deltaX);
        bool slopeHit = false;

        //Cast a ray from each vertical position along the mask
        for (int i = 0; i < horizontalRayCount; ++i)
        {
            float rayPosPercent = i / (float)(horizontalRayCount - 1);
            Vector2 rayPos = Vector2.Lerp(collisionMin, collisionMax, rayPosPercent);

            Ray2D ray = new Ray2D(rayPos, new Vector2(Mathf.Sign(delta), 0));
            Debug.DrawRay(ray.origin, ray.direction, Color.white);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, rayDist, (1 << _collisionMask));

            //If the raycast hit a collider
            if (hit.collider != null)
            {
                //if the collider is a one way platform, don't check it
                if (hit.collider.gameObject.tag == _oneWayPlatformTag)
                {
                    continue;
                }

                HitNormal = hit.normal;

                //The overlap on the x position between the collision box(our object) and the other object
                // ~Same between xMax and xMin, as the entire collider is only moving by delta X
                float distanceOverlap = Mathf.Sign(delta) == -1 ? _collisionRect.xMin : _collisionRect.xMax;

                //Overlap - The sign of the delta to move it back, + small safety gap
                float setBackDistance = _collisionRect.center.x + (hit.distance * ray.direction.x) - (distanceOverlap) + (horizontalRaySkin * direction);

                //If we have collided, and the new position is smaller than the move vector
                // Then move to new position
                if (Mathf.Abs(setBackDistance) < Mathf.Abs(delta))
                    delta = setBackDistance;

                SideCollision = true;

                float hitNormalAngle = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));
                // A normal of 0° or 180° from Vector2.right means a vertical wall. Any other angle
                // inside the slope limit is treated as a slope the box can walk onto.
                if (hitNormalAngle != 0 && hitNormalAngle != 180 && InSlopeLimit(hitNormalAngle, direction))
                    slopeHit = true;
            }
        }
        // When a slope is found, the side collision is withdrawn and only a ray from the bottom
        // edge decides the result. This lets the box step onto the slope instead of stopping at
        // its first pixel.
        if (slopeHit)
        {
            SideCollision = false;

            //Redo raycasting to catch the slope
            Vector2 nonSkinSlopeRayPos = new Vector2(_collisionRect.center.x, _collisionRect.yMin);
            Ray2D slopeRay = new Ray2D(nonSkinSlopeRayPos, new Vector2(Mathf.Sign(deltaX), 0));
            // This ray only reaches as far as the move itself. If it misses, the slope is farther
            // away than the move and the full deltaX is kept.
            RaycastHit2D slopeRayHit = Physics2D.Raycast(slopeRay.origin, slopeRay.direction, Mathf.Abs(deltaX), (1 << _collisionMask));
            Debug.DrawRay(slopeRay.origin, slopeRay.direction, Color.yellow);
            if (slopeRayHit.collider != null)
            {
                float slopeSkin = 0.0001f;
                HitNormal = slopeRayHit.normal;
                // The centre terms cancel each other, so this is the hit distance backed off by a
                // 0.0001 skin against the move direction.
                delta = _collisionRect.center.x + (slopeRayHit.distance * slopeRay.direction.x) - (_collisionRect.center.x) + (slopeSkin * -Mathf.Sign(deltaX));
                float hitNormalAngle = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));
                if (!InSlopeLimit(hitNormalAngle, direction))
                {
                    SideCollision = true;
                }

                Debug.DrawLine(slopeRayHit.point, slopeRayHit.point + slopeRayHit.normal, Color.green);

                //Redo hit normal checking, if it's within slopeHit bounds, likely a physicalized slope
                if (InSlopeLimit(hitNormalAngle, direction))
                {
                    OnSlope = true;
                }
            }
            else
            {
                delta = deltaX;
            }
        }

        return delta;
    }

    /// <summary>
    /// Used while already on a slope. Its three rays run from just below the centre to just above
    /// the top, so the slope under the feet is never cast at. A hit whose surface is within the
    /// slope limit is skipped, and the first blocking hit ends the scan.
    /// </summary>
    private float XAxisSlopeCollisions(float deltaX)
    {
        float delta = deltaX;

        SideCollision = false;

        //Update collisionRect
        _collisionRect = GetNewCollisionRect();

        float raySkin = 0.04f; //Fudge factor to ensure the ray starts inside the box
        int horizontalRayCount = 3;

        Vector2 collisionMin = new Vector2(_collisionRect.center.x, _collisionRect.center.y - raySkin); //Lowest raycast pos
        Vector2 collisionMax = new Vector2(_collisionRect.center.x, _collisionRect.yMax + raySkin); //Ghetto workaround for highest raycast pos
        float rayDist = (_collisionRect.width / 2.0f) + Mathf.Abs(delta);
        float direction = Mathf.Sign(deltaX);

        //Cast a ray from each vertical position along the mask
        for (int i = 0; i < horizontalRayCount; ++i)
        {
            float rayPosPercent = i / (float)(horizontalRayCount - 1);
            Vector2 rayPos = Vector2.Lerp(collisionMin, collisionMax, rayPosPercent);

            Ray2D ray = new Ray2D(rayPos, new Vector2(direction, 0));
            Debug.DrawRay(ray.origin, ray.direction, Color.red);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, rayDist, (1 << _collisionMask));

            //If the raycast hit a collider
            if (hit.collider != null)
            {
                //Hit floor normal
                HitNormal = hit.normal;
              
                float ang = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));
                if (ang != 90)
                {
                    if (InSlopeLimit(ang, direction))
                    {
                        continue;
                    }
                }
                
                float distanceOverlap = direction == -1 ? _collisionRect.xMin : _collisionRect.xMax;
                float horizontalRaySkin = 0.001f;
                // Unlike the other side passes, this skin is always added as positive, whichever
                // way the box is moving.
                delta = _collisionRect.center.x + (hit.distance * ray.direction.x) - (distanceOverlap) + (horizontalRaySkin);
                SideCollision = true;
                break;
            }
        }

        return delta;
    }

    /// <summary>
    /// dirX is the horizontal move. It only chooses the order the rays are cast in, leading edge
    /// first, and whether the box is moving sideways at all. OnGround starts out true whenever
    /// deltaY is zero, before any ray is cast.
    /// </summary>
    private float YAxisCollisions(float deltaY, float dirX)
    { 
        float delta = deltaY;

        OnGround = deltaY == 0;
        OnSlope = false;
        TopCollision = false;
        InSteepPlatform = false;

        ObjectCollidedWith = null;

        //Update collisionRect
        _collisionRect = GetNewCollisionRect();

        float raySkin = 0.04f; //Fudge factor to ensure the ray starts inside the box
        int verticalRayCount = 4;
        Vector2 collisionMin = new Vector2(_collisionRect.xMin + raySkin, _collisionRect.center.y); //Lowest raycast pos
        Vector2 collisionMax = new Vector2(_collisionRect.xMax - raySkin, _collisionRect.center.y); //Ghetto workaround for highest raycast pos
        float rayDist = (_collisionRect.height / 2.0f) + Mathf.Abs(delta);
        float direction = Mathf.Sign(deltaY);
        // CMath.Sign is kept separately from Mathf.Sign because the code below treats its result
        // as able to be 0, while Mathf.Sign(0) returns 1.
        float moveDistSign = CMath.Sign(dirX);
        dirX = Mathf.Sign(dirX);
        int steepCollisionCount = 0;
        bool isSteepPlatform = false;
        bool horizontalCollisionAtTop = false;

        //Cast a ray from each vertical position along the mask
        for (int i = 0; i < verticalRayCount; ++i)
        {
            float rayPosPercent = i / (float)(verticalRayCount - 1);
            // The ray order puts the leading side first: for dirX of -1, ray 0 sits at the left
            // edge. The side choice made later depends on this order.
            Vector2 rayPos = dirX == -1 ? Vector2.Lerp(collisionMin, collisionMax, rayPosPercent) : Vector2.Lerp(collisionMax, collisionMin, rayPosPercent);
            Ray2D ray = new Ray2D(rayPos, new Vector2(0, direction));
            Debug.DrawRay(ray.origin, ray.direction, Color.white);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, rayDist, (1 << _collisionMask));

            //If the raycast hit a collider
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == _oneWayPlatformTag)
                //If we hit a one way platform, we need to check if we hit it below, and can allow the move
                {
                    //Went up, always allow
                    if (direction == 1)
                        return deltaY;
                    //Went down - If the farthest x side against the collision mask max y point is above the bottom of our collider
                    // Meaning, is our collider allowed to fall far enough along the platform(X Axis) without being in front of the player
                    else if (hit.collider.bounds.max.y > _collider.bounds.min.y)
                        return deltaY;
                }

                HitNormal = hit.normal;

                float ang = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));

                Debug.DrawRay(hit.point, HitNormal, Color.green);

                //Grounded check, or slope check - Steep angles(Less than 90 deg or greater than 90deg) should be  less than the total normal count
                //	Many steep angles will be allowed as hitting 2 separate steep slopes, while a non steep angle will hit 4.
                //Essentially, allow the slopes, while not allowing the outside walls to be considered slopes
                if (ang != 90)
                {
                    steepCollisionCount++;

                    if (direction != 1)
                    {
                        //Moving the x value towards the extremes - For determing which side of the box is colliding(and what side we should rotate towards)
                        //If the raycasting has hit  half of the verticalRayCount, then the x values are at the max/min positions, and the right/left side is colliding
                        float tangentSlopeDir = i < (verticalRayCount / 2) ? 1 * dirX : -1 * dirX;

                        // A surface outside the slope limit in both directions is too steep to
                        // stand on, so the box slides off it.
                        if (!InSlopeLimit(ang, 1.0f) && !InSlopeLimit(ang, -1.0f))
                        {
                            isSteepPlatform = true;
                            SteepPlatformSide = tangentSlopeDir;
                        }
                    }
                }
                else
                {
                    //If not moving sideways, either outer ray counts as a flat hit at the top
                    if (moveDistSign == 0)
                    {
                        if (i == verticalRayCount - 1 || i == 0)
                        {
                            horizontalCollisionAtTop = true;
                        }
                    }

                    // The last ray is on the trailing side, so a flat hit there means level ground
                    // is still under the box. That blocks the steep slide check below.
                    if (i == verticalRayCount - 1)
                    {
                        horizontalCollisionAtTop = true;
                    }
                }

                //Overlap between us and the other object
                float overlap = Mathf.Sign(deltaY) == -1 ? _collisionRect.yMin : _collisionRect.yMax;

                //Overlap - The sign of the delta to move it back, + small safety gap
                float verticalRaySkin = 0.0005f;

                // Unlike the X passes, the skin is always added as positive here, whichever way
                // the box is moving.
                delta = _collisionRect.center.y + (hit.distance * ray.direction.y) - (overlap) + (verticalRaySkin);

                //If direction is not zero that means we moved up
                if (direction == 1 && deltaY != 0)
                {
                    TopCollision = true;
                    break;
                }

                OnGround = true;
            }
        }

        // While on a steep surface with no flat support, the box is not grounded and the vertical
        // move is left as it is, so it falls and XAxisSteepAngleCollisions pushes it sideways on
        // the next call.
        if(isSteepPlatform && !horizontalCollisionAtTop && (steepCollisionCount != 0))
        {
            InSteepPlatform = true;
            OnGround = false;
            OnSlope = false;
            return deltaY;
        }
        //Handle Grounded check and Slope Angle tracking
        if (direction != 1 && steepCollisionCount != 0)
        {
            //On the ground
            OnGround = false;

            //Redo collision check vertical on the center of our object only, don't want false positives on the bounds
            Vector2 originPos = new Vector2(_collisionRect.center.x, _collisionRect.center.y);

            Ray2D groundRay = new Ray2D(originPos, new Vector2(0, Mathf.Sign(deltaY)));
            RaycastHit2D hit = Physics2D.Raycast(groundRay.origin, groundRay.direction, rayDist, (1 << _collisionMask));

            if (hit.collider != null)
            {
                float overlapGroundSkin = 0.0005f;
                delta = _collisionRect.center.y + (hit.distance * groundRay.direction.y) - (_collisionRect.yMin) + (overlapGroundSkin);
                OnGround = true;
                OnSlope = true;
             
            }
            else
            {
                delta = deltaY;
            }
        }
        
        // With no vertical move but some sideways move, probe down from both bottom corners,
        // reaching 0.05 further. Exactly one corner on ground means the box is partly over a
        // slope, so the centre ray decides. Neither corner on ground means it has walked off an
        // edge.
        if(deltaY == 0 && direction == 1 && moveDistSign != 0)
        {
            //slightly bigger range
            bool leftOnGround = false;
            bool rightOnGround = false;
            Vector2 originPos = _collisionRect.center;
            Vector2 localPos = new Vector2(_collisionRect.width/2, 0);
            rayDist += 0.05f;
            Ray2D leftRay = new Ray2D(originPos - localPos, -Vector2.up);
            RaycastHit2D leftHit = Physics2D.Raycast(leftRay.origin, leftRay.direction, rayDist, (1 << _collisionMask));
            leftOnGround = leftHit.collider != null;
            Debug.DrawRay(leftRay.origin, leftRay.direction, Color.yellow);


            Ray2D rightRay = new Ray2D(originPos + localPos, -Vector2.up);
            RaycastHit2D rightHit = Physics2D.Raycast(rightRay.origin, rightRay.direction, rayDist, (1 << _collisionMask));
            rightOnGround = rightHit.collider != null;
            Debug.DrawRay(rightRay.origin, rightRay.direction, Color.yellow);
   
            if(leftOnGround != rightOnGround)
            {
                Ray2D centerRay = new Ray2D(originPos, -Vector2.up);
                RaycastHit2D centerHit = Physics2D.Raycast(centerRay.origin, centerRay.direction, rayDist, (1 << _collisionMask));
                Debug.DrawRay(centerRay.origin, centerRay.direction, Color.green);
                if(centerHit.collider != null)
                {
                    HitNormal = centerHit.normal;
                    float ang = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));
                    float overlapGroundSkin = 0.0005f;
       

                    if(ang != 90)
                    {
                         delta = _collisionRect.center.y + (centerHit.distance * centerRay.direction.y) - (_collisionRect.yMin) + (overlapGroundSkin);

                        OnGround = true;
                        OnSlope = true;
                    }
                }
                
               
            }else if(!leftOnGround && !rightOnGround)
            {
                OnGround = false;
            }
        }
        
        return delta;
    }

    /// <summary>
    /// Used while already on a slope. Any upward move leaves the slope and is returned unchanged.
    /// </summary>
    private float YAxisSlopeCollisions(float deltaY, float deltaX)
    {
        if (CMath.Sign(deltaY) == 1)
        {
            OnSlope = false;
            OnGround = false;
            return deltaY;
        }

        float delta = deltaY;
        OnGround = false;

        //On slopes, one extra column is checked at the skinny vertical edge.
        //This ensures correct floor detection.

        _collisionRect = GetNewCollisionRect();

        //Display the direction, a non-moved point, without the skin for accuracy.
        //a moved raycast may be detected into the skin offset with the moveAmount
        //If moving we move the center of the bounds, otherwise, we anticipate thinking we have to move back over the ramp
        //The whole idea behind slope is that we move along the rays.
        Vector2 originPos = _collisionRect.center;
        // The probe is shifted ahead by deltaX so the floor height matches where the box is about
        // to be. This is skipped after a side hit, when no horizontal move is expected.
        if (!SideCollision)
        {
            //this will be adjacent to the center of our bounds(e.g. whe are always safe to check adjacent) if we are not building towards an X collision
            originPos.x += deltaX;
        }

        float rayDist = _collisionRect.height;



        Ray2D groundRay = new Ray2D(originPos, Vector3.down);
        RaycastHit2D hit = Physics2D.Raycast(originPos, groundRay.direction, rayDist, (1 << _collisionMask));
        Debug.DrawRay(originPos, groundRay.direction, Color.red);

        if (hit.collider != null)
        {
            HitNormal = hit.normal;

            float overlapGroundSkin = 0.0005f;

            // The result snaps the bottom onto the hit point plus a 0.0005 gap. It can be
            // positive, moving the box up a rising slope.
            delta = _collisionRect.center.y + (hit.distance * groundRay.direction.y) - (_collisionRect.yMin) + (overlapGroundSkin);

            OnGround = true;
            //Angle between the normal of the face of the collider and the global x-axis in the right-facing direction(the world's right direction)
            float surfaceAng = Mathf.Round(Vector2.Angle(HitNormal, Vector2.right));
            // A flat surface ends slope mode. Any other angle, even a steep one, keeps OnSlope
            // set.
            if (surfaceAng == 90)
            {
                OnSlope = false;
            }
        }

        return delta;
    }

    private void DiagonalCollisions(ref float deltaX, ref float deltaY)
    {
        _collisionRect = GetNewCollisionRect();

        // The reach uses half the height and the X move only, along an unnormalised (±1, ±1)
        // direction.
        float rayDist = (_collisionRect.height / 2) + Mathf.Abs(deltaX);
        Ray2D ray = new Ray2D(_collisionRect.center, new Vector2(Mathf.Sign(deltaX), Mathf.Sign(deltaY)));
        Debug.DrawRay(ray.origin, ray.direction, Color.white);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, rayDist, (1 << _collisionMask));
        //If the raycast hit a collider
        if (hit.collider != null)
        {
            //if the collider is a one way platform, don't check it
            if (hit.collider.gameObject.tag == _oneWayPlatformTag)
            {
                return;
            }
            HitNormal = hit.normal;
            Debug.DrawRay(ray.origin, ray.direction, Color.yellow);

            deltaX = 0;
            SideCollision = true;
            return;
        }
    }

    /// <summary>
    /// Called with SteepPlatformSide (±1) as the move, so the push is one unit, cut short by any
    /// wall found along the bottom edge.
    /// </summary>
    private float XAxisSteepAngleCollisions(float deltaX)
    {
        float delta = deltaX;
        SideCollision = false;
        _collisionRect = GetNewCollisionRect();

        //Need to do a feeler, to check the continuous surface ahead

        float rayDist = (_collisionRect.width / 2) + Mathf.Abs(delta);
        float direction = Mathf.Sign(deltaX);
   
        Vector2 posToCheck = new Vector2(_collisionRect.center.x, _collisionRect.yMin);

        Ray2D ray = new Ray2D(posToCheck, new Vector2(direction, 0));
        Debug.DrawRay(ray.origin, ray.direction, Color.yellow);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, rayDist, (1 << _collisionMask));

        //If the raycast hit a collider
        if (hit.collider != null)
        {
            HitNormal = hit.normal;

            //The overlap on the x position between the collision box(our object) and the other object
            // ~Same between xMax and xMin, as the entire collider is only moving by delta X
            float distanceOverlap = direction == -1 ? _collisionRect.xMin : _collisionRect.xMax;

            //Overlap - The sign of the delta to move it back, + small safety gap
            float horizontalRaySkin = 0.005f;
            delta = _collisionRect.center.x + (hit.distance * ray.direction.x) - (distanceOverlap) + (horizontalRaySkin * direction);
            SideCollision = true;
        }
        return delta;
    }
    #endregion

    #region Helper Functions
    private Rect GetNewCollisionRect()
    {
        return new Rect(_collider.bounds.min.x, _collider.bounds.min.y, _collider.bounds.size.x, _collider.bounds.size.y);
    }

    public float GetWidth()
    {
        return _collisionRect.width;
    }

    public float GetHeight()
    {
        return _collisionRect.height;
    }

    /// <summary>
    /// angle is measured from Vector2.right, so subtracting 90 turns a flat floor into 0. With
    /// SlopeLimit 45, a 120° normal gives 30, which is inside the limit. A sign other than 1 tests
    /// the mirrored angle 360 minus angle, which assumes CMath.ClampDeg wraps it.
    /// </summary>
    bool InSlopeLimit(float angle, float sign)
    {
        angle = CMath.ClampDeg(angle - 90);

        if (sign == 1)
        {
            return angle > -SlopeLimit && angle < SlopeLimit;
        }
        return (360 - angle) > -SlopeLimit && (360 - angle) < SlopeLimit;
    }
    #endregion
}

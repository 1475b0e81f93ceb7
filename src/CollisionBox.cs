/*
 * Two serializable enums classify collision boxes and kinds of hit.
 */
using UnityEngine;

[System.Serializable]
public enum CollisionBoxType
{
    HITBOX,
    HURTBOX,
    BLOCKBOX,
}

[System.Serializable]
public enum CollisionHitType
{
    NORMAL,
    HEAVY,
    FIRE,
    ICE,
    WIND,
}

/*
 * Handler categories for players, enemies, bullets, hazards and breakable objects.
 */
using UnityEngine;

public enum HandlerType
{
    PLAYER,
    ENEMY_STANDARD,
    ENEMY_ALL,
    BULLET_PLAYER,
    BULLET_ENEMY,
    HAZARD,
    BREAKABLEOBJECT_PLAYER,
    BREAKABLEOBJECT_ENEMY,
    BREAKABLEOBJECT_ALL
}

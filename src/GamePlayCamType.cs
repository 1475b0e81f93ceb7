/*
 * Enumerates three gameplay camera behaviours: follow, focus and static.
 */
using UnityEngine;

public enum GamePlayCamType
{
    FOLLOW,
    FOCUS,
    STATIC
}

/*
 * Enumerates four character face kinds used by the game.
 */
using UnityEngine;

public enum FaceType
{
    FOX,
    FISH,
    TORSO,
    RABBIT
}

/*
 * Serializable enum combining hit state, knockback and shake into reaction kinds.
 */
using UnityEngine;
[System.Serializable]
public enum HitReactionType
{
    HITSTATE,
    HITSTATE_KNOCKBACK,
    HITSTATE_SHAKE,
    HITSTATE_KNOCKBACK_SHAKE,
    KNOCKBACK,
    SHAKE,
    KNOCKBACK_SHAKE
}

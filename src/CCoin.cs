using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A coin on the stage, spawned by CCoinManager from the "Coin" prefab. It neither moves nor
/// checks hit boxes.
/// </summary>
public class CCoin : CWorldEntity
{
    /// <summary>
    /// The first assigned player whose box overlaps the coin's scores it, and the coin is dead, so
    /// CCoinManager removes it.
    /// </summary>
    public override void APIUpdate()
    {
        Bounds coin = GetComponent<BoxCollider2D>().bounds;
        List<CPlayer> players = CLevelManager.Inst.GetPlayers();
        for (int i = 0; i < players.Count; i++)
        {
            Bounds player = players[i].GetComponent<BoxCollider2D>().bounds;
            if (players[i].IsAssigned() && CMath.RectRectCollision(coin.min.x, coin.min.y, coin.size.x, coin.size.y, player.min.x, player.min.y, player.size.x, player.size.y))
            {
                CLevelManager.Inst.PlayerGrabbedCoin(i);
                SetDead(true);
                return;
            }
        }
    }
}

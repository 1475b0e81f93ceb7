using System.Collections.Generic;
using InControl;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as the players would.
/// </summary>
static class Play
{
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.RunFrame();
    }

    /// <summary>
    /// Holds the key down for one frame.
    /// </summary>
    public static void Tap(KeyCode key)
    {
        Host.SetKey(key, true);
        Frames(1);
        Host.SetKey(key, false);
    }

    public static void Tap(int pad, InputControlType control)
    {
        Example.Pads[pad - 1].SetPressed(control, true);
        Frames(1);
        Example.Pads[pad - 1].SetPressed(control, false);
    }

    /// <summary>
    /// The keyboard joins as the fox and pads 1 to 3 as the rabbit, torso and fish; after the
    /// second's wait the level runs and the players have landed.
    /// </summary>
    public static List<CPlayer> StartLevel()
    {
        Example.Start();
        CMainMenuManager.Inst.GotoPlayerSelect();
        Tap(KeyCode.Return);
        for (int pad = 1; pad <= 3; pad++)
            Tap(pad, InputControlType.Pause);
        Frames(61 + 20);
        return CLevelManager.Inst.GetPlayers();
    }

    /// <summary>
    /// Puts the player on the coin.
    /// </summary>
    public static void GrabCoin(CPlayer player)
    {
        player.SetPos(CCoinManager.Inst.GetObjectList()[0].GetPos());
        Frames(1);
    }

    public static int Score(int player)
    {
        return CLevelManager.Inst.GetComponent<CScoreManager>().GetScore(player);
    }

    public static string Music()
    {
        AudioSource music = AudioManager.Inst.GetComponentInChildren<AudioSource>();
        return music.isPlaying ? music.clip.name : null;
    }
}

using System;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using Xunit;

/// <summary>
/// Controls, moves, attacks, coins and modes of the players on the example's scene. The fox is the
/// keyboard's, the rabbit pad 1's, the torso pad 2's and the fish pad 3's.
/// </summary>
public class PlayerTests
{
    [Fact]
    public void KeyboardReachesCInputThroughTheKeyboardProfile()
    {
        Example.Start();
        CInput input = CInput.Inst;

        Host.SetKey(KeyCode.S, true);
        Play.Frames(1);
        Assert.True(input.FirstPress_A() && input.IsPressed_A());
        Play.Frames(1);
        Assert.False(input.FirstPress_A());
        Assert.True(input.IsPressed_A());
        Host.SetKey(KeyCode.S, false);
        Play.Frames(1);
        Assert.True(input.WasReleased_A());
        Assert.False(input.IsPressed_A());

        Host.SetKey(KeyCode.A, true);
        Host.SetKey(KeyCode.D, true);
        Host.SetKey(KeyCode.W, true);
        Host.SetKey(KeyCode.E, true);
        Host.SetKey(KeyCode.RightArrow, true);
        Play.Frames(1);
        Assert.True(input.FirstPress_X() && input.FirstPress_B() && input.FirstPress_Y() && input.FirstPress_RightBumper());
        Assert.False(input.IsPressed_LeftBumper());
        Assert.Equal(1.0f, input.GetXAxisRaw());
        Assert.Equal(1.0f, InputManager.Devices[0].LeftStick.X);
        Host.SetKey(KeyCode.LeftArrow, true);
        Play.Frames(1);
        Assert.Equal(0.0f, input.GetXAxisRaw());

        // Up alone is the D-pad; Up with S is also the left bumper.
        Host.SetKey(KeyCode.UpArrow, true);
        Play.Frames(1);
        Assert.Equal(1.0f, input.GetYAxisRaw());
        Assert.False(input.IsPressed_LeftBumper());
        Host.SetKey(KeyCode.S, true);
        Play.Frames(1);
        Assert.True(input.FirstPress_LeftBumper());

        Assert.False(input.FirstPressStart());
        Host.SetKey(KeyCode.Escape, true);
        Play.Frames(1);
        Assert.True(input.FirstPressStart());
        Assert.Equal(0, input.GetActiveDeviceIndex());
    }

    [Fact]
    public void PlayersWalkJumpAndLandAgainstTheTerrain()
    {
        List<CPlayer> players = Play.StartLevel();
        CPlayer fox = players[0];
        // Fell from y 1 and landed on the floor, whose top is at 0.
        Assert.Equal(0.5f, fox.GetY(), 2);

        Assert.InRange(Apex(fox, 60), 3.7f, 3.9f);
        Assert.Equal(0.5f, fox.GetY(), 2);
        // Letting go of jump early gives a short hop.
        Assert.InRange(Apex(fox, 1), 1.0f, 1.6f);

        // Walks right under the solid platform, whose underside (y 2.5) stops the jump.
        Walk(fox, KeyCode.RightArrow, 30);
        Assert.InRange(fox.GetX(), -6.3f, -5.7f);
        Assert.InRange(Apex(fox, 60), 1.9f, 2.01f);

        // The left wall's face is at x -12.
        Walk(fox, KeyCode.LeftArrow, 150);
        Assert.Equal(-11.5f, fox.GetX(), 2);

        // The torso jumps up through the one-way platform over it and lands on top (y 3).
        CPlayer torso = players[2];
        Example.Pads[1].SetPressed(InputControlType.Action1, true);
        Play.Frames(60);
        Example.Pads[1].SetPressed(InputControlType.Action1, false);
        Assert.Equal(3.5f, torso.GetY(), 2);

        // The fish walks up the slope towards the right wall.
        CPlayer fish = players[3];
        Example.Pads[2].SetPressed(InputControlType.DPadRight, true);
        Play.Frames(40);
        Assert.True(fish.GetX() > 10.0f && fish.GetY() > 0.8f);

        // Turned to rise to the left at 40 degrees, the slope's face comes within the side rays,
        // and the fish walks back up it.
        Example.Pads[2].SetPressed(InputControlType.DPadRight, false);
        BoxCollider2D slope = Array.Find(CLevelManager.Inst.stageArray[0].GetComponentsInChildren<BoxCollider2D>(), b => b.name == "Slope");
        slope.transform.eulerAngles = new Vector3(0.0f, 0.0f, -40.0f);
        Play.Frames(30);
        Example.Pads[2].SetPressed(InputControlType.DPadLeft, true);
        Play.Frames(20);
        Assert.True(fish.GetX() < 10.0f && fish.GetY() > 1.5f);
    }

    [Fact]
    public void AnAttackKnocksTheOtherPlayerAwayUntilItLands()
    {
        List<CPlayer> players = Play.StartLevel();
        CPlayer fox = players[0], rabbit = players[1];

        // The fox faces right, at the rabbit's left.
        fox.SetPos(-7.0f, 0.5f, 0.0f);
        Play.Tap(KeyCode.A);
        Play.Frames(1);
        Assert.Equal(8.0f, rabbit.GetVelX());
        Assert.True(rabbit.GetVelY() > 0.0f);
        Assert.True(rabbit.GetComponentInChildren<Animator>().GetBool("hurt"));
        Play.Frames(40);
        Assert.Equal(0.0f, rabbit.GetVelX());
        Assert.Equal(0.5f, rabbit.GetY(), 2);

        // Turned left, at the rabbit's right, it knocks the rabbit left.
        Play.Frames(30);
        fox.SetPos(rabbit.GetX() + 1.2f, 0.5f, 0.0f);
        Play.Tap(KeyCode.LeftArrow);
        Play.Tap(KeyCode.A);
        Play.Frames(1);
        Assert.Equal(-8.0f, rabbit.GetVelX());
        // The attacker is not hit by its own hit box.
        Assert.Equal(0.0f, fox.GetVelX());
    }

    [Fact]
    public void APlayerTouchingTheCoinScoresItAndANewCoinComes()
    {
        List<CPlayer> players = Play.StartLevel();
        // Points are compared on the stage, which flip mode may turn.
        Vector3 first = CCoinManager.Inst.GetObjectList()[0].transform.localPosition;
        Play.Frames(30);
        Assert.Equal(0, Play.Score(4));

        Play.GrabCoin(players[3]);

        Assert.Equal(1, Play.Score(4));
        Assert.Equal(0, Play.Score(1));
        CWorldEntity next = Assert.Single(CCoinManager.Inst.GetObjectList());
        Assert.NotEqual(first.x, next.transform.localPosition.x);
    }

    [Fact]
    public void HazardsComeOneAtATimeWithTheModes()
    {
        List<CPlayer> players = Play.StartLevel();
        List<GameObject> hazards = CLevelManager.Inst.hazardManager[0]._hazards;
        Assert.All(hazards, h => Assert.False(h.activeSelf));

        Play.GrabCoin(players[0]);

        Assert.Single(hazards, h => h.activeSelf);
    }

    [Fact]
    public void MoonModeLowersGravity()
    {
        Play.StartLevel();
        Roll(() => PhysicsManager.Gravity == -40.0f);
        Modes().StopMode();
        Assert.Equal(-60.0f, PhysicsManager.Gravity);
    }

    [Fact]
    public void BounceModeJumpsAgainOnLanding()
    {
        CPlayer fox = Play.StartLevel()[0];
        Roll(() => fox._bounces);
        // A short hop lands after about 20 frames, and the bounce is a full jump.
        Play.Tap(KeyCode.S);
        Play.Frames(40);
        Assert.True(fox.GetY() > 2.0f);

        Modes().StopMode();
        Play.Frames(60);
        Assert.Equal(0.5f, fox.GetY(), 2);
    }

    [Fact]
    public void MirrorModeSwapsLeftAndRight()
    {
        CPlayer fox = Play.StartLevel()[0];
        Roll(() => fox._mirrorControls);
        Walk(fox, KeyCode.RightArrow, 10);
        Assert.True(fox.GetX() < -9.5f);

        Modes().StopMode();
        Walk(fox, KeyCode.RightArrow, 20);
        Assert.True(fox.GetX() > -9.0f);
    }

    [Fact]
    public void FlipModeTurnsTheStage()
    {
        List<CPlayer> players = Play.StartLevel();
        CPlayer fox = players[0];
        Transform stage = CLevelManager.Inst.stageArray[0].transform;
        Roll(() => stage.eulerAngles.z == 180.0f);
        // The turned ceiling is the floor now, at the same height.
        Play.Frames(60);
        Assert.All(players, p => Assert.Equal(0.5f, p.GetY(), 2));

        // The coin turned with the stage and hangs higher: the fox walks under it and jumps.
        Vector3 coin = CCoinManager.Inst.GetObjectList()[0].GetPos();
        Assert.True(coin.y > 3.5f);
        KeyCode toward = coin.x > fox.GetX() ? KeyCode.RightArrow : KeyCode.LeftArrow;
        Host.SetKey(toward, true);
        for (int i = 0; i < 300 && Math.Abs(coin.x - fox.GetX()) > 0.25f; i++)
            Play.Frames(1);
        Host.SetKey(toward, false);
        Host.SetKey(KeyCode.S, true);
        for (int i = 0; i < 60 && Play.Score(1) == 0; i++)
            Play.Frames(1);
        Host.SetKey(KeyCode.S, false);
        Assert.Equal(1, Play.Score(1));

        // The fox may land on the next coin, which rolls another mode.
        Play.Frames(60);
        Modes().StopMode();
        Play.Frames(60);
        Assert.Equal(0.0f, stage.eulerAngles.z);
        Assert.All(players, p => Assert.Equal(0.5f, p.GetY(), 2));
    }

    [Fact]
    public void FastModeDoublesTimeScale()
    {
        Play.StartLevel();
        Roll(() => Time.timeScale == 2.0f);
        Modes().StopMode();
        Assert.Equal(1.0f, Time.timeScale);
    }

    [Fact]
    public void MegaPunchModeDoublesTheKnockback()
    {
        List<CPlayer> players = Play.StartLevel();
        Roll(() => players[0]._megaHit);
        players[0].SetPos(-7.0f, 0.5f, 0.0f);
        Play.Tap(KeyCode.A);
        Play.Frames(1);
        Assert.Equal(16.0f, players[1].GetVelX());

        Modes().StopMode();
        Assert.All(players, p => Assert.False(p._megaHit));
    }

    [Fact]
    public void DoubleJumpModeGivesOneJumpMoreInTheAir()
    {
        CPlayer fox = Play.StartLevel()[0];
        Roll(() => fox._DoubleJump);
        Host.SetKey(KeyCode.S, true);
        Play.Frames(10);
        Host.SetKey(KeyCode.S, false);
        Play.Frames(1);
        Play.Tap(KeyCode.S);
        Assert.Equal(20.5f, fox.GetVelY());
        Play.Frames(1);
        Play.Tap(KeyCode.S);
        Assert.True(fox.GetVelY() < 7.5f);

        Modes().StopMode();
        Assert.False(fox._DoubleJump);
    }

    private static CModeManager Modes()
    {
        return CLevelManager.Inst.GetComponent<CModeManager>();
    }

    /// <summary>
    /// Rolls random modes until the one wanted is on.
    /// </summary>
    private static void Roll(Func<bool> isOn)
    {
        for (int i = 0; i < 300 && !isOn(); i++)
            Modes().SetRandomMode();
        Assert.True(isOn());
    }

    private static void Walk(CPlayer player, KeyCode key, int frames)
    {
        Host.SetKey(key, true);
        Play.Frames(frames);
        Host.SetKey(key, false);
        Play.Frames(1);
    }

    /// <summary>
    /// Holds jump for that many frames; the highest y until the player has landed again.
    /// </summary>
    private static float Apex(CPlayer player, int held)
    {
        float apex = player.GetY();
        Host.SetKey(KeyCode.S, true);
        for (int i = 0; i < 90; i++)
        {
            if (i == held)
                Host.SetKey(KeyCode.S, false);
            Play.Frames(1);
            apex = Math.Max(apex, player.GetY());
        }
        return apex;
    }
}

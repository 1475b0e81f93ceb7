/*
 * Drives the whole game through the example scene with simulated frames, key taps and pad presses,
 * and checks what is visible at each stage. The tests follow one path: manager set-up and the
 * camera tree, the main menu's credits and player select, four players joining, coins changing the
 * stage, and the fortieth coin ending the round and reloading the scene. Each test begins from
 * Example.Start or Play.StartLevel, so no test depends on another. Expected frame counts are read
 * against the durations in the test names: 65 frames for about a second and 302 frames for about
 * five seconds.
 */
using System.Collections.Generic;
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

/// <summary>
/// The whole game on the example's scene.
/// </summary>
public class GameTests
{
    [Fact]
    public void SetUpAddsTheManagersOnceAndBuildsTheWorldTree()
    {
        Example.Start();
        GameObject managers = CMain.Inst.gameObject;
        Camera camera = Camera.main;
        // Calling InitializeManagers a second time checks that the manager components are added
        // only once. Assert.Single fails on a duplicate.
        CMain.Inst.InitializeManagers();

        Assert.Equal("MANAGERS", managers.name);
        Assert.Single(managers.GetComponentsInChildren<TimeKeeper>());
        Assert.Single(managers.GetComponentsInChildren<PhysicsManager>());
        Assert.Single(managers.GetComponentsInChildren<CInput>());
        Assert.Single(managers.GetComponentsInChildren<AudioManager>());
        InControlManager incontrol = Assert.Single(managers.GetComponentsInChildren<InControlManager>());
        // The InControl manager must load exactly the keyboard profile, so the keyboard is the
        // first device listed.
        Assert.Equal(new[] { "CustomProfile.KeyboardProfile" }, incontrol.customProfiles);
        Assert.Equal("Keyboard", InputManager.Devices[0].Name);

        Assert.True(camera.isOrthoGraphic);
        Assert.Equal(8.0f, camera.orthographicSize);
        Assert.Equal(-10.0f, camera.transform.position.z);
        // The camera sits three levels deep, Cameras under DYNAMIC under OBJECTS, so walking the
        // parents checks the whole world tree.
        Assert.Equal("Cameras", camera.transform.parent.name);
        Assert.Equal("DYNAMIC", camera.transform.parent.parent.name);
        Assert.Equal("OBJECTS", camera.transform.parent.parent.parent.name);

        // A second CMain, as from a reloaded scene, destroys its own object.
        GameObject second = new GameObject("Second");
        second.AddComponent<CMain>();
        // Unity destroys objects at the end of a frame, so a frame must pass before the duplicate
        // compares equal to null through Unity's overloaded equality.
        Play.Frames(1);
        Assert.True(second == null);
        Assert.True(managers != null);
        // The first CMain stays the instance, so the duplicate never takes over the managers.
        Assert.Same(managers, CMain.Inst.gameObject);
    }

    [Fact]
    public void MainMenuGoesToCreditsAndBackAndToPlayerSelect()
    {
        Example.Start();
        CMainMenuManager menu = CMainMenuManager.Inst;
        Assert.Equal(MainMenuState.MAINMENU, menu._state);
        Assert.Equal("menu", Play.Music());

        // Two passes show that the input delay on the credits starts again on each visit and is
        // not spent after the first one.
        for (int visit = 0; visit < 2; visit++)
        {
            menu.GotoCredits();
            Assert.True(menu._creditsCamera.gameObject.activeSelf);
            Assert.False(menu._mainMenuCamera.gameObject.activeSelf);
            // Any button is ignored until 0.2 s have passed, on every visit.
            Play.Tap(KeyCode.D);
            // The two taps around eight frames both fall inside the delay, so the state is still
            // CREDITS. Three more frames take it past the delay.
            Play.Frames(8);
            Play.Tap(KeyCode.D);
            Assert.Equal(MainMenuState.CREDITS, menu._state);
            Play.Frames(3);
            // A does not leave the credits; another button does.
            Play.Tap(KeyCode.S);
            Assert.Equal(MainMenuState.CREDITS, menu._state);
            Play.Tap(KeyCode.D);
            Assert.Equal(MainMenuState.MAINMENU, menu._state);
            Assert.True(menu._mainMenuCamera.gameObject.activeSelf);
            Assert.False(menu._creditsCamera.gameObject.activeSelf);
        }

        // Player select is reached directly from the main menu, not through the credits.
        menu.GotoPlayerSelect();
        Assert.Equal(MainMenuState.PLAYERSELECT, menu._state);
        Assert.True(menu._playerSelectCamera.gameObject.activeSelf);
        Assert.False(menu._mainMenuCamera.gameObject.activeSelf);
    }

    [Fact]
    public void StartFromFourDevicesJoinsFourPlayersAndTheLevelRunsASecondLater()
    {
        Example.Start();
        CMainMenuManager menu = CMainMenuManager.Inst;
        List<CPlayer> players = CLevelManager.Inst.GetPlayers();
        menu.GotoPlayerSelect();

        // Return joins the keyboard as the first player. Escape must not join anyone or undo that
        // join, so only the first slot is assigned.
        Play.Tap(KeyCode.Return);
        Play.Tap(KeyCode.Escape);
        Assert.Equal(new[] { true, false, false, false }, players.Select(p => p.IsAssigned()));
        // Each of the three pads joins by pressing Pause, filling player indices 1 to 3 in order.
        for (int pad = 1; pad <= 3; pad++)
            Play.Tap(pad, InputControlType.Pause);

        Assert.Equal(new[] { 0, 1, 2, 3 }, players.Select(p => p.GetAssignedPlayerIndex()));
        // The character numbers are sorted before the comparison, so the test only requires each
        // of characters 1 to 4 to be shown once, in any order.
        Assert.Equal(new[] { 1, 2, 3, 4 }, menu.playersSelectedAnims.Select(a => a.GetInteger("char")).OrderBy(c => c));

        // After 55 frames the menu is still open and the first player is held at y = 1. Ten frames
        // later the level has taken over and the player has started to fall.
        Play.Frames(55);
        Assert.Equal(MainMenuState.PLAYERSELECT, menu._state);
        Assert.Equal(1.0f, players[0].GetY());
        Play.Frames(10);
        Assert.Equal(MainMenuState.NONE, menu._state);
        Assert.False(menu._playerSelectCamera.gameObject.activeSelf);
        Assert.Equal("leveltheme", Play.Music());
        Assert.True(players[0].GetY() < 1.0f);
    }

    [Fact]
    public void TheFifthCoinShowsAnotherStageAndClearsTheMode()
    {
        // Play.Score takes a player number one higher than the list index, so players[1] is scored
        // as player 2.
        List<CPlayer> players = Play.StartLevel();
        StageManager[] stages = CLevelManager.Inst.stageArray;
        for (int coin = 0; coin < 4; coin++)
            Play.GrabCoin(players[1]);
        Assert.Equal(4, Play.Score(2));
        Assert.True(stages[0].gameObject.activeSelf);

        // The fifth coin is the one that swaps the stage. The first four leave stage 0 shown.
        Play.GrabCoin(players[1]);

        Assert.Equal(5, Play.Score(2));
        Assert.False(stages[0].gameObject.activeSelf);
        Assert.Single(stages, s => s.gameObject.activeSelf);
        // Every hazard of the hidden stage must be switched off, and the single coin left must sit
        // under an active parent.
        Assert.All(stages[0].GetComponent<CHazardManager>()._hazards, h => Assert.False(h.activeSelf));
        CWorldEntity coin5 = Assert.Single(CCoinManager.Inst.GetObjectList());
        Assert.True(coin5.transform.parent.gameObject.activeSelf);
        // Gravity -60, time scale 1, zero stage rotation and no player modifiers together show
        // that any active mode was cleared.
        Assert.Equal(-60.0f, PhysicsManager.Gravity);
        Assert.Equal(1.0f, Time.timeScale);
        Assert.Equal(0.0f, stages[0].transform.eulerAngles.z);
        Assert.All(players, p => Assert.False(p._bounces || p._mirrorControls || p._megaHit || p._DoubleJump));
    }

    [Fact]
    public void TheFortiethCoinShowsTheWinnerAndTheLevelIsBuiltAgainFiveSecondsLater()
    {
        List<CPlayer> players = Play.StartLevel();
        CLevelManager level = CLevelManager.Inst;
        GameObject managers = CMain.Inst.gameObject;
        // One coin goes to the first player, so the winner, players[2] with 39 coins, must beat a
        // non-zero rival.
        Play.GrabCoin(players[0]);
        for (int coin = 1; coin < 40; coin++)
            Play.GrabCoin(players[2]);

        Assert.True(level.resultsCam.activeSelf);
        Assert.Equal("credits", Play.Music());
        // The winner's face is read one frame after the results appear.
        Play.Frames(1);
        winface face = level.resultsCam.GetComponent<winface>();
        Assert.True(face.torso.activeSelf);
        Assert.False(face.fox.activeSelf || face.rabbit.activeSelf || face.fish.activeSelf);

        // The level manager is still the same after 290 frames and is replaced after 302, so the
        // reload happens in that window.
        Play.Frames(290);
        Assert.Same(level, CLevelManager.Inst);
        Play.Frames(12);
        Assert.NotSame(level, CLevelManager.Inst);
        Assert.True(level == null);
        Assert.Equal(MainMenuState.MAINMENU, CMainMenuManager.Inst._state);
        Assert.False(CLevelManager.Inst.resultsCam.activeSelf);
        // Scores start again at zero after the reload.
        Assert.Equal(0, Play.Score(3));
        // The managers live on through the reload; the reloaded scene's CMain destroys its own.
        Play.Frames(1);
        Assert.True(managers != null);
        Assert.Same(managers, CMain.Inst.gameObject);
        Assert.Same(managers, AudioManager.Inst.gameObject);
    }
}

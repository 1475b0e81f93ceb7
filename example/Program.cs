/*
 * Drives the game from standard input. Main calls Example.Start once, then reads lines until the
 * input ends, skipping blank lines and lines that start with #. Run picks the command by its first
 * word and changes the host's held keys, one of Example.Pads, the main menu or the frame count, or
 * prints the state through Show. A line whose words fail to parse, or that lacks a word, is
 * reported as not understood and reading goes on; other exceptions end the program.
 */
using System;
using System.Collections.Generic;
using InControl;
using UnityEngine;

/// <summary>
/// Starts the game and plays it from typed commands on standard input, one a line, until the input
/// ends:
///   key &lt;KeyCode&gt; down|up                   hold or let go a keyboard key
///   pad &lt;1-3&gt; &lt;InputControlType&gt; down|up     press or let go a stand-in gamepad's control
///   click start|credits                       the main menu's buttons
///   frames &lt;n&gt;                                runs n frames of 1/60 s
///   show                                      prints the state of the game
/// Lines that start with # are skipped.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Example.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so runs of spaces and trailing spaces give no empty
            // words, and a line of only spaces gives none at all.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            // Enum.Parse throws ArgumentException on an unknown name and int.Parse throws
            // FormatException on a non-number; a missing word gives IndexOutOfRangeException.
            // ArgumentOutOfRangeException is an ArgumentException, so it is caught too.
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("not understood: " + line);
            }
        }
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "key":
                Host.SetKey(Enum.Parse<KeyCode>(words[1]), Down(words[2]));
                break;
            case "pad":
                // Pad numbers count from 1, so pad 1 is Pads[0]. Enum.Parse is case-sensitive and
                // also takes a number such as 5 as the enum value.
                Example.Pads[int.Parse(words[1]) - 1].SetPressed(Enum.Parse<InputControlType>(words[2]), Down(words[3]));
                break;
            case "click":
                if (words[1] == "start")
                    CMainMenuManager.Inst.GotoPlayerSelect();
                else if (words[1] == "credits")
                    CMainMenuManager.Inst.GotoCredits();
                else
                    throw new ArgumentException(words[1]);
                break;
            case "frames":
                // A count of 0 or below runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Host.RunFrame();
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException(words[0]);
        }
    }

    /// <summary>
    /// Only the exact lowercase words pass; anything else throws rather than counting as up.
    /// </summary>
    private static bool Down(string word)
    {
        if (word != "down" && word != "up")
            throw new ArgumentException(word);
        return word == "down";
    }

    private static void Show()
    {
        Console.WriteLine("menu: " + CMainMenuManager.Inst._state);
        CLevelManager level = CLevelManager.Inst;
        CScoreManager scores = level.GetComponent<CScoreManager>();
        List<CPlayer> players = level.GetPlayers();
        for (int i = 0; i < players.Count; i++)
        {
            CPlayer player = players[i];
            string device = player.IsAssigned() ? InputManager.Devices[player.GetAssignedPlayerIndex()].Name : "none";
            // Scores are looked up by a number that counts from 1: the first player in the list
            // asks GetScore(1).
            Console.WriteLine("player " + player.name + ": position " + player.GetPos() + ", device " + device + ", score " + scores.GetScore(i + 1));
        }
        foreach (CWorldEntity coin in CCoinManager.Inst.GetObjectList())
            Console.WriteLine("coin: " + coin.GetPos());
        for (int i = 0; i < level.stageArray.Length; i++)
        {
            if (level.stageArray[i].gameObject.activeSelf)
                Console.WriteLine("stage: " + i + ", rotation " + level.stageArray[i].transform.eulerAngles.z);
        }
        // With no players, the List indexer throws ArgumentOutOfRangeException, which Main
        // catches. By then the menu, player, coin and stage lines are already printed.
        CPlayer first = players[0];
        Console.WriteLine("gravity " + PhysicsManager.Gravity + ", time scale " + Time.timeScale + ", bounce " + first._bounces
            + ", mirror " + first._mirrorControls + ", mega punch " + first._megaHit + ", double jump " + first._DoubleJump);
        AudioSource music = AudioManager.Inst.GetComponentInChildren<AudioSource>();
        Console.WriteLine("music: " + (music.isPlaying ? music.clip.name : "none"));
        winface face = level.resultsCam.GetComponent<winface>();
        string shown = "none";
        // The last active face in the order fox, rabbit, torso, fish wins; none stays when all are
        // inactive.
        foreach (GameObject candidate in new[] { face.fox, face.rabbit, face.torso, face.fish })
        {
            if (candidate.activeSelf)
                shown = candidate.name;
        }
        Console.WriteLine("results: " + (level.resultsCam.activeSelf ? "on" : "off") + ", face " + shown);
    }
}

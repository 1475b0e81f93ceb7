using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the game: the project's layers and assets, the scene (level 0) built
/// in code, and three stand-in gamepads beside the keyboard.
/// </summary>
public static class Example
{
    public const int TERRAIN_LAYER = 8;
    public const int PLAYER_LAYER = 9;

    /// <summary>
    /// The stand-in gamepads, pads 1 to 3; their controls are pressed with SetPressed.
    /// </summary>
    public static InputDevice[] Pads;

    /// <summary>
    /// A fresh host: settings, assets and gamepads, then a frame at whose end the scene is built,
    /// and the scene's first frame, in which its scripts start.
    /// </summary>
    public static void Start()
    {
        Host.Clear();
        Host.SetLayerName(TERRAIN_LAYER, "TerrainCollision");
        Host.SetLayerName(PLAYER_LAYER, "Player");

        // The sounds are missing art: blank placeholder clips under the names the game plays.
        string[] sounds = { "floor", "jump", "swing", "hit", "swap" };
        int[] counts = { 2, 6, 5, 3, 5 };
        for (int s = 0; s < sounds.Length; s++)
        {
            for (int i = 1; i <= counts[s]; i++)
                Host.AddAsset(sounds[s] + i, new AudioClip());
        }
        foreach (string music in new[] { "menu", "leveltheme", "credits" })
            Host.AddAsset(music, new AudioClip());

        GameObject coin = new GameObject("Coin");
        coin.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        coin.AddComponent<CCoin>();
        Host.AddAsset("Coin", coin);

        InputManager.Devices.Clear();
        Pads = new InputDevice[3];
        for (int i = 0; i < Pads.Length; i++)
        {
            Pads[i] = new InputDevice("Gamepad " + (i + 1), "Stand-in gamepad " + (i + 1));
            InputManager.AttachDevice(Pads[i]);
        }

        Host.RegisterLevel(0, BuildScene);
        Application.LoadLevel(0);
        Host.RunFrame();
        Host.RunFrame();
    }

    /// <summary>
    /// Level 0. Scripts update in the order they are made here.
    /// </summary>
    private static void BuildScene()
    {
        GameObject managers = new GameObject("MANAGERS");
        CMain main = managers.AddComponent<CMain>();
        main.InitializeManagers();
        main.BuildWorldTree();

        GameObject level = new GameObject("Level");
        List<CPlayer> players = new List<CPlayer>
        {
            MakePlayer("Fox", -9.0f),
            MakePlayer("Rabbit", -6.0f),
            MakePlayer("Torso", 6.0f),
            MakePlayer("Fish", 8.3f)
        };
        level.AddComponent<CScoreManager>();
        level.AddComponent<CModeManager>();
        CLevelManager levelManager = level.AddComponent<CLevelManager>();
        levelManager._playerRefs = players;
        new GameObject("CoinManager").AddComponent<CCoinManager>();
        for (int i = 0; i < levelManager.stageArray.Length; i++)
        {
            levelManager.stageArray[i] = MakeStage(i);
            levelManager.hazardManager[i] = levelManager.stageArray[i].GetComponent<CHazardManager>();
            levelManager.stageArray[i].gameObject.SetActive(i == 0);
        }

        // Made before the menu, so that a join is seen by the menu in the same frame.
        CPlayerAssignmentManager assignment = new GameObject("PlayerAssignment").AddComponent<CPlayerAssignmentManager>();
        assignment._players = new List<CPlayer>(players);

        CMainMenuManager menu = new GameObject("MainMenu").AddComponent<CMainMenuManager>();
        menu._mainMenuCamera = MakeCamera("MainMenuCamera", true);
        menu._playerSelectCamera = MakeCamera("PlayerSelectCamera", false);
        menu._creditsCamera = MakeCamera("CreditsCamera", false);
        menu.firstButton = MakeChild("StartButton", menu._mainMenuCamera.transform, Vector3.zero).AddComponent<Button>();
        menu.creditsButton = MakeChild("CreditsButton", menu._mainMenuCamera.transform, Vector3.zero).AddComponent<Button>();
        for (int i = 0; i < menu.playersSelectedAnims.Length; i++)
            menu.playersSelectedAnims[i] = MakeChild("Selected" + i, menu._playerSelectCamera.transform, Vector3.zero).AddComponent<Animator>();

        GameObject results = new GameObject("ResultsCamera");
        results.AddComponent<Camera>();
        winface face = results.AddComponent<winface>();
        face.fox = MakeChild("FoxFace", results.transform, Vector3.zero);
        face.rabbit = MakeChild("RabbitFace", results.transform, Vector3.zero);
        face.torso = MakeChild("TorsoFace", results.transform, Vector3.zero);
        face.fish = MakeChild("FishFace", results.transform, Vector3.zero);
        foreach (GameObject shown in new[] { face.fox, face.rabbit, face.torso, face.fish })
            shown.SetActive(false);
        results.SetActive(false);
        levelManager.resultsCam = results;
    }

    /// <summary>
    /// A 1x1 player standing on the floor at x, with a hurt box, and a hit box in front of its
    /// sprite that the push clip switches on.
    /// </summary>
    private static CPlayer MakePlayer(string name, float x)
    {
        GameObject go = new GameObject(name);
        go.tag = "Player";
        go.layer = PLAYER_LAYER;
        go.transform.position = new Vector3(x, 1.0f, 0.0f);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Renderer>();
        CCollisionBox hurtBox = go.AddComponent<CCollisionBox>();
        hurtBox._boxType = CollisionBoxType.HURTBOX;
        hurtBox._isActive = true;

        GameObject sprite = MakeChild("Sprite", go.transform, Vector3.zero);
        sprite.AddComponent<CGameObject>();
        Animator animator = sprite.AddComponent<Animator>();
        GameObject hit = MakeChild("HitBox", sprite.transform, new Vector3(0.75f, 0.0f, 0.0f));
        hit.layer = PLAYER_LAYER;
        hit.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        hit.AddComponent<Renderer>();
        CCollisionBox hitBox = hit.AddComponent<CCollisionBox>();
        hitBox._boxType = CollisionBoxType.HITBOX;

        go.AddComponent<CCollisionHandler>()._handlerType = HandlerType.PLAYER;
        // The vertical speeds are off whole numbers: with a fixed 1/60 s frame and gravity -60, a
        // whole-number speed reaches exactly 0 at the top of a jump, and a move of 0 counts as
        // standing on ground (RaycastCollisionDetection2D), so the player would stop in the air.
        CPlayer player = go.AddComponent<CPlayer>();
        player._moveSpeed = 6.0f;
        player._jumpSpeed = 20.5f;
        player._smallJumpSpeed = 7.5f;
        player._knockBackForceY = 10.5f;

        PushClip push = sprite.AddComponent<PushClip>();
        push._player = player;
        push._animator = animator;
        push._hitBox = hitBox;
        return player;
    }

    /// <summary>
    /// A room 5 units high built about the stage's own transform at its middle (0, 2.5), so that
    /// flip mode's half turn leaves a whole room in the same place: a floor from x -12 to 12 with
    /// its top at y 0, a ceiling that mirrors it, walls that reach both, a solid platform (x -8 to
    /// -4) and a one-way platform (x 4 to 8) from y 2.5 to 3, a slope rising to the right wall, coin
    /// points just over the floor that a full jump reaches with the stage turned, and two hazard
    /// blocks at y 3, off until CLevelManager switches them on. Each stage lifts its platforms and
    /// hazards by a quarter unit more than the one before; nothing turns into the lowest unit,
    /// where the players stand.
    /// </summary>
    private static StageManager MakeStage(int index)
    {
        GameObject stage = new GameObject("Stage" + index);
        stage.transform.position = new Vector3(0.0f, 2.5f, 0.0f);
        float lift = index * 0.25f;
        MakeTerrain("Floor", stage.transform, new Vector3(0.0f, -3.0f, 0.0f), new Vector2(24.0f, 1.0f), 0.0f);
        MakeTerrain("Ceiling", stage.transform, new Vector3(0.0f, 3.0f, 0.0f), new Vector2(24.0f, 1.0f), 0.0f);
        MakeTerrain("LeftWall", stage.transform, new Vector3(-12.5f, 0.0f, 0.0f), new Vector2(1.0f, 7.0f), 0.0f);
        MakeTerrain("RightWall", stage.transform, new Vector3(12.5f, 0.0f, 0.0f), new Vector2(1.0f, 7.0f), 0.0f);
        MakeTerrain("Platform", stage.transform, new Vector3(-6.0f, 0.25f + lift, 0.0f), new Vector2(4.0f, 0.5f), 0.0f);
        MakeTerrain("OneWayPlatform", stage.transform, new Vector3(6.0f, 0.25f + lift, 0.0f), new Vector2(4.0f, 0.5f), 0.0f).tag = "OneWayPlatform";
        MakeTerrain("Slope", stage.transform, new Vector3(10.5f, -2.5f, 0.0f), new Vector2(4.0f, 1.0f), 25.0f);

        StageManager stageManager = stage.AddComponent<StageManager>();
        stageManager._pointlist = new List<GameObject>();
        foreach (float x in new[] { -3.0f, 0.0f, 3.0f })
            stageManager._pointlist.Add(MakeChild("CoinPoint", stage.transform, new Vector3(x, -1.5f, 0.0f)));

        CHazardManager hazards = stage.AddComponent<CHazardManager>();
        hazards._hazards = new List<GameObject>
        {
            MakeTerrain("Hazard", stage.transform, new Vector3(-1.5f, 0.5f + lift, 0.0f), new Vector2(1.0f, 0.5f), 0.0f),
            MakeTerrain("Hazard", stage.transform, new Vector3(1.5f, 0.5f + lift, 0.0f), new Vector2(1.0f, 0.5f), 0.0f)
        };
        foreach (GameObject hazard in hazards._hazards)
            hazard.SetActive(false);
        return stageManager;
    }

    private static GameObject MakeTerrain(string name, Transform stage, Vector3 position, Vector2 size, float angle)
    {
        GameObject terrain = MakeChild(name, stage, position);
        terrain.layer = TERRAIN_LAYER;
        terrain.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle);
        terrain.AddComponent<BoxCollider2D>().size = size;
        return terrain;
    }

    private static Camera MakeCamera(string name, bool active)
    {
        GameObject go = new GameObject(name);
        Camera camera = go.AddComponent<Camera>();
        go.SetActive(active);
        return camera;
    }

    private static GameObject MakeChild(string name, Transform parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        child.transform.localPosition = localPosition;
        return child;
    }
}

/*
 * Keeps one CMain across scene loads and builds the scene setup on request. Awake keeps the first
 * instance and destroys the GameObject of any later one. BuildWorldTree creates the OBJECTS
 * hierarchy and makes sure a main camera exists under it. InitializeManagers renames this
 * GameObject to MANAGERS and adds each missing manager component to it. Awake calls neither of
 * these; each sets its own flag and then calls DisplaySetupFinishConsoleMsg, so the completion log
 * appears only after both have run, in either order.
 */
using UnityEngine;
using System;

public class CMain : MonoBehaviour {
    //Singleton
    private static CMain _Inst;

    //Variables
    private GameObject _managerObject;
    /// <summary>
    /// Set at the end of InitializeManagers; together with the tree flag it gates the completion
    /// message.
    /// </summary>
    private bool allManagersLoaded = false;
    private bool _worldTreeInitialized = false;

    //Properties
    public static CMain Inst
    {
        get
        {
            return _Inst;
        }
    }

    public bool AllManagersLoaded
    {
        get
        {
            return allManagersLoaded;
        }
    }

    public bool WorldTreeInitialized
    {
        get
        {
            return _worldTreeInitialized;
        }
    }

    //Methods
    void Awake()
    {
        // A duplicate, such as one in a newly loaded scene, destroys its whole GameObject and
        // returns before touching Inst, so the first CMain survives.
        if (Inst != null && Inst != this)
        {
            Debug.Log("CMain Instance Found. Destroying new one. This is not an error and most likely because the scene changed.");
            Destroy(this.gameObject);
            return;
        }
        else
        {
            _Inst = this;
            // Keeps this GameObject, and the manager components later added to it, across scene
            // loads.
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public void BuildWorldTree()
    {
        // Each call creates a new hierarchy, so calling twice leaves two OBJECTS roots.
        GameObject objects = new GameObject("OBJECTS");
        objects.transform.position = Vector3.zero;

        //UI ------------------------------
        GameObject ui = new GameObject("UI");
        ui.transform.position = Vector3.zero;
        ui.transform.parent = objects.transform;

        //STATIC---------------------------
        GameObject staticC = new GameObject("STATIC");
        staticC.transform.position = Vector3.zero;
        staticC.transform.parent = objects.transform;
        // Only this container is marked static; children added later keep their own flag.
        staticC.isStatic = true;

        //DYNAMIC--------------------------
        GameObject dynamic = new GameObject("DYNAMIC");
        dynamic.transform.position = Vector3.zero;
        dynamic.transform.parent = objects.transform;

        GameObject cam = new GameObject("Cameras");
        cam.transform.position = Vector3.zero;
        cam.transform.parent = dynamic.transform;

        // Camera.main finds an enabled camera tagged MainCamera, so the new camera is tagged
        // before the lines below reach it through Camera.main.
        if (Camera.main == null)
        {//create default camera

            GameObject defaultCam = new GameObject("Main Camera");
            defaultCam.AddComponent<Camera>();
            defaultCam.AddComponent<AudioListener>();
            defaultCam.tag = "MainCamera";

            // Orthographic with a half-height of 8 units, far clip 256, placed 10 units back on z,
            // facing the z = 0 plane.
            Camera.main.isOrthoGraphic = true;
            Camera.main.farClipPlane = 256;
			Camera.main.orthographicSize = 8.0f;
            Camera.main.transform.position = Vector3.back * 10.0f;
        }

        // An existing main camera is also moved under Cameras; assigning Transform.parent keeps
        // its world position.
        Camera.main.transform.parent = cam.transform;

        GameObject lc = new GameObject("LevelContainer");
        lc.transform.position = Vector3.zero;
        lc.transform.parent = dynamic.transform;

        _worldTreeInitialized = true;

        Debug.Log("MAIN: Object Hierarchy built.");
        DisplaySetupFinishConsoleMsg();
    }

    public void InitializeManagers()
    {
        // Managers live on this persistent GameObject so they survive scene loads with it.
        _managerObject = this.gameObject;
        _managerObject.name = "MANAGERS";

        LoadTimeKeeper();
        LoadPhysics();
        // InControl's manager is added before CInput, whose Update reads
        // InputManager.ActiveDevice.
        LoadIncontrol();
        LoadInput();
        LoadAudio();

        allManagersLoaded = true;

        Debug.Log("MAIN: Managers Initialized. Changing name to MANAGERS.");
        DisplaySetupFinishConsoleMsg();
    }

    private void LoadTestManager()
    {
        TestManager test = FindObjectOfType(typeof(TestManager)) as TestManager;
        if (test == null)
            test = _managerObject.AddComponent<TestManager>();
    }

    private void LoadTimeKeeper()
    {
        // Each loader reuses an instance already in the scene, wherever it sits, and adds one to
        // this GameObject only when none is found.
        TimeKeeper time = FindObjectOfType(typeof(TimeKeeper)) as TimeKeeper;
        if (time == null)
            time = _managerObject.AddComponent<TimeKeeper>();
    }

    private void LoadPhysics()
    {
        PhysicsManager pm = FindObjectOfType(typeof(PhysicsManager)) as PhysicsManager;
        if (pm == null)
            pm = _managerObject.AddComponent<PhysicsManager>();
    }

    private void LoadInput()
    {
        CInput input = FindObjectOfType(typeof(CInput)) as CInput;
        if (input == null)
            input = _managerObject.AddComponent<CInput>();
    }

    private void LoadIncontrol()
    {
        InControl.InControlManager incm = FindObjectOfType(typeof(InControl.InControlManager)) as InControl.InControlManager;
        if (incm == null)
        {
            incm = _managerObject.AddComponent<InControl.InControlManager>();
            // Only a newly added manager has its custom profiles replaced by the KeyboardProfile
            // class name; an existing one keeps its own list.
            incm.customProfiles.Clear();
            incm.customProfiles.Add("CustomProfile.KeyboardProfile");
        }
    }

    private void LoadAudio()
    {
        AudioManager am = FindObjectOfType(typeof(AudioManager)) as AudioManager;
        if (am == null)
            am = _managerObject.AddComponent<AudioManager>();
    }

    private void DisplaySetupFinishConsoleMsg()
    {
        // Logs from whichever setup method finishes second, and again on any later call of either.
        if (allManagersLoaded && WorldTreeInitialized)
        {
            Debug.Log("Initial Setup Complete!\nRemember to add any manager under the " + this.gameObject.name + " GameObject to control game flow. These won't be destroyed when changing scenes.");
        }
    }
}

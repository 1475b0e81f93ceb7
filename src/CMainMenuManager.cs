/*
 * Runs the main menu as a state machine over MainMenuState, switching which camera is active for
 * the menu, player select and credits. GotoPlayerSelect and GotoCredits enter those states. Update
 * then counts player selections and gives each player a distinct random character. After four
 * selections it waits one second and starts the level. In credits, a short delay passes before a
 * button returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CMainMenuManager : MonoBehaviour {

    static CMainMenuManager _inst;
    public static CMainMenuManager Inst {
        get { return _inst; }
    }

    public MainMenuState _state;

    public Button firstButton;
    public Button creditsButton;
    public Camera _mainMenuCamera;
    public Camera _playerSelectCamera;
    public Camera _creditsCamera;
    public Animator[] playersSelectedAnims = new Animator[4];

    int numOfPlayersSelected = 0;
    /// <summary>
    /// Marks which of the four characters are taken; index i stands for character i + 1 as returned
    /// by GetRandomCharacter.
    /// </summary>
    bool[] _playerCharacters = new bool[4];
    CChrono waitChrono;
    CChrono selectWaitChrono;
    bool canSelect = true;


    void Awake() {
        _inst = this;
        // Sets the time scale back to 1 so time-based updates in the menu run at normal speed.
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start () {        
        _state = MainMenuState.MAINMENU;
        waitChrono = new CChrono(1);
        selectWaitChrono = new CChrono(0.2f);
        AudioManager.Inst.PlayMusic("menu", true, default(Vector3));
    }

    // Update is called once per frame
    void Update () {
        if (_state == MainMenuState.NONE) {

        }
        else if (_state == MainMenuState.PLAYERSELECT) {
            // Once all four players have selected, the one-second waitChrono must lap before the
            // level starts; the NONE state then stops all menu handling.
            if (numOfPlayersSelected == 4) {
                waitChrono.Tick();
                if (waitChrono.Lap()) {
                    AudioManager.Inst.StopMusic();
                    AudioManager.Inst.PlayMusic("leveltheme", true, default(Vector3));
                    CLevelManager.Inst.Activate();
                    _playerSelectCamera.gameObject.SetActive(false);
                    _state = MainMenuState.NONE;
                } 
            }
            else {
                if (CPlayerAssignmentManager.Inst.WasSelectedThisFrame()) {
                    int playerNum = CPlayerAssignmentManager.Inst.GetLastPlayerSelected();
                    int character = GetRandomCharacter();
                    // playerNum indexes playersSelectedAnims, which holds four animators.
                    SetPlayerSprite(playerNum, character);
                    Debug.Log(playerNum + " " + character);
                    numOfPlayersSelected++;
                }
            }
        }
        else if (_state == MainMenuState.CREDITS) {
            // GotoCredits clears canSelect, so the 0.2-second selectWaitChrono must lap before any
            // input is read here.
            if (!canSelect) {
                selectWaitChrono.Tick();
                if(selectWaitChrono.Lap()) {
                    canSelect = true;
                }
            }
            else {
                // A first press of A is ignored here, so only other buttons return to the main
                // menu.
                if(CInput.Inst.GetAnyButtonDown() && !CInput.Inst.FirstPress_A()) {
                    _mainMenuCamera.gameObject.SetActive(true);
                    _creditsCamera.gameObject.SetActive(false);
                    _state = MainMenuState.MAINMENU;
                }
            }
        }
    }
       
    void SetPlayerSprite(int playernum, int character) {        
        playersSelectedAnims[playernum].SetInteger("char", character);
    }

    public int GetRandomCharacter() {
        int tmp = 0;
        bool loop = true;
        while (loop) {
            // Draws an index up to Length - 1 and redraws while that slot is taken; selection
            // stops at four players, so a free slot remains for each call.
            tmp = CMath.RandomIntBetween(0, _playerCharacters.Length - 1);
            loop = _playerCharacters[tmp];
        }
        _playerCharacters[tmp] = true;
        // Returns the 1-based character, which is the value set on the animator's char parameter;
        // for example, index 2 gives character 3.
        return ++tmp;
    }

    void ResetPlayersSelected() {
        for(int i = 0; i < 4; i++) {
            _playerCharacters[i] = false;
        }
    }

    public void GotoPlayerSelect() {
        _state = MainMenuState.PLAYERSELECT;
        _playerSelectCamera.gameObject.SetActive(true);
        _mainMenuCamera.gameObject.SetActive(false);
    }

    public void GotoCredits() {
        Debug.Log("tocredits");
        _state = MainMenuState.CREDITS;        
        _creditsCamera.gameObject.SetActive(true);
        _mainMenuCamera.gameObject.SetActive(false);
        // Starts the credits input delay handled in the CREDITS branch of Update.
        canSelect = false;
    }
}

/*
 * Runs a round as a singleton: once Activate is called, each frame it updates every player and the
 * coin manager, and it turns coin grabs into score, new coins and stage changes. A grab only
 * records score and raises a flag. The next Update counts the coin, and then either spawns another
 * coin with a random mode and hazards or, every _coinsPerLevel coins, clears the coins, stops the
 * mode and moves to a different random stage. When the round total reaches _maxCoins, it switches
 * to the results camera and music, waits on a 5.0 CChrono, then reloads the scene. It also sets
 * player flags and stage flips on behalf of modes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLevelManager : MonoBehaviour 
{
    private static CLevelManager _inst;
    public static CLevelManager Inst { get { return _inst; } }

    private int _state;
    private int STATE_PLAY = 0;
    private int STATE_RESULTS = 1;

    /// <summary>
    /// Coins collected this round across all stages, compared with _maxCoins in Update, while
    /// _currentLevelCoinGathered counts only the current stage and is reset on each stage change.
    /// </summary>
    private int _maxCoinsGathered;

    public int _maxCoins = 40;

    public int _coinsPerLevel = 5;

    /// <summary>
    /// Used to index both stageArray and hazardManager, so the two arrays must line up entry for
    /// entry.
    /// </summary>
    private int _activeStage;

    #region start/stop
    public void Activate()
    {
        _canupdate = true;
    }
    public void Deactivate()
    {
        _canupdate = false;
    }
    #endregion

    #region player assignment
    /// <summary>
    /// The _playerRefs slots are fixed: 0 fox, 1 rabbit, 2 torso, 3 fish. The index argument
    /// becomes that player's controller index.
    /// </summary>
    public void AssignRabbit(int index)
    {
        _playerRefs[1].SetAssigned(true, index);
    }
    public void AssignFox(int index)
    {
        _playerRefs[0].SetAssigned(true, index);
    }
    public void AssignTorso(int index)
    {
        _playerRefs[2].SetAssigned(true, index);
    }
    public void AssignFish(int index)
    {
        _playerRefs[3].SetAssigned(true, index);
    }
    #endregion

    public List<CPlayer> _playerRefs;
    private CScoreManager _scoreManager; 
    private CModeManager _modeManager;
    public StageManager[] stageArray = new StageManager[3];
    public CHazardManager[] hazardManager = new CHazardManager[3];
    private int _currentLevelCoinGathered = 0;
    private bool _checkNewCoin;
    public void ChangeStage()
    {
        hazardManager[_activeStage].DeactivateAll();
        stageArray[_activeStage].gameObject.SetActive(false);

        int randStage = getRandomStage(); // gets a new random stage

        stageArray[randStage].gameObject.SetActive(true);
        _activeStage = randStage;
    }
    public void StartStage()
    {
        int randStage = CMath.RandomIntBetween(0, stageArray.Length - 1);
        stageArray[randStage].gameObject.SetActive(true);
        _activeStage = randStage;
    }
    public void StopStage()
    {
        CCoinManager.Inst.Clear();
        stageArray[_activeStage].gameObject.SetActive(false);
    }
    private int getRandomStage()
    {
        // Redraws until the index differs from _activeStage, so stageArray needs at least two
        // entries for this loop to finish.
        int rand = _activeStage;
        while(rand == _activeStage)
        {
            rand = CMath.RandomIntBetween(0, stageArray.Length - 1);
        }
        return rand;
    }
    private bool _canupdate = false;


    public GameObject resultsCam;
    CChrono _waitChrono;

    
	// Awake
	private void Awake ()
    {
        _inst = this;
		return;			
	}	
	private void Start ()
    {
        for(int i = 0; i < _playerRefs.Count; i++)
        {
            _playerRefs[i].APIInit();
        }
        _scoreManager = GetComponent<CScoreManager>();
        SpawnRandomCoin();
        _modeManager = GetComponent<CModeManager>();
    }

    public List<CPlayer> GetPlayers()
    {
        return _playerRefs;
    }
    public void PlayerGrabbedCoin(int playerIndex)
    {
        // SetScore takes 1-based player numbers, hence the +1: playerIndex 0 adds to
        // scoreArray[0].
        _scoreManager.SetScore(playerIndex+1, 1);
        int rand = CMath.RandomIntBetween(1,5); //activate 1 of 5 coin grab SFX
        AudioManager.Inst.PlaySFX("swap" + rand, false, GetPlayers()[playerIndex].transform);
        // CheckNewCoin then runs from Update, after all players and the coin manager have updated
        // that frame.
        _checkNewCoin = true;
    }
    private void CheckNewCoin()
    {
        _currentLevelCoinGathered++;
        _maxCoinsGathered++;


        // With _coinsPerLevel 5: grabs 1 to 4 spawn a coin and reroll the mode and hazards. Grab 5
        // clears the coins, resets the counter, stops the mode, switches stage and spawns the
        // first coin there.
        if (_currentLevelCoinGathered >= _coinsPerLevel)
        {
            CCoinManager.Inst.Clear();
            _currentLevelCoinGathered = 0;
            _modeManager.StopMode();
            ChangeStage();
            SpawnRandomCoin();
        }
        else
        {
            SpawnRandomCoin();
            _modeManager.SetRandomMode();
            hazardManager[_activeStage].ActiveRandomHazards();
        }
        _checkNewCoin = false;
    }

    private void SpawnRandomCoin()
    {
        CCoinManager.Inst.SpawnCoin(GetRandomCoinPos(), stageArray[_activeStage].transform);
    }
    private Vector3 GetRandomCoinPos()
    {
        return stageArray[_activeStage].GetRandomPoint();
    }

    public void FlipCurrentLevel()
    {
        // Keeps the x and y Euler angles and sets z to 180, turning the active stage upside down.
        // ResetFlip sets z back to 0.
        Vector3 invertedRotation = new Vector3(stageArray[_activeStage].transform.eulerAngles.x, stageArray[_activeStage].transform.eulerAngles.y, 180.0f);
        stageArray[_activeStage].transform.eulerAngles = invertedRotation;
    }
    public void ResetFlip()
    {

        Vector3 resetRotation = new Vector3(stageArray[_activeStage].transform.eulerAngles.x, stageArray[_activeStage].transform.eulerAngles.y, 0.0f);
        stageArray[_activeStage].transform.eulerAngles = resetRotation;
    }

    public void SetBouncyPlayers(bool bounce)
    {
        foreach(CPlayer player in _playerRefs)
        {
            player._bounces = bounce;
        }
    }
    public void SetMirrorController(bool mirror)
    {
        foreach(CPlayer player in _playerRefs)
        {
            player._mirrorControls = mirror;
        }
    }
    public void SetMegaPunch(bool punch)
    {
        foreach(CPlayer player in _playerRefs)
        {
            player._megaHit = punch;
        }
    }
    public void SetDoubleJump(bool doubleJump)
    {
        foreach(CPlayer player in _playerRefs)
        {
            player._DoubleJump = doubleJump;
        }
    }
	// Update
	private void Update ()
    {
        if (!_canupdate)
            return;

        if(_state == STATE_PLAY)
        {
            for(int i = 0; i < _playerRefs.Count; i++)
            {
                _playerRefs[i].APIUpdate();
            }
            CCoinManager.Inst.APIUpdate();


            // Runs before the _maxCoins check, so the coin that reaches the limit still causes its
            // respawn or stage change in the same frame.
            if(_checkNewCoin)
                CheckNewCoin();

            // With _maxCoins 40 and _coinsPerLevel 5, the 40th coin is the fifth on the eighth
            // stage played.
            if(_maxCoinsGathered >= _maxCoins)
            {
                AudioManager.Inst.StopMusic();
                resultsCam.SetActive(true);
                _state = STATE_RESULTS;
                AudioManager.Inst.PlayMusic("credits");
                _waitChrono = new CChrono(5.0f);
                
            }
        }
        else if(_state == STATE_RESULTS)
        {
            _waitChrono.Tick();

            if(_waitChrono.Lap())
            {
                // Reloading the loaded scene recreates this manager, so scores, counters and
                // _state start again from their initial values.
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        

	}	
}

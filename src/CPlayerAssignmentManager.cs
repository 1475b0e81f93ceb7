/*
 * During player select, each Start press fills the first unassigned player slot and binds it to
 * the device that pressed. A device that is already bound is refused. WasSelectedThisFrame and
 * GetLastPlayerSelected report which slot was just filled.
 */
using UnityEngine;
using System.Collections.Generic;
public class CPlayerAssignmentManager : MonoBehaviour 
{
    private static CPlayerAssignmentManager _inst;
    public static CPlayerAssignmentManager Inst { get { return _inst; } }



    public List<CPlayer> _players;
    private List<int> controllersAssigned = new List<int>();
    private int _lastPlayerSelected;
    private bool _wasSelectedThisFrame;
    // Use this for initialization
    void Awake()
    {
        _inst = this;
        controllersAssigned.Clear();
        return;
    }

    void Update()
    {
        // This is cleared every frame, before the menu check, so it only reports an assignment
        // made in this frame's Update.
        _wasSelectedThisFrame = false;
        if(CMainMenuManager.Inst._state != MainMenuState.PLAYERSELECT)
            return;

        if(CInput.Inst.FirstPressStart())
        {
            for(int p = 0; p < _players.Count; p++)
            {
                if(_players[p].IsAssigned())
                    continue;
                int currentDevice = CInput.Inst.GetActiveDeviceIndex();

                bool alreadyAssigned = false;
                for(int i = 0; i < controllersAssigned.Count; i++)
                {
                    if(controllersAssigned[i] == currentDevice)
                        alreadyAssigned = true;
                }
                // A device already in controllersAssigned ends the press with no assignment. The
                // return also stops one press from filling several slots.
                if(alreadyAssigned)
                    return;

                _players[p].SetAssigned(true, currentDevice);
                controllersAssigned.Add(currentDevice);
                _wasSelectedThisFrame = true;
                _lastPlayerSelected = p;
                return;
            }
        }
    }

    public int GetLastPlayerSelected()
    {
        return _lastPlayerSelected;
    }

    public bool WasSelectedThisFrame()
    {
        return _wasSelectedThisFrame;
    }

    public void RegisterPlayer(CPlayer newPlayer)
    {
        _players.Add(newPlayer);
    }
}

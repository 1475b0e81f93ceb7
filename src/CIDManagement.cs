/*
 * Hands out increasing IDs from 0: the first call returns 0, the next 1; Reset starts again at 0.
 */
using UnityEngine;

public class CIDManagement {
    private int _currentID;

    public CIDManagement()
    {
        _currentID = 0;
    }

    public int GenerateID()
    {
        _currentID++;
        return _currentID - 1;
    }

    public void Reset()
    {
        _currentID = 0;
    }
}

/*
 * Holds a stage's spawn points and returns a random one, never the same index twice in a row.
 */
using UnityEngine;
using System.Collections.Generic;
public class StageManager : MonoBehaviour 
{
    public List<GameObject> _pointlist;
    private int _lastPointGiven;

    public void points()
    {
        if(CInput.Inst.FirstPress_Up())
        {
            GetRandomPoint();
        }
    }

    public Vector3 GetRandomPoint()
    {
        // _lastPointGiven starts at 0, so the first draw never picks index 0.
        int rand = _lastPointGiven;
        while(rand == _lastPointGiven)
        {
            rand = CMath.RandomIntBetween(0, _pointlist.Count - 1);
        }
        _lastPointGiven = rand;
        
        return _pointlist[rand].transform.position;
    }
}

/*
 * Singleton entity manager: the first instance to wake becomes Inst and runs the base setup, while
 * Start and APIInit do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CEnemyManager : CWorldEntityManager {
    
    private static CEnemyManager _Inst;

    //Debug
    public List<CDictionaryEntry> _debugPrefabList;

    //Properties
    public static CEnemyManager Inst
    {
        get
        {
            return _Inst;
        }
    }

    //Methods
    public override void Awake()
    {
        // A later instance removes only this component, and skips base.Awake.
        if (_Inst != null)
            Destroy(this);
        else
        {
            _Inst = this;
            base.Awake();
        }  
    }

    public override void Start()
    {
        
    }

    public override void APIInit()
    {

    }

}

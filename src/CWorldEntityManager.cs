/*
 * Owns a list of world entities, gives each an ID from its CIDManagement as it registers, updates
 * them every APIUpdate, and destroys those that report dead. Clear marks every entity dead,
 * destroys them and restarts IDs, and Destroy does the same through Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class CWorldEntityManager : CManager {

    public Transform _enemyContainer;
    public List<CWorldEntity> _objectList;

    public int _initialSize = 5;

    protected CIDManagement _IDManager;

    public override void Awake()
    {
        // A list filled in the inspector is kept; its entities get no ID unless registered.
        if (_objectList == null)
            _objectList = new List<CWorldEntity>();

        _IDManager = new CIDManagement();
    }

    public override void Start()
    {
        
    }

    public override void APIInit()
    {
        
    }

    public List<CWorldEntity> GetObjectList()
    {
        return _objectList;
    }

    public override void APIUpdate()
    {
        // Walks backward so RemoveAt does not shift entities not yet visited; entities registered
        // during the loop wait until the next call.
        for (int i = _objectList.Count - 1; i >= 0; i--)
        {
            CWorldEntity e = _objectList[i];

            e.APIUpdate();

            if (e.IsDead())
            {
                Destroy(e.gameObject);
                _objectList.RemoveAt(i);
            }
        }
    }

    public void RegisterWorldEntity(CWorldEntity newEntity)
    {
        newEntity.RegisterID(_IDManager.GenerateID());
        _objectList.Add(newEntity);
    }

    public override void Clear()
    {
        for (int i = 0; i < _objectList.Count; i++)
        {
            CWorldEntity e = _objectList[i];
            e.SetDead(true);
            Destroy(e.gameObject);
        }

        _objectList.Clear();

        // IDs restart at 0, so new entities may reuse IDs of destroyed ones.
        _IDManager.Reset();
    }

    public override void Destroy()
    {
        Clear();
    }
}

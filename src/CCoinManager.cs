/*
 * Keeps one instance reachable through Inst and spawns coins from the Coin resource prefab,
 * calling APIInit on each and adding it to the inherited object list.
 */
using UnityEngine;

public class CCoinManager : CWorldEntityManager {
    static CCoinManager _Inst;
    public static CCoinManager Inst {
        get { return _Inst; }
    }

    GameObject coinPrefab;

    public CCoinManager() : base() {        
    }

    public override void Awake() {
        coinPrefab = Resources.Load("Coin") as GameObject;
        // A later duplicate removes only this component; base Awake runs only for the kept
        // instance.
        if (_Inst != null) {
            Destroy(this);
        }
        else {
            _Inst = this;
            base.Awake();
        }
    }

    public void SpawnCoin(Vector3 pos, Transform parent) {
        GameObject go = Instantiate(coinPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = parent.transform;
        go.transform.position = pos;
        CCoin coin = go.GetComponent<CCoin>();
        coin.APIInit();
        _objectList.Add(coin);
    }
}

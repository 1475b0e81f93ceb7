using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hazards of one stage, set in the scene. CLevelManager switches a random one on with each
/// new mode and all of them off when the stage changes.
/// </summary>
public class CHazardManager : MonoBehaviour
{
    public List<GameObject> _hazards;

    public void ActiveRandomHazards()
    {
        _hazards[CMath.RandomIntBetween(0, _hazards.Count - 1)].SetActive(true);
    }

    public void DeactivateAll()
    {
        for (int i = 0; i < _hazards.Count; i++)
        {
            _hazards[i].SetActive(false);
        }
    }
}

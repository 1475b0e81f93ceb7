/*
 * Shows the top scorer's face. GetHighestPlayer's index picks from fox, rabbit, torso, fish,
 * matching CLevelManager's player slot order.
 */
using UnityEngine;

public class winface : MonoBehaviour {

    public GameObject rabbit;
    public GameObject fox;
    public GameObject torso;
    public GameObject fish;

	void Start () 
    {
        CScoreManager scoreManager = CLevelManager.Inst.gameObject.GetComponent<CScoreManager>();
        int player = scoreManager.GetHighestPlayer();       
        GameObject[] faces = { fox, rabbit, torso, fish };
        faces[player].SetActive(true);
	}
	void Update () {
	
	}
}

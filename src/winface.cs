using UnityEngine;

public class winface : MonoBehaviour {

    public GameObject rabbit;
    public GameObject fox;
    public GameObject torso;
    public GameObject fish;

	void Start () 
    {
        CScoreManager _scoreManager = CLevelManager.Inst.gameObject.GetComponent<CScoreManager>();
        // A zero-based index in the same order as scoreArray.
        int player = _scoreManager.GetHighestPlayer();       
        GameObject[] faces = { fox, rabbit, torso, fish };
        faces[player].SetActive(true);
	}
	void Update () {
	
	}
}

/*
 * MonoBehaviour whose Awake and Update methods have empty bodies.
 */
using UnityEngine;

public class registerasfirstbutton : MonoBehaviour 
{
	// Awake
	void Awake () 
	{
		
		
	}	
	
	// Update
	void Update () 
	{
		
	}	
}

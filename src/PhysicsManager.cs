/*
 * Holds global gravity values behind a singleton that is found in the scene or created on first
 * use and kept across scene loads. A low-gravity flag swaps the value that Gravity returns.
 */
using UnityEngine;

public class PhysicsManager : MonoBehaviour 
{
	private static PhysicsManager _Inst = null;
    
    private bool _useLowGravity = false;
    public static PhysicsManager Inst
	{
		get
		{
			if ( _Inst == null )
				_Inst = UnityEngine.Object.FindObjectOfType( typeof( PhysicsManager ) ) as PhysicsManager;
			
			if ( _Inst == null )
			{ 
				GameObject lObj = new GameObject("PhysicsManager");
				_Inst = lObj.AddComponent< PhysicsManager >();
				DontDestroyOnLoad( lObj );
			} 
			return _Inst;
		}
	}
	
	[SerializeField]
    private float _gravity = -60.0f;
    [SerializeField]
    private float _underwaterGravity = -30.0f;

    [SerializeField]
    private float _lowGravity = -40.0f;

    public static float Gravity
    {
        get
        {
            // With the default values, Gravity reads -40 in low gravity and -60 otherwise.
            if(Inst._useLowGravity)
            {
                return Inst._lowGravity;
            }
            return Inst._gravity;
        }
        set
        {
            // The setter always writes _gravity, so while low gravity is on, a new value only
            // shows once the flag is cleared.
            Inst._gravity = value;
        }
    }
    public static float UnderwaterGravity
    {
        get
        {
            return Inst._underwaterGravity;
        }
        set
        {
            Inst._underwaterGravity = value;
        }
    }
    public static bool UseLowGravity { set { Inst._useLowGravity = value; } }
}

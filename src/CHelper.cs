using UnityEngine;

/*This class is a collection of convenience functions, which provide quick solutions to common
 * 	mundane problems.
 */
public class CHelper {

    //Player Related
    private static string PLAYERTAG = "Player";
    private static string PLAYERLAYER = "Player";
    /// <summary>
    /// Returns the first object tagged "Player", or null if there is none.
    /// </summary>
    public static GameObject FindPlayer()
    {
        return GameObject.FindGameObjectWithTag(PLAYERTAG);
    }

    public static bool IsPlayer(GameObject go)
    {
        // NameToLayer returns -1 when the layer does not exist, so this is then false for every
        // object.
        return go.layer == LayerMask.NameToLayer(PLAYERLAYER);
    }
}

using UnityEngine;

/// <summary>
/// The manager that CMain.LoadTestManager adds; it holds nothing yet.
/// </summary>
public class TestManager : MonoBehaviour
{
}

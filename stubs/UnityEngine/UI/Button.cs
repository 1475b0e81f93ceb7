// Stand-in for the Unity engine's UI Button: a plain component; the host calls the handlers that
// a click would.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}

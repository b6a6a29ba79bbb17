// Stand-in for Unity's UI (UnityEngine.UI): Button and Image are plain components whose
// enabled flag the scripts switch; nothing is drawn. Clicks on UI buttons are given by calling
// the script method that the button's OnClick names.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour { }

    public class Image : MonoBehaviour
    {
    }
}

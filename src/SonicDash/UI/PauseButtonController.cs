using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
  public class PauseButtonController : MonoBehaviour
  {
    /// <summary>
    /// Static, so the hidden set is shared across all controllers; the latest Hide overwrites it.
    /// </summary>
    private static PauseButton[] hiddenPauseButtons = new PauseButton[ 0 ];

    /// <summary>
    /// Public so that it can be used in a Unity event.
    /// </summary>
    public void HidePauseButtons()
    {
        // FindObjectsOfType returns only active objects, so buttons already hidden are not
        // recorded and stay hidden on Show.
        hiddenPauseButtons = GameObject.FindObjectsOfType<PauseButton>();
        for( int currentButtonIndex = 0; currentButtonIndex < hiddenPauseButtons.Length; currentButtonIndex++ )
        {
            hiddenPauseButtons[currentButtonIndex].gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Public so that it can be used in a Unity event.
    /// </summary>
    public void ShowPauseButtons()
    {
        // Buttons destroyed since hiding would throw here when their gameObject is accessed.
        for( int currentButtonIndex = 0; currentButtonIndex < hiddenPauseButtons.Length; currentButtonIndex++ )
        {
            hiddenPauseButtons[currentButtonIndex].gameObject.SetActive( true );
        }
    }
  }
}

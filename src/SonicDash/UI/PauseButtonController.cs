using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
  public class PauseButtonController : MonoBehaviour
  {
    /// <summary>
    /// Static, so the hidden set is shared across all controllers; each Hide adds to it and Show
    /// empties it.
    /// </summary>
    private static PauseButton[] hiddenPauseButtons = new PauseButton[ 0 ];

    /// <summary>
    /// Public so that it can be used in a Unity event.
    /// </summary>
    public void HidePauseButtons()
    {
        // FindObjectsOfType returns only active objects, so the buttons hidden by an earlier Hide,
        // those not destroyed since, are kept in the set; buttons hidden otherwise stay hidden on Show.
        hiddenPauseButtons = hiddenPauseButtons.Where( button => button != null ).Concat( GameObject.FindObjectsOfType<PauseButton>() ).ToArray();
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
        hiddenPauseButtons = new PauseButton[ 0 ];
    }
  }
}

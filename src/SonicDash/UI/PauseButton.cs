/*
 * Pause button that makes its Button non-interactive on game-pause events and interactive again on
 * unpause, and on Press asks PauseSystem to pause unless the revive dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SonicDash.UI
{
  public class PauseButton : MonoBehaviour
  {
    private void OnEnable()
    {
      // Registered in OnEnable and dropped in OnDisable, so pause events arrive whenever the
      // button is enabled.
      EventDispatcher.RegisterInterest( "OnGamePause", this );
      EventDispatcher.RegisterInterest( "OnGameUnpause", this );
    }

    void OnDisable()
    {
      // One call drops both interests registered in OnEnable.
      EventDispatcher.UnregisterAllInterests( this );
    }

    private void Event_OnGamePause()
    {
      // The Button is looked up on each event, and an object without one is simply left alone.
      Button button = gameObject.GetComponent<Button>();
      if( button != null ) { button.interactable = false; }
    }

    private void Event_OnGameUnpause()
    {
      Button button = gameObject.GetComponent<Button>();
      if( button != null ) { button.interactable = true; }
    }

    public void Press()
    {
      if( DialogSystem.Instance.IsPageOpen( DialogPageIdentifier.revive ) == false )
      {
          MonoSingleton<PauseSystem>.Instance.RequestPause( true );
      }
    }
  }
}

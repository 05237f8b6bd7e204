using UnityEngine;

/// <summary>
/// Pausing stops game time and tells the game through the OnGamePause and OnGameUnpause events.
/// </summary>
public class PauseSystem : MonoSingleton<PauseSystem>
{
	private bool m_pauseRequested;

	public bool IsPaused { get; private set; }

	/// <summary>
	/// A deferred pause happens on the next frame, an immediate one at once.
	/// </summary>
	public void RequestPause(bool deferred)
	{
		if (deferred)
		{
			m_pauseRequested = true;
		}
		else
		{
			Pause();
		}
	}

	public void RequestUnpause()
	{
		m_pauseRequested = false;
		if (IsPaused)
		{
			IsPaused = false;
			Time.timeScale = 1f;
			EventDispatcher.GenerateEvent("OnGameUnpause");
		}
	}

	private void Update()
	{
		if (m_pauseRequested)
		{
			m_pauseRequested = false;
			Pause();
		}
	}

	private void Pause()
	{
		if (!IsPaused)
		{
			IsPaused = true;
			Time.timeScale = 0f;
			EventDispatcher.GenerateEvent("OnGamePause");
		}
	}
}

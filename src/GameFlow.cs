using SonicDash.UI;

/// <summary>
/// Takes the game from the menus into a run: the menus close when the swipe has covered them, and
/// the run starts when the swipe is removed.
/// </summary>
public class GameFlow : MonoSingleton<GameFlow>
{
	public bool RunInProgress { get; private set; }

	public void OnGameSwipeComplete()
	{
		MenuSystem.Instance.CloseAllPages();
	}

	public void OnGameSwipeRemoved()
	{
		RunInProgress = true;
		EventDispatcher.GenerateEvent("StartRunning");
	}
}

// Stand-in for the game's bloom effect on menu transitions, a renderer effect that cannot be drawn
// here: finishing a transition has nothing to finish.
public class MenuBloomTransition : MonoSingleton<MenuBloomTransition>
{
	public void FinishTransition()
	{
	}
}

using UnityEngine;

/// <summary>
/// Does the engine's part for one short run of the game's front end.
/// </summary>
public static class Program
{
	public static int Main()
	{
		EngineHost.Step();
		System.Console.WriteLine("frame " + Time.frameCount);
		return 0;
	}
}

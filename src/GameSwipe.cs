/*
 * Exposes character slots 0 to 2 and the current zone ID as read-only values, and forwards two
 * trigger calls to GameFlow for swipe completion and removal.
 */
using UnityEngine;
using SonicDash;
using SonicDash.Track;

public class GameSwipe : MonoBehaviour
{

	public int Slot0Character {
		get{ return (int)PlayerState.Instance.GetCharacterSlot(0); }
		// The setter is empty, so assigned values are discarded.
		set{}
	}
	public int Slot1Character {
		get{ return (int)PlayerState.Instance.GetCharacterSlot(1); }
		set{}
	}
	public int Slot2Character {
		get{ return (int)PlayerState.Instance.GetCharacterSlot(2); }
		set{}
	}
	public string ZoneID {
		get{ return TrackResourcesManager.Instance.CurrentZoneID; }
		set{}
	}

	public void TriggerLoading()
	{
		GameFlow.Instance.OnGameSwipeComplete();
	}

	public void TriggerStartRunning()
	{
		GameFlow.Instance.OnGameSwipeRemoved();
	}
}

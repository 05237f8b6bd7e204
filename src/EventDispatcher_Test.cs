/*
 * Exercises the event dispatcher in play mode: Start registers this component under five event
 * names, and Update, once the tenth frame is reached, fires each event a single time with zero to
 * five string arguments. Each Event_ method logs what it received, so the console can be compared
 * against the preceding 'Calling Event' lines.
 */
using UnityEngine;

public class EventDispatcher_Test : MonoBehaviour
{
	private int m_frameCount;
	private bool m_eventsCalled;

	void Start()
	{
		// Registration happens in Start, so it is in place well before the first event fires on
		// the tenth Update.
		EventDispatcher.RegisterInterest("NoParams", this);
		EventDispatcher.RegisterInterest("OneParams", this);
		EventDispatcher.RegisterInterest("TwoParams", this);
		EventDispatcher.RegisterInterest("ThreeParams", this);
		EventDispatcher.RegisterInterest("ArrayParams", this);
	}
	
	void Update()
	{
		++m_frameCount;

		// The counter reaches 10 on the tenth Update call, so events fire then; m_eventsCalled,
		// set at the end, turns every later call into an early return.
		if(m_frameCount < 10 || m_eventsCalled)
			return;

		Debug.Log("Calling Event - Event_NoParams");
		EventDispatcher.GenerateEvent("NoParams");

		Debug.Log("Calling Event - Event_OneParams with 'Elephant'");
		EventDispatcher.GenerateEvent("OneParams", "Elephant");

		Debug.Log("Calling Event - Event_TwoParams with 'Monkey' and 'Apple'");
		EventDispatcher.GenerateEvent("TwoParams", "Monkey", "Apple");

		Debug.Log("Calling Event - Event_ThreeParams with 'Car', 'Bus' and 'Bike'");
		EventDispatcher.GenerateEvent("ThreeParams", "Car", "Bus", "Bike");

		Debug.Log("Calling Event - Event_ArrayParams with 'a', 'b', 'c', 'd', and 'e'");
		// Five elements, one for each string parameter of Event_ArrayParams.
		object[] arrayTest = new object[5] { "a", "b", "c", "d", "e" };
		EventDispatcher.GenerateEvent("ArrayParams", arrayTest);

		m_eventsCalled = true;
	}

	void Event_NoParams()
	{
		Debug.Log("Event Called - Event_NoParams");
	}

	void Event_OneParams(string paramMessage)
	{
		Debug.Log(string.Format("Event Called - Event_OneParams '{0}'", paramMessage));
	}

	void Event_TwoParams(string paramMessage1, string paramMessage2)
	{
		Debug.Log(string.Format("Event Called - Event_TwoParams '{0} {1}'", paramMessage1, paramMessage2));
	}

	void Event_ThreeParams(string paramMessage1, string paramMessage2, string paramMessage3)
	{
		Debug.Log(string.Format("Event Called - Event_ThreeParams '{0} {1} {2}'", paramMessage1, paramMessage2, paramMessage3));
	}

	void Event_ArrayParams(string paramMessage1, string paramMessage2, string paramMessage3, string paramMessage4, string paramMessage5)
	{
		Debug.Log(string.Format("Event Called - Event_ArrayParams '{0} {1} {2} {3} {4}'", paramMessage1, paramMessage2, paramMessage3, paramMessage4, paramMessage5));
	}
}

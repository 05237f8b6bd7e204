/*
 * Offers each Escape key press to registered triggers in registration order, until one that is
 * active and enabled returns true from Process.
 */
using UnityEngine;
using SonicDash;
public class AndroidBackButtonManager : MonoSingleton<AndroidBackButtonManager>
{
	System.Collections.Generic.List<AndroidBackButtonTrigger> m_triggers = new System.Collections.Generic.List<AndroidBackButtonTrigger>();
	public AndroidBackButtonManager()
	{
	}
	public void Register(AndroidBackButtonTrigger trigger)
	{
		this.m_triggers.Add(trigger);
	}
	public void Unregister(AndroidBackButtonTrigger trigger)
	{
		this.m_triggers.Remove(trigger);
	}
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			for (int i = 0; i < this.m_triggers.Count; i++)
			{
				// A true result consumes the press, so later triggers never see it.
				if (this.m_triggers[i].isActiveAndEnabled && this.m_triggers[i].Process())
				{
					break;
				}
			}
		}
	}
}

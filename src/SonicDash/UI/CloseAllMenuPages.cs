/*
 * Lets a UI event close every menu system page through a parameterless method.
 */
using UnityEngine;
using SonicDash.UI;

namespace SonicDash.UI
{
	[AddComponentMenu("Boom UI/Navigation/Close All Menu Pages")]
	public class CloseAllMenuPages : MonoBehaviour
	{
		public void CloseAllPages ()
		{
			MenuSystem.Instance.CloseAllPages();
		}
	}
}

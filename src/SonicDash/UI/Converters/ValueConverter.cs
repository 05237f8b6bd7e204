using UnityEngine;

namespace SonicDash.UI.Converters
{
	/// <summary>
	/// Performs realtime calculation of a value. A new output is calculated whenever the 'Output' property is read.
	/// </summary>
	public abstract class ValueConverter<T> : MonoBehaviour
	{
		/// <summary>
		/// Only holds the latest result. It is never read in place of recalculating.
		/// </summary>
		private T m_output = default(T);

		/// <summary>
		/// Calculate the converted value, which goes into the 'Output' property
		/// </summary>
		public abstract T Calculate();

		/// <summary>
		/// The output of the calculation, recalculated on every read. Setting it has no effect.
		/// </summary>
		public T Output {
			get {
				m_output = Calculate();
				return m_output;
			}
			// Assignments are discarded, so Output always reflects a fresh Calculate call.
			set {
			}
		}
	}
}

using System;
using UnityEngine;

/// <summary>
/// For enums not marked Flags; values may overlap or combine other values.
/// </summary>
public class BitMaskNonFlagsAttribute : PropertyAttribute {
	/// <summary>
	/// Enum whose values the editor lists for the int field.
	/// </summary>
	public Type m_propType;

	/// <summary>
	///  put this in front of an int property
	/// </summary>
	/// <param name="aType"> enum </param>
	/// <example>
    ///  [BitMaskNonFlags(typeof(TestBits))]
    ///  public int intBitmask2;
	/// </example>
	/// <code>
	///  enum TestBits : int {
	///	   b1 = 1, b2 = 2, b3 = 4, b4 = 8, b5 = 12,
	///		b6 = (b1|b4),
	///		b7 = ~b1,
	///		b8 = ~(b6 ^ b2)
	///  }
	/// </code>
	public BitMaskNonFlagsAttribute (Type aType) {
		m_propType = aType;
	}
}

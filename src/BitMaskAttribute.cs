using System;
using UnityEngine;

/// <summary>
/// Marks an int field to be edited as checkboxes of a flags enum.
/// </summary>
public class BitMaskAttribute : PropertyAttribute {
	/// <summary>
	/// Enum type whose values the editor offers for the int field.
	/// </summary>
	public System.Type m_propType;

	/// <summary>
	///  put this in front of an int property
	/// </summary>
	/// <param name="aType"> enum of the flags </param>
	/// <example>
	///  [Flags] enum Directions { Front = 1, Back = 2, Left = 4, Right = 8, }
	/// 
	///	 [BitMask(typeof(Directions))]
    ///	 public int Direction;
	/// </example>
	public BitMaskAttribute (Type aType) {
		m_propType = aType;
	}
}

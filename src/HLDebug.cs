using UnityEngine;

/// <summary>
/// Symbol names for Conditional attributes; callers elsewhere still write the literal.
/// </summary>
public class HLDebug
{
	// NOTE: Must have the string literal for the condition as passing through local variables will not work

	// conditional used for debug stuff that can be stripped out for builds - this is defined for editor by default
	public const string DebugConditional = "BUILD_DEVELOPMENT";

	// conditional used for things to compile out for builds even if BUILD_DEVELOPMENT is defined
	public const string EditorConditional = "UNITY_EDITOR";
}

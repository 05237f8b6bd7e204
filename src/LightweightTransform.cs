using UnityEngine;

/// <summary>
/// A place and its up direction, held by value.
/// </summary>
public struct LightweightTransform
{
	public Vector3 Location;
	public Vector3 Up;
}

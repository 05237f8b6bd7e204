using UnityEngine;

namespace SonicDash.Utils
{
	public static class Vector3Extensions
	{
		public static Vector3 ExtractTranslationFromMatrix(ref Matrix4x4 matrix)
		{
			return new Vector3(matrix.m03, matrix.m13, matrix.m23);
		}
	}
}

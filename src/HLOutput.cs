/*
 * Wraps Unity's Log, LogWarning and LogError so each message is prefixed with the current frame
 * number, and strips every call, arguments included, from builds that don't define
 * BUILD_DEVELOPMENT.
 */
using UnityEngine;
using System.Diagnostics;

public class HLOutput : MonoBehaviour
{
	private const bool AddFrameCount = true;

	[Conditional("BUILD_DEVELOPMENT")]
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(Process(message));
	}

	[Conditional("BUILD_DEVELOPMENT")]
	public static void Log(object message, Object context)
	{
		// The context object is passed through so selecting the log entry in the editor console
		// highlights that object.
		UnityEngine.Debug.Log(Process(message), context);
	}

	[Conditional("BUILD_DEVELOPMENT")]
	public static void LogWarning(object message)
	{
		UnityEngine.Debug.LogWarning(Process(message));
	}

	[Conditional("BUILD_DEVELOPMENT")]
	public static void LogWarning(object message, Object context)
	{
		UnityEngine.Debug.LogWarning(Process(message), context);
	}

	[Conditional("BUILD_DEVELOPMENT")]
	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(Process(message));
	}

	[Conditional("BUILD_DEVELOPMENT")]
	public static void LogError(object message, Object context)
	{
		UnityEngine.Debug.LogError(Process(message), context);
	}

	private static object Process(object message)
	{
		// For example, the message "Jump" logged on frame 120 becomes "120: Jump".
		if (AddFrameCount)
			return string.Format("{0}: {1}", Time.frameCount, message);

		return message;
	}
}

// Stand-in for the Unity engine's services and built-in components: time, input, the application,
// logging, resources, and components that only hold state here (no rendering, sound or physics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }

		/// <summary>
		/// Real time as the host steps it, so that a run can be repeated.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static bool s_quitRequested;

		public static bool isPlaying
		{
			// Always true in this stub, where Unity gives false in the editor outside play mode.
			get { return true; }
		}

		public static bool isEditor
		{
			// Always false in this stub, where Unity gives true when running in the editor.
			get { return false; }
		}

		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

		public static void Quit()
		{
			// Only records the request for the host to read, where Unity ends the player.
			s_quitRequested = true;
		}

		internal static void Log(object message, LogType type)
		{
			LogCallback callback = logMessageReceived;
			if (callback != null)
			{
				// The stack trace passed on is always empty here, where Unity passes the one it
				// captured.
				callback(message == null ? "Null" : message.ToString(), string.Empty, type);
			}
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This machine's memory in megabytes, unless the host sets another.
		/// </summary>
		public static int systemMemorySize { get; internal set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public static class Debug
	{
		/// <summary>
		/// All four methods ignore the context argument, which Unity uses to highlight that object
		/// from the console.
		/// </summary>
		public static void Log(object message, Object context = null) { Application.Log(message, LogType.Log); }
		public static void LogWarning(object message, Object context = null) { Application.Log(message, LogType.Warning); }
		public static void LogError(object message, Object context = null) { Application.Log(message, LogType.Error); }
		public static void LogException(Exception exception) { Application.Log(exception, LogType.Exception); }

		/// <summary>
		/// Pauses the editor; there is none here, so it only logs.
		/// </summary>
		public static void Break()
		{
			Application.Log("Debug.Break", LogType.Log);
		}
	}

	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		public static float value
		{
			// NextDouble never gives 1, while the range of Unity's value includes 1.
			get { return (float)s_random.NextDouble(); }
		}
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			EngineHost.s_resources.TryGetValue(path, out found);
			return systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Interpolates in straight lines between its keys and holds the end values outside them.
	/// </summary>
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++)
			{
				if (time < keys[i].time)
				{
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order = 0)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type m_type;

		public RequireComponent(Type requiredComponent)
		{
			m_type = requiredComponent;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class Collider : Behaviour
	{
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Makes no sound; it only says that it was told to play.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
	}

	public struct AnimatorStateInfo
	{
	}

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; }
		public int height { get; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector2[] uv2 { get; set; }
	}
}

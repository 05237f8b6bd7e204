// Stand-in for the Unity engine's Transform and RectTransform: a parent and child tree with local
// position, rotation and scale. Every game object here holds a RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(m_children).GetEnumerator();
		}

		public Transform Find(string name)
		{
			foreach (Transform child in m_children)
			{
				// Matches a direct child's name only, whereas Unity's Find also takes a path with
				// slashes to search deeper.
				if (child.name == name)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Keeps the world position unless told otherwise.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Detach();
			m_parent = newParent;
			if (newParent != null)
			{
				newParent.m_children.Add(this);
			}
			else if (!gameObject.m_asset)
			{
				EngineHost.s_roots.Add(gameObject);
			}

			// Only the world position is kept, whereas Unity also keeps world rotation and scale.
			if (worldPositionStays)
			{
				position = world;
			}
		}

		internal void Detach()
		{
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			else
			{
				EngineHost.s_roots.Remove(gameObject);
			}
			m_parent = null;
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition); }
			set
			{
				if (m_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
				Vector3 scale = m_parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

		/// <summary>
		/// With the anchors together, the anchored position is the local position's x and y.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect
		{
			get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
		}
	}
}

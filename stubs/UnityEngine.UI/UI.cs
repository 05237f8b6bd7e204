// Stand-in for the Unity engine's UI: graphics build their quad and run their mesh effects over it when
// rebuilt, but nothing is drawn; buttons are clicked by invoking onClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
		public Vector2 uv1;
	}

	/// <summary>
	/// Holds the mesh as a stream of triangles, three vertices each.
	/// </summary>
	public class VertexHelper
	{
		private readonly List<UIVertex> m_stream = new List<UIVertex>();

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(m_stream);
		}

		public void Clear()
		{
			m_stream.Clear();
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			m_stream.AddRange(verts);
		}

		public void FillMesh(Mesh mesh)
		{
			mesh.vertices = m_stream.ConvertAll(vertex => vertex.position).ToArray();
			mesh.uv2 = m_stream.ConvertAll(vertex => vertex.uv1).ToArray();
		}
	}

	public class Graphic : UIBehaviour
	{
		/// <summary>
		/// One mesh shared by every graphic.
		/// </summary>
		protected static Mesh s_Mesh;

		public Color color { get; set; } = Color.white;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}

		/// <summary>
		/// Makes the quad of the rect transform, runs each mesh effect on this object over it and
		/// fills the shared mesh, which it returns.
		/// </summary>
		public Mesh Rebuild()
		{
			Rect rect = rectTransform.rect;
			Vector2[] corners = { new Vector2(rect.xMin, rect.yMin), new Vector2(rect.xMin, rect.yMax), new Vector2(rect.xMax, rect.yMax), new Vector2(rect.xMax, rect.yMin) };
			List<UIVertex> quad = new List<UIVertex>();
			foreach (int corner in new[] { 0, 1, 2, 2, 3, 0 })
			{
				quad.Add(new UIVertex { position = corners[corner], color = color });
			}

			VertexHelper helper = new VertexHelper();
			helper.AddUIVertexTriangleStream(quad);
			foreach (Component component in gameObject.m_components.ToArray())
			{
				if (component is BaseMeshEffect effect)
				{
					effect.ModifyMesh(helper);
				}
			}

			if (s_Mesh == null)
			{
				s_Mesh = new Mesh();
			}
			helper.FillMesh(s_Mesh);
			return s_Mesh;
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public Graphic graphic
		{
			get { return GetComponent<Graphic>(); }
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	/// <summary>
	/// Keeps its colour; there is no renderer here for it to draw a shadow with.
	/// </summary>
	public class Shadow : BaseMeshEffect
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);

		public override void ModifyMesh(VertexHelper vh)
		{
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		/// <summary>
		/// Also false when a canvas group above it is not interactable, up to one that ignores its
		/// parents.
		/// </summary>
		public bool IsInteractable()
		{
			for (Transform current = transform; current != null; current = current.parent)
			{
				CanvasGroup group = current.GetComponent<CanvasGroup>();
				if (group != null && group.enabled)
				{
					if (!group.interactable)
					{
						return false;
					}
					if (group.ignoreParentGroups)
					{
						break;
					}
				}
			}
			return interactable;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

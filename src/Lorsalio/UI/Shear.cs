/*
 * Mesh effect that shears a graphic about the mean of its vertex positions, shifting each vertex
 * in x by its height from that centre and in y by its horizontal distance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorsalio.UI
{
    /// <summary>
    /// Adds a shear distorion to a graphic.
    /// </summary>
    [AddComponentMenu("UI/Effects/Shear", 18)]
    public class Shear : BaseMeshEffect
    {
        [SerializeField]
        float m_vertical = 0f;

        [SerializeField]
        float m_horizontal = 0f;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> verts)
        {

            var center = Vector2.zero;
            for (var i = 0; i < verts.Count; i++)
            {
                // Each stream vertex adds an equal share to the centre, including corners that are
                // repeated across triangles.
                center += (Vector2)verts[i].position / verts.Count;
            }

            for (var i = 0; i < verts.Count; i++)
            {
                UIVertex v = verts[i];

                float x = v.position.x - center.x;
                float y = v.position.y - center.y;

                // Both shifts use the offsets taken before shearing, so these two steps may run in
                // either order; with m_horizontal 0.5, a vertex 20 above centre moves 10 right.
                v.position.x += y * m_horizontal;
                v.position.y += x * m_vertical;

                verts[i] = v;
            }
        }
    }
}

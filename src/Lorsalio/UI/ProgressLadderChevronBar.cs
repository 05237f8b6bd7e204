/*
 * Mesh effect that writes each vertex's horizontal position, scaled to 0..1 across the mesh's
 * width, into uv1. ModifyMesh reads the triangle stream, CalculateUVs fills uv1, and the stream
 * then replaces the mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Lorsalio.UI
{

    [AddComponentMenu("UI/Effects/ProgressLadderChevronBar", 19)]
    public class ProgressLadderChevronBar : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            CalculateUVs(verts);

            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        void CalculateUVs(List<UIVertex> verts)
        {
            // An empty stream returns here, before the sentinel min and max could be used.
            if (verts.Count == 0)
                return;
            float min = float.MaxValue;
            float max = float.MinValue;
            for (int i = 0; i < verts.Count; i++)
            {
                Vector2 position = new Vector2(verts[i].position.x, verts[i].position.y);
                min = Mathf.Min(min, position.x);
                max = Mathf.Max(max, position.x);
            }

            for (int i = 0; i < verts.Count; i++)
            {
                UIVertex vert = verts[i];
                // With min -50 and max 150, a vertex at x 50 gets (50+50)/200 = 0.5, and its
                // second component is always 0.
                vert.uv1 = new Vector2((vert.position.x - min) / (max - min), 0);
                verts[i] = vert;
            }
        }
    }
}

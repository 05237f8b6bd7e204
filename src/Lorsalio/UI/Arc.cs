using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Lorsalio.UI
{

    [AddComponentMenu("UI/Effects/Arc", 19)]
    public class Arc : BaseMeshEffect
    {
        [SerializeField]
        Mode m_mode;

        [SerializeField]
        float m_angle;

        [SerializeField]
        float m_radius = 10f;

        public enum Mode { ForceAngle, ForceRadius, ForceBoth };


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
            // Where the mode uses the angle, angles under one degree, in either direction, leave the
            // mesh unchanged, which also keeps ForceAngle from dividing by a near-zero angle.
            if (graphic == null || (m_mode != Mode.ForceRadius && Mathf.Abs(m_angle) < 1f))
                return;

            float min = float.MaxValue;
            float max = float.MinValue;

            for (int i = 0; i < verts.Count; i++)
            {
                UIVertex vert = verts[i];
                float x = vert.position.x;

                min = x < min ? x : min;
                max = x > max ? x : max;
            }
            float width = max - min;

            Vector2 pivot = graphic.rectTransform.pivot;


            float angle;
            float radius;


            if (m_mode == Mode.ForceAngle)
            {
                angle = m_angle * Mathf.Deg2Rad;
                // Arc length equals the measured width, e.g. width 100 at 90 degrees (about 1.571
                // rad) gives radius about 63.7.
                radius = width / angle;
            }
            else if (m_mode == Mode.ForceRadius)
            {
                radius = m_radius;
                angle = width / radius;
            }
            else
            {
                angle = m_angle * Mathf.Deg2Rad;
                radius = m_radius;
            }

            for (int i = 0; i < verts.Count; i++)
            {
                UIVertex vert = verts[i];

                // The pivot is a normalized 0..1 value, so it is scaled across the measured width
                // before it is subtracted from a local position in pixels.
                float offset = vert.position.x - (min + pivot.x * width);

                // Each vertex gets a share of the total angle in proportion to its horizontal
                // offset, so x equal to width sweeps the full angle.
                float vertexAngle = angle * (offset / width);
                float vertexRadius = radius + vert.position.y;

                vert.position.x = vertexRadius * Mathf.Sin(vertexAngle);
                // Subtracting radius keeps a vertex at angle zero and height zero at its original
                // height.
                vert.position.y = vertexRadius * Mathf.Cos(vertexAngle) - radius;

                verts[i] = vert;
            }
        }
    }
}

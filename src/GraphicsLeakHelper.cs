using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Graphics leak helper. This fixes a problem where the game accumulates a huge amount of leaked memory. It seems to be caused by Unity's
/// UI library, which creates a bunch of shared Meshes that are not cleaned up if the UI is deleted.
/// </summary>
public class GraphicsLeakHelper : Graphic
{
    public static void ClearLeakyMesh()
    {
        // Works on the mesh shared by all UI graphics, so any later UI draw must rebuild it after
        // this clears it.
        if (Graphic.s_Mesh != null)
        {
            GameObject.Destroy(Graphic.s_Mesh);
            Graphic.s_Mesh = null;
        }
    }
}

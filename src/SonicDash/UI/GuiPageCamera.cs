using UnityEngine;
using System.Collections.Generic;

namespace SonicDash.UI
{
    [RequireComponent(typeof(Camera))]
    public class GuiPageCamera : MonoBehaviour
    {
        /// <summary>
        /// Static, so one camera per tag is shared across every scene for the life of the process.
        /// </summary>
        private static Dictionary<string, Camera> s_cameraRegistry = new Dictionary<string, Camera>();

        public static Camera GetCameraFromTag(string tag)
        {
            Camera foundCamera;
            // Returns null when no camera is registered for the tag.
            s_cameraRegistry.TryGetValue(tag, out foundCamera);

            return foundCamera;
        }

        void Awake()
        {
            var camComp = GetComponent<Camera>();

            if (camComp != null)
            {
                // The first camera registered for a tag wins. Later ones destroy their whole
                // GameObject.
                if(s_cameraRegistry.ContainsKey(gameObject.tag))
                {
                    Destroy(gameObject);
                }
                else 
                {
                    s_cameraRegistry.Add(gameObject.tag, camComp);
                }
            }
        }


    }
}

using UnityEngine;
using System.Collections.Generic;

namespace SonicDash.UI
{
    [RequireComponent(typeof(Camera))]
    public class GuiPageCamera : MonoBehaviour
    {
        /// <summary>
        /// Static, so one camera per tag is shared across every scene for as long as it lives.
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
                // The first camera registered for a tag wins while it lives. Later ones destroy
                // their whole GameObject; once it is destroyed, the next one takes its place.
                Camera registeredCamera;
                if(s_cameraRegistry.TryGetValue(gameObject.tag, out registeredCamera) && registeredCamera != null)
                {
                    Destroy(gameObject);
                }
                else 
                {
                    s_cameraRegistry[gameObject.tag] = camComp;
                }
            }
        }


    }
}

// Stand-in for URP's per-camera data (UnityEngine.Rendering.Universal) and QualitySettings: state holders.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public int rendererIndex { get; private set; } = -1;
        public bool renderShadows { get; set; } = true;
        public bool renderPostProcessing { get; set; }

        public void SetRenderer(int index) => rendererIndex = index;
    }

    public static class CameraExtensions
    {
        // The camera's URP data component, added on first use as URP does.
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera)
        {
            UniversalAdditionalCameraData d = camera.gameObject.GetComponent<UniversalAdditionalCameraData>();
            return d != null ? d : camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
        }
    }
}

namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int maxQueuedFrames { get; set; } = 2;
    }
}

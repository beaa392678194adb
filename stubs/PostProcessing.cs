// Stand-in for the part of Unity's PostProcessing package that MaterialFactory calls, not its code.
namespace UnityEngine.PostProcessing {

    public static class GraphicsUtils {
        public static void Destroy(Object obj) {
            Object.Destroy(obj);
        }
    }
}

// Stand-in for UnityEngine.Camera: Camera.main and a screen-to-ray mapping (orthographic style) consistent with Physics.Raycast.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (Camera c in Engine.s_Cameras)
                {
                    if (c.m_Destroyed || !c.isActiveAndEnabled || c.m_GameObject.IsPrefab) continue;
                    if (c.CompareTag("MainCamera")) return c;
                    if ((object)any == null) any = c;
                }
                return any;
            }
        }

        // The screen's height spans 10 world units (orthographic size 5) around the camera's position; the ray runs along its forward.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Transform t = transform;
            float k = 10f / Screen.height;
            Vector3 origin = t.position + t.right * ((pos.x - Screen.width * 0.5f) * k) + t.up * ((pos.y - Screen.height * 0.5f) * k);
            return new Ray(origin, t.forward);
        }
    }
}

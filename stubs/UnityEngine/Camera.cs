// Stand-in for UnityEngine.Camera: Camera.main and an orthographic-style screen/world mapping consistent with Physics.Raycast.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }
        public float aspect => (float)pixelWidth / pixelHeight;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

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

        public static Camera[] allCameras => Engine.s_Cameras.FindAll(c => !c.m_Destroyed && c.isActiveAndEnabled && !c.m_GameObject.IsPrefab).ToArray();

        // World units per pixel: the screen's height spans 2 * orthographicSize units.
        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Transform t = transform;
            float k = UnitsPerPixel;
            Vector3 origin = t.position + t.right * ((pos.x - Screen.width * 0.5f) * k) + t.up * ((pos.y - Screen.height * 0.5f) * k);
            return new Ray(origin, t.forward);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => ScreenPointToRay(position).GetPoint(position.z);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            float k = UnitsPerPixel;
            return new Vector3(Vector3.Dot(d, t.right) / k + Screen.width * 0.5f, Vector3.Dot(d, t.up) / k + Screen.height * 0.5f, Vector3.Dot(d, t.forward));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
        public Vector3 WorldToViewportPoint(Vector3 position) { Vector3 s = WorldToScreenPoint(position); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
    }
}

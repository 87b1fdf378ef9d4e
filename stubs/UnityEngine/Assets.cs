// Stand-in for Unity's asset types (Material, Sprite, Texture2D, Mesh, AudioClip): named placeholders; a material keeps its colour.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture2D mainTexture;
    }

    public class Sprite : Object
    {
        public Vector2 size = new Vector2(100f, 100f);
    }

    public class Texture2D : Object { }

    public class Mesh : Object { }

    public class AudioClip : Object { }
}

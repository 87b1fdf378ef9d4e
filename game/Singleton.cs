using UnityEngine;

public partial class Singleton<T> : MonoBehaviour where T : Component
{
    static T _instance;
    /// <summary>
    /// This flag is shared per closed generic type, meaning one per T.
    /// </summary>
    static bool applicationIsQuitting = false; // prevent from accessing destroyed instance.

    /// <summary>
    /// The live instance, set in Awake and looked up once if asked for before that; null while quitting.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (applicationIsQuitting) return null;
            if (_instance == null) _instance = FindObjectOfType<T>();
            return _instance;
        }
    }

    protected virtual void Awake() { AwakeMethod(); }
    private void OnDestroy() { OnDestroyMethod(); }
}

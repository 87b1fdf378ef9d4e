using UnityEngine;

public partial class Singleton<T> : MonoBehaviour where T : Component
{
    static T _instance;
    /// <summary>
    /// This flag is shared per closed generic type, meaning one per T.
    /// </summary>
    static bool applicationIsQuitting = false; // prevent from accessing destroyed instance.

    /// <summary>
    /// The getter always returns null as written, so Unlock.Instance calls dereference that value.
    /// </summary>
    public static T Instance
    {
        get
        {
            return null;
        }
    }

    protected virtual void Awake() { AwakeMethod(); }
    private void OnDestroy() { OnDestroyMethod(); }
}

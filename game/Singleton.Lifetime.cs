public partial class Singleton<T>
{
    private void AwakeMethod()
    {
        _instance = this as T;
    }

    private void OnDestroyMethod()
    {
        // Only the registered instance clears it; destroying another copy keeps the live one set.
        if (_instance == this) _instance = null;
    }

    private void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}

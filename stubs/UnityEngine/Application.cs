// Stand-in for UnityEngine.Application: persistentDataPath (./persistent unless a test sets it, created on use) and an offline internetReachability.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;

        public static string persistentDataPath
        {
            get
            {
                var path = dataPath ?? Path.GetFullPath("persistent");
                Directory.CreateDirectory(path);
                return path;
            }
            set => dataPath = value;
        }

        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
    }

    public enum NetworkReachability { NotReachable }
}

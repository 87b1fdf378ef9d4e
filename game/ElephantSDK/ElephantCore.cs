using UnityEngine;

namespace ElephantSDK
{
    // Elephant SDK core: holds the remote config. Offline there is no server, so the config is the
    // parameters the game keeps locally.
    public class ElephantCore : MonoBehaviour
    {
        public static ElephantCore Instance;

        public RemoteConfig rc;

        [SerializeField] private RemoteParameters localParameters = new RemoteParameters();

        private void Awake()
        {
            Instance = this;
            rc = new RemoteConfig(localParameters);
        }
    }
}

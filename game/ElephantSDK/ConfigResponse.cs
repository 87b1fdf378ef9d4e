/*
 * Serializable config reply pairing a tag string with RemoteParameters data, visible only inside
 * its assembly.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    internal class ConfigResponse
    {
        public string tag;
        public RemoteParameters data;
    }
}

/*
 * Serializable mirror entry holding a key string and a value string.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class MirrorData
    {
        public string key;
        public string value;
    }
}

/*
 * Serializable key and value string pair for one ad config parameter.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class AdConfigParameter
    {
        public string key;
        public string value;
    }
}

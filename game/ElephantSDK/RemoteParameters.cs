/*
 * Two parallel serializable lists in which keys[i] names values[i].
 */
using System;
using System.Collections.Generic;

namespace ElephantSDK
{
    [Serializable]
    public class RemoteParameters
    {
        public List<string> keys = new List<string>();
        public List<string> values = new List<string>();
    }
}

/*
 * Serializable request record: a url, a data payload, a try count and a last-try timestamp.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class ElephantRequest
    {
        public string url;
        public string data;
        public int tryCount;
        public long lastTryTS;
    }
}

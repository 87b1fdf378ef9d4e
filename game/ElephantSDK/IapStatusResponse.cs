/*
 * Serializable IAP status reply: a banned flag, a message and a link.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class IapStatusResponse
    {
        public bool is_banned;
        public string message;
        public string link;
    }
}

/*
 * Serializable wrapper pairing a data string with a current session id.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class ElephantData
    {
        public string data;
        public long current_session_id;
    }
}

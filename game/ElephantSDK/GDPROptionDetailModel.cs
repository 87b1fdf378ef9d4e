/*
 * Serializable GDPR option detail holding an action string and a data string.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class GDPROptionDetailModel
    {
        public string action;
        public string data;
    }
}

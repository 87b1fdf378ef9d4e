/*
 * Serializable response with two flags, an integer value and a float d0_rev.
 */
using System;

namespace ElephantSDK
{
    [Serializable]
    public class AdRevenueResponse
    {
        public bool update_conversion;
        public bool send_false_events;
        public int value;
        public float d0_rev;
    }
}

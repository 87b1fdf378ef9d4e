/*
 * The lookup is built once from the two parallel lists in RemoteParameters. It stores every value
 * as text and parses it again on each typed read.
 */
using System.Collections.Generic;
using System.Globalization;

namespace ElephantSDK
{
    // Typed remote values by key; a key the parameters lack gives the caller's default.
    public class RemoteConfig
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public RemoteConfig(RemoteParameters parameters)
        {
            // Pairs keys[i] with values[i]. A repeated key keeps its last value, and a values list
            // shorter than keys throws an index error.
            for (int i = 0; i < parameters.keys.Count; i++)
                values[parameters.keys[i]] = parameters.values[i];
        }

        public string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public int GetInt(string key, int defaultValue)
        {
            // A key that is present but holds malformed text throws rather than returning the
            // default.
            return values.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public float GetFloat(string key, float defaultValue)
        {
            // Parsing uses the invariant culture, so "1.5" reads as 1.5 whatever the device's
            // locale.
            return values.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            // bool.Parse accepts "true" or "false" in any letter case; any other text throws.
            return values.TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;
        }
    }
}

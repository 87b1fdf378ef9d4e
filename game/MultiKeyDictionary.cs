/*
 * Two-level dictionary where the first key selects an inner dictionary keyed by the second.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
}

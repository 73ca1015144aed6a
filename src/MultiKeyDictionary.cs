/*
 * Nests dictionaries so a value is found by two keys. The indexer creates an empty inner
 * dictionary for an unknown first key, whereas the two-key ContainsKey only reads and returns
 * false for it.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
                Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> ret;
            TryGetValue(key, out ret);
            return ret;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> ret;
        TryGetValue(key1, out ret);
        if (ret == null) return false;
        return ret.ContainsKey(key2);
    }
}

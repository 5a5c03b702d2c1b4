using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// A plain dictionary.
    /// </summary>
    public class ListDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

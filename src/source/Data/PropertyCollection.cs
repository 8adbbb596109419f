using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Valtanix.Data
{
    /// <summary>
    /// Key/value pairs looked up by key and enumerated in the order they were added.
    /// </summary>
    public class PropertyCollection<T> : KeyedCollection<string, KeyValuePair<string, T>>
    {
        protected override string GetKeyForItem(KeyValuePair<string, T> item)
        {
            return item.Key;
        }
    }
}

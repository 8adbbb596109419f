using System.Collections.Generic;

namespace Valtanix.Data
{
    /// <summary>
    /// A tree of string properties and child trees. A path joins several keys with '/':
    /// "0/1" is the entry "1" of the child tree "0".
    /// </summary>
    public class PropertyTree : Container
    {
        /// <summary>
        /// True when the tree holds the elements of a JSON array, keyed by their index.
        /// </summary>
        public bool HasSequentialLayout { get; set; }

        public PropertyCollection<SmartProperty<string>> Properties { get; } = new PropertyCollection<SmartProperty<string>>();

        public PropertyCollection<PropertyTree> PropertyTrees { get; } = new PropertyCollection<PropertyTree>();

        public void AddProperty(string key, string value)
        {
            Properties.Add(new KeyValuePair<string, SmartProperty<string>>(key, new SmartProperty<string> { Value = value }));
        }

        public void AddOrUpdateProperty(string key, string value)
        {
            KeyValuePair<string, SmartProperty<string>> property;
            if (Properties.TryGetValue(key, out property))
            {
                property.Value.Value = value;
                return;
            }

            AddProperty(key, value);
        }

        public void RemoveProperty(string key)
        {
            Properties.Remove(key);
        }

        public void AddPropertyTree(string key, PropertyTree propertyTree)
        {
            PropertyTrees.Add(new KeyValuePair<string, PropertyTree>(key, propertyTree));
        }

        public bool ContainsPropertyTreeKey(string key)
        {
            return PropertyTrees.Contains(key);
        }

        /// <summary>
        /// Returns the property at the given path, or null where there is none.
        /// </summary>
        public SmartProperty<string> GetProperty(string path)
        {
            int separatorIndex = path.LastIndexOf('/');
            var owner = separatorIndex < 0 ? this : GetPropertyTree(path.Substring(0, separatorIndex));

            KeyValuePair<string, SmartProperty<string>> property;
            if (owner == null || !owner.Properties.TryGetValue(path.Substring(separatorIndex + 1), out property))
            {
                return null;
            }

            return property.Value;
        }

        /// <summary>
        /// Returns the child tree at the given path, or null where there is none.
        /// </summary>
        public PropertyTree GetPropertyTree(string path)
        {
            var current = this;
            foreach (var key in path.Split('/'))
            {
                KeyValuePair<string, PropertyTree> child;
                if (!current.PropertyTrees.TryGetValue(key, out child))
                {
                    return null;
                }

                current = child.Value;
            }

            return current;
        }
    }
}

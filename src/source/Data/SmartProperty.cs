namespace Valtanix.Data
{
    /// <summary>
    /// Holds a property value; converts to the value itself, a missing property to the default value.
    /// </summary>
    public class SmartProperty<T>
    {
        public T Value { get; set; }

        public static implicit operator T(SmartProperty<T> property)
        {
            return property == null ? default(T) : property.Value;
        }
    }
}

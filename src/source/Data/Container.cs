namespace Valtanix.Data
{
    /// <summary>
    /// The former name of <see cref="PropertyTree"/>, taken and returned by the obsolete ...Container methods.
    /// </summary>
    public class Container
    {
    }
}

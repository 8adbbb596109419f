namespace Valtanix.Web
{
    /// <summary>
    /// The body of a web request.
    /// </summary>
    public interface IWebRequestPayload
    {
        string ContentType { get; }

        string DefaultMethod { get; }

        bool AttachToUri { get; }

        byte[] BinaryData { get; }
    }
}

using System.IO;
using System.Text;

/// <summary>
/// What the access server answers (FetchAccessInfo): the account is active (Granted) or not (Denied), or there was no
/// readable answer (Error).
/// </summary>
internal enum AccessStatus
{
    Error,
    Granted,
    Denied
}

internal sealed partial class AccessInfoClient
{
    /// <summary>
    /// The request FetchAccessInfo sends: the login and the password, each as a length-prefixed UTF-8 string.
    /// </summary>
    private byte[] CreateRequest(string login, string password)
    {
        using (var stream = new MemoryStream())
        using (var writer = new BinaryWriter(stream, Encoding.UTF8))
        {
            writer.Write(login ?? string.Empty);
            writer.Write(password ?? string.Empty);
            writer.Flush();
            return stream.ToArray();
        }
    }
}

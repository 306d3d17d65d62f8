using System.IO;

namespace ZennoDor;

/// <summary>
/// Provides extension methods for MemoryStream to enhance its capabilities.
/// </summary>
public static class MemoryStreamExtenders
{
    /// <summary>
    /// Converts the content of a MemoryStream to a byte array without including the time stamp.
    /// </summary>
    /// <remarks>This method sets specific bytes in the resulting byte array to zero to remove time stamp
    /// information while preserving the rest of the data.</remarks>
    /// <param name="stream">The MemoryStream to convert to a byte array.</param>
    /// <returns>A byte array representation of the MemoryStream content, excluding time stamp information.</returns>
    public static byte[] ToArrayWithoutTime(this MemoryStream stream)
    {
        var data = stream.ToArray();

        // Bytes 4 to 7 are treated as the time stamp, so outputs differing only there compare
        // equal. ToArray copies the whole content regardless of Position; content shorter than 8
        // bytes throws IndexOutOfRangeException.
        data[4] = data[5] = data[6] = data[7] = 0; // zero out any time stamp

        return data;
    }
}

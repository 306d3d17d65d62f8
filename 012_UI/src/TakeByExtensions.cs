using System.Collections.Generic;

/// <summary>
/// TakeBy, which the log loading task calls and no file holds: the sequence in consecutive parts of the given size (the
/// last may be shorter), so the task asks the server for its files a few names at a time.
/// </summary>
internal static class TakeByExtensions
{
    public static IEnumerable<List<T>> TakeBy<T>(this IEnumerable<T> source, int count)
    {
        var part = new List<T>(count);
        foreach (var item in source)
        {
            part.Add(item);
            if (part.Count == count)
            {
                yield return part;
                part = new List<T>(count);
            }
        }
        if (part.Count > 0)
            yield return part;
    }
}

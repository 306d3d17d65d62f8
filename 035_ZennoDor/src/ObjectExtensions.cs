/*
 * Supplies a generic ToList helper that returns a new empty string list whatever value it gets.
 */
using System.Collections.Generic;

static class ObjectExtensions
{
    public static List<string> ToList<T>(string value)
    {
        return new List<string>();
    }
}

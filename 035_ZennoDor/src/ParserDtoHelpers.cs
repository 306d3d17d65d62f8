using System;
using ZennoDor.Classes;

/// <summary>
/// The source-text helpers of ParserDtoBuilder: Of gives the C# name of a type, or the C#
/// literal of a value (empty for null, so that the builder leaves such a field unset).
/// </summary>
internal static class CSharpText
{
    internal static string Of(Type type)
    {
        return type.TypeName();
    }

    internal static string Of(object value)
    {
        return value == null ? string.Empty : value.AsString();
    }
}

// Stand-in for ParserDtoBuilder's hidden source templates, whose text is not in the code: each
// returns a placeholder made from its name, never the template itself.
internal static class te
{
    internal static string gke => "te.gke";

    internal static string gkf => "te.gkf";
}

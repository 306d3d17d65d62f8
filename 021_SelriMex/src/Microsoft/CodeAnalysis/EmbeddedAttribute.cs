using System;

namespace Microsoft.CodeAnalysis;

/// <summary>
/// A marker attribute with no members.
/// </summary>
internal sealed class EmbeddedAttribute : Attribute
{
}

// .NET Framework 4.8 lacks the nullable-analysis attribute that ReportInfo.QuietLoad marks its parameters with (it is
// public only from .NET Core 3.0): the attribute alone, as the compiler reads it.
namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property, Inherited = false)]
    internal sealed class AllowNullAttribute : Attribute
    {
    }
}

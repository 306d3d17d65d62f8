/*
 * Declares an assembly-level attribute that may be applied more than once and whose constructor
 * ignores its string argument.
 */
namespace A
{
    using System;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}

/*
 * Sets the assembly version and defines an attribute that discards its string argument.
 */
using System;
using System.Reflection;

[assembly: AssemblyVersion("2020.1.29.287")]

namespace A
{
    internal class AssemblyInfoAttribute : Attribute 
    {
        public AssemblyInfoAttribute(string str) 
        {
        }
    }
}

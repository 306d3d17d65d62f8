/*
 * Attribute that takes a string argument and keeps nothing from it.
 */
using System;
namespace A
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}

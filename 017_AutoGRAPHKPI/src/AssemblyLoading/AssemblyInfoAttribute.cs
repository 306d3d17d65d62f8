/*
 * Declares an attribute that takes one string argument and stores none of it.
 */
using System;

namespace AssemblyLoading
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}

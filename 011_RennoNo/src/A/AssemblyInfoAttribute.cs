/*
 * Attribute whose constructor takes one string and stores nothing.
 */
using System;

namespace A
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(String str) { }
    }
}

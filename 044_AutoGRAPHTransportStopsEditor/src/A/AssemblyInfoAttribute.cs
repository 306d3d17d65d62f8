/*
 * Declares a single-use assembly attribute whose constructor takes one string and ignores it.
 */
using System;
namespace A {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(string str) {}
    }
}

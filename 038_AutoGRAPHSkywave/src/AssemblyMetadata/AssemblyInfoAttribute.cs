/*
 * Declares an internal attribute that takes one string and stores nothing.
 */
using System;

namespace AssemblyMetadata {
    internal class AssemblyInfoAttribute : System.Attribute {
        public AssemblyInfoAttribute(string str) {}
    }
}

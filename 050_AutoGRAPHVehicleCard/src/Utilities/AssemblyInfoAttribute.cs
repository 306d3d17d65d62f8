/*
 * Attribute whose constructor takes one string and discards it, storing nothing.
 */
using System;

namespace Utilities {
    class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(String str) { }
    }
}

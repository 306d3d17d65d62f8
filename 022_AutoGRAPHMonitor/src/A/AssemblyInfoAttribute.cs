/*
 * Declares an attribute that takes one string and keeps nothing from it.
 */
using System;

namespace A
{
    internal class AssemblyInfoAttribute : Attribute
    {
        #region Instance

        public AssemblyInfoAttribute(string str)
        {
        }

        #endregion
    }
}

/*
 * Orders types alphabetically by their short Name, ignoring case, regardless of namespace.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Extenders
{
    public sealed class TypeByNameComparer : IComparer<Type>
    {
        public int Compare(Type type1, Type type2)
        {
            return string.Compare(type1.Name, type2.Name, true);
        }
    }
}

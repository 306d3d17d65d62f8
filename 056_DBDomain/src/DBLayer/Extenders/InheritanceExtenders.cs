/*
 * Reads a setting from the org's group when the org's Inheritance has the given flag and a group
 * is set, else from the org itself.
 */
using System;
using System.Runtime.CompilerServices;
namespace DBLayer.Extenders
{
    public static class InheritanceExtenders
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetInherited<T>(this DBOrg o, OrgInheritance flag, Func<IOrgInheritableSettings, T> getValue)
        {
            // HasFlag(OrgInheritance.None) is always true, and a combined flag such as ALL needs
            // every bit.
            if (!o.Inheritance.HasFlag(flag) || o.Group == null)
                return getValue(o);
            return getValue(o.Group);
        }
    }
}

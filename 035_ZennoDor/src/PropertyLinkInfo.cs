/*
 * Pairs one Type with an array of Types in public fields that callers can overwrite.
 */
using System;

namespace ZennoDor
{
    public sealed class PropertyLinkInfo
    {
        public Type Property;
        public Type[] LinkedBy;

        public PropertyLinkInfo(Type Property, Type[] LinkedBy)
        {
            this.Property = Property;
            // Keeps the caller's array itself rather than a copy, and null is accepted as given.
            this.LinkedBy = LinkedBy;
        }
    }
}

using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Local definition of the nullable metadata attribute so the assembly does not depend on one
    /// from the runtime.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>Initializes the attribute with a single byte.</summary>
        /// <param name="flag">The nullability flag.</param>
        public NullableAttribute(byte flag) => Flags = new byte[] { flag };

        /// <summary>Initializes the attribute with an array of bytes.</summary>
        /// <param name="flags">The nullability flags.</param>
        public NullableAttribute(byte[] flags) => Flags = flags;

        /// <summary>
        /// Holds either a single flag wrapped in a new one-element array or the caller's array as
        /// given.
        /// </summary>
        public readonly byte[] Flags;
    }

}

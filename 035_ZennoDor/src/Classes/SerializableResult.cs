/*
 * Data types used around assembly compilation: an exception for compile failures, result holders
 * that pair a loaded Assembly with its raw byte image, and a string-keyed parameter dictionary
 * with two extra fields. In the generic result, the Assembly, instance and class references are
 * marked NonSerialized.
 */
namespace ZennoDor.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using GarraTix;

    [Serializable]
    public sealed class AssemblyCompileException : ApplicationException
    {
        public AssemblyCompileException(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    public class AssemblyCompilerResult<RETURN, PARM>
    {
        [NonSerialized]
        public Assembly assembly;

        [NonSerialized]
        public ExpressionBase instance;

        [NonSerialized]
        public ExpressionBaseInternal ReadStatus;

        [NonSerialized]
        public Dictionary<string, ExpressionBaseInternal> NestedClasses;

        /// <summary>
        /// This is the generic result's only serialized field, so a deserialized copy carries the
        /// image bytes while its other fields come back null.
        /// </summary>
        public byte[] assemblyImage;
    }

    public class AssemblyCompilerResultEx
    {
        [NonSerialized]
        public Assembly assembly;

        public byte[] assemblyImage;
    }

    public sealed class AssemblyCompilerParams : Dictionary<string, object>
    {
        public int tabularCount;
        public object dynamicClassInstance;
    }
}

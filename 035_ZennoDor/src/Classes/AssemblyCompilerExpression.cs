/*
 * Carries one expression to be compiled, along with the types it takes, returns and derives from.
 * It also holds the fields to generate, optional extra classes keyed by name, and whether a self
 * property is wanted. Success and ErrorMessage stay writable so the outcome can be stored on the
 * same object.
 */
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
    internal sealed class AssemblyCompilerExpression
    {
        internal readonly string expression;

        internal AssemblyCompilerParams dynamicFields;

        internal readonly Dictionary<string, AssemblyCompilerParams> additionalClasses;

        internal readonly bool addSelfProperty;

        internal const string CLASS_NAME_PREFIX = "C_";

        internal AssemblyCompilerExpression(string postfix, string _expression, Type _typeParm, Type _typeReturn, Type _typeBase, AssemblyCompilerParams _dynamicFields, Dictionary<string, AssemblyCompilerParams> _additionalClasses = null, bool _addSelfProperty = false)
        {
            expression = _expression;
            TypeParm = _typeParm;
            TypeReturn = _typeReturn;
            TypeBase = _typeBase;
            dynamicFields = _dynamicFields;
            additionalClasses = _additionalClasses;
            addSelfProperty = _addSelfProperty;
            // The generated class name is C_ followed by the given postfix, e.g. postfix "7" gives
            // C_7.
            ClassName = CLASS_NAME_PREFIX + postfix;
        }
        internal string ClassName { get; private set; }

        internal Type TypeParm;

        internal Type TypeReturn;

        internal Type TypeBase;

        internal bool Success;

        internal string ErrorMessage;
    }
}

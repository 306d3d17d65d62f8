using System;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
    /// <summary>
    /// One expression handed to AssemblyCompiler.Compile: its fields (source, types, and the compile result
    /// written back into them) and where it comes from.
    /// </summary>
    internal sealed class ExpressionDefinition
    {
        internal readonly ExpressionFields inFields;
        internal readonly Origin org;

        internal ExpressionDefinition(ExpressionFields inFields, AssemblyCompilerMode list)
        {
            this.inFields = inFields;
            org = new Origin { list = list };
        }

        internal sealed class Origin
        {
            internal AssemblyCompilerMode list;
        }
    }

    /// <summary>
    /// The source of one expression and the types it is compiled against; Compile writes back whether it
    /// compiled (compile_success, source_code_error) and which outside fields it reads.
    /// </summary>
    internal sealed class ExpressionFields
    {
        internal string Name;
        internal string Code;
        // the field set the expression's class derives from (CrdDependentFields, TskDependentFields, TripFields)
        internal Type OwnerType;
        internal Type ManeVariableType = typeof(object);
        // the type of the value the expression gives
        internal Type UnitExpectedType;
        internal AssemblyCompilerParams Params;
        internal bool InitParams;
        internal Dictionary<string, AssemblyCompilerParams> AssemblyParams;

        internal bool compile_success;
        internal string source_code_error;
        // true when the expression reads none of the outside fields below
        internal bool SuccessInstantiate;
        internal List<int> ExternalFieldsAndTypes;
        internal bool ExternalFieldsPrepared;
    }
}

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

        // A calculation parameter's expression: the parameter it belongs to (whose exceptions take the compile error
        // under the container's key), the assembly container its compiled code goes to, and its fields.
        internal readonly ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter;
        internal readonly ZennoDor.Modules.DeviceDataHandler.AssemblyContainer valuator;
        // Whether the expression is compiled into the settings' assembly (all are: no caller sets it otherwise).
        internal bool useThisType = true;

        internal ExpressionDefinition(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter, ZennoDor.Modules.DeviceDataHandler.AssemblyContainer container, ExpressionFields inFields)
            : this(inFields, default(AssemblyCompilerMode))
        {
            this.parameter = parameter;
            valuator = container;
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

        // A calculation parameter's expression: its name and code, the parameter's type (PrmCompileInfo.Fields), the
        // value type, the field set its class derives from (PrmCompileInfo.Parameter), what an earlier compile found (it reads outside fields, which, prepared), the parameters and classes
        // it references, and whether the parameters are initialized in the class.
        internal ExpressionFields(string name, string code, Type maneVariableType, Type unitExpectedType, Type ownerType, bool partialCalc,
            List<int> fieldsEntriesTypes, bool prepared, AssemblyCompilerParams prms, Dictionary<string, AssemblyCompilerParams> assemblyParams, bool initParams)
        {
            Name = name;
            Code = code;
            OwnerType = ownerType;
            UnitExpectedType = unitExpectedType;
            ManeVariableType = maneVariableType ?? typeof(object);
            SuccessInstantiate = !partialCalc;
            ExternalFieldsAndTypes = fieldsEntriesTypes;
            ExternalFieldsPrepared = prepared;
            Params = prms;
            AssemblyParams = assemblyParams;
            InitParams = initParams;
        }

        internal ExpressionFields()
        {
        }

        // true when the expression reads outside fields (the calculation settings' partialCalc)
        internal bool PartialCalc => !SuccessInstantiate;
    }
}

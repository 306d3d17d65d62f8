namespace ZennoDor.Classes
{
    /// <summary>
    /// The source AssemblyCompiler makes of one expression. Arguments: {0} namespace, {1} assembly attributes,
    /// {2} the expression's name, {3} its variable type (unused: the field sets are not generic), {4} the type of
    /// its value, {5} the expression base, {6} the expression, {7} the field set it derives from, {8} the
    /// statement end, {9} its parameters' class, {10} the classes of the other parameters it uses, {11} the
    /// member that gives its parameters, {12} trip fields' own type (unused), {13} the class-name postfix.
    /// The class is ECompiler_Class_384729 + name + postfix: ECompiler_Method_Invoke makes it (as CreateInstance
    /// does in 067's classes), SetValues_Invoker holds the values it reads from other parameters, and
    /// Internal_ + name holds its parameters.
    /// </summary>
    internal static class CodeTemplates
    {
        internal const string FORMAT_CODE_CLASS_BASE = @"{1}
namespace {0}
{{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using GarraTix;

    public class Internal_{2}
    {{
{9}
{10}
    }}

    public class ECompiler_Class_384729{2}{13} : {7}
    {{
        public ExpressionBaseInternal SetValues_Invoker;
        private {4} invokeResult;

        public override object ___Result
        {{
            get {{ return invokeResult; }}
        }}

        public override void ___Invoke(Array array, int i, object parms)
        {{
            (({4}[])array)[i] = invokeResult = ({4})({6}){8}
        }}

        public ECompiler_Class_384729{2}{13}(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
            : base(initInfo, prmInitInfo, translatedFields)
        {{
        }}

{11}

        public static ECompiler_Class_384729{2}{13} ECompiler_Method_Invoke(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {{
            return new ECompiler_Class_384729{2}{13}(initInfo, prmInitInfo, translatedFields);
        }}
    }}
}}
";
    }
}

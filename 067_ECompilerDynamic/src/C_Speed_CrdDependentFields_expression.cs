/*
 * Copies the inherited NextSpeed value into a Double column at index i and keeps it as the latest
 * result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Speed_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// 0.0 before the first ___Invoke call, then the last NextSpeed written.
        /// </summary>
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Requires a Double[] destination; parms plays no part.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = NextSpeed;
        }

        public C_Speed_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Speed_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Speed_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

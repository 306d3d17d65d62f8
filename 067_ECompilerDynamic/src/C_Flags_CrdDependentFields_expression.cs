/*
 * Packs four inherited booleans into one Int32 bit mask per call and caches the mask for
 * ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Flags_CrdDependentFields_expression : CrdDependentFields
    {
        private int invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// B is bit 1, R is 2, U is 4 and TRaw is 8. For example, B and U true with R and TRaw
        /// false gives 1|4 = 5, and all four true gives 15.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Int32 [])array)[i] = invokeResult = (B ? 1 : 0) | (R ? 2 : 0) | (U ? 4 : 0) | (TRaw ? 8 : 0);
        }

        public C_Flags_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Flags_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Flags_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Copies the inherited S value into one Int32 slot per call and keeps it as the latest result for
 * ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Signal_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Zero until ___Invoke runs; ___Result boxes it as an int.
        /// </summary>
        private int invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Requires an Int32[] destination, or the cast throws; parms is not used.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Int32 [])array)[i] = invokeResult = S;
        }

        public C_Signal_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Signal_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Signal_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Stores the inherited Motion value in element i of a Byte column and keeps it as the current
 * result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Motion_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Boxed as a byte, not an int, when read through ___Result.
        /// </summary>
        private byte invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// array must be a Byte[], and parms is not consulted.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Byte [])array)[i] = invokeResult = Motion;
        }

        public C_Motion_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Motion_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Motion_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

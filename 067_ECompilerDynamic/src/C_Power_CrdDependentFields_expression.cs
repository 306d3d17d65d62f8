/*
 * Stores the inherited Power flag at index i of a Boolean column and remembers it for ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Power_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Overwritten by every ___Invoke and false before the first one.
        /// </summary>
        private bool invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// array must be a Boolean[], and the parms argument does not affect the result.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Boolean [])array)[i] = invokeResult = Power;
        }

        public C_Power_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Power_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Power_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

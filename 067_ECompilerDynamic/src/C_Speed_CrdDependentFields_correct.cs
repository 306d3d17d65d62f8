/*
 * Produces one Boolean per call that is true when the inherited NextSpeed is below 20 or NextPSE
 * is false.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Speed_CrdDependentFields_correct : CrdDependentFields
    {
        /// <summary>
        /// Cached result of the last call, false before the first.
        /// </summary>
        private bool invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// NextSpeed 15 gives true without evaluating NextPSE. NextSpeed 25, or exactly 20, falls
        /// through to the test and gives true only when NextPSE is false.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Boolean [])array)[i] = invokeResult = (NextSpeed < 20 || !NextPSE);
        }

        public C_Speed_CrdDependentFields_correct(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Speed_CrdDependentFields_correct CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Speed_CrdDependentFields_correct(initInfo, prmInitInfo, translatedFields);
        }
    }
}

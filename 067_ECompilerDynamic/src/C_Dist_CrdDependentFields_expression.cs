/*
 * Stores the inherited PrevDist value as element i of a Double column and caches it for later
 * retrieval through ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Dist_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Starts at 0.0 and is overwritten by every ___Invoke call.
        /// </summary>
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// array must be a Double[]; one chained assignment puts the same value in both the column
        /// and the cache.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = PrevDist;
        }

        public C_Dist_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Dist_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Dist_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Writes the constant 0 into element i of a Double column on every call, regardless of any input,
 * and caches it.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_SpeedLimitMin_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Stays 0.0 whether or not ___Invoke has run, since 0 is the only value ever assigned.
        /// </summary>
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// array must still be a Double[], or the cast throws.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = 0;
        }

        public C_SpeedLimitMin_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_SpeedLimitMin_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_SpeedLimitMin_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

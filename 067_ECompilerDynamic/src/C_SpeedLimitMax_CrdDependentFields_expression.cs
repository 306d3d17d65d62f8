/*
 * Fills each requested slot of a Double column with the result of the inherited PrmInt lookup for
 * the name "SpeedMax", and caches that result for ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_SpeedLimitMax_CrdDependentFields_expression : CrdDependentFields
    {
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Every argument is a constant, so each call passes the same name, the number 90, a fixed
        /// Guid and new DateTime(0); i only selects where the result is stored.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = PrmInt("SpeedMax", 90, String2Guid("00000000-0000-0000-0000-000000000000"), new DateTime(0));
        }

        public C_SpeedLimitMax_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_SpeedLimitMax_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_SpeedLimitMax_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Copies the inherited Lon value into one Double column slot per call and keeps the last value
 * available through ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Longitude_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Defaults to 0.0 until ___Invoke runs, then holds the Lon value of the last evaluated
        /// slot.
        /// </summary>
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// A wrong array type or an i outside the array's bounds makes this throw; parms is unused.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = Lon;
        }

        public C_Longitude_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Longitude_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Longitude_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

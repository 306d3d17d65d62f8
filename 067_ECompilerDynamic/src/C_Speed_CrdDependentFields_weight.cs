/*
 * Stores the inherited Distance value at index i of a Double column on each call and caches it for
 * ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Speed_CrdDependentFields_weight : CrdDependentFields
    {
        /// <summary>
        /// Holds the Distance of the most recently evaluated slot.
        /// </summary>
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Any array other than a Double[] fails the cast with InvalidCastException.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = Distance;
        }

        public C_Speed_CrdDependentFields_weight(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Speed_CrdDependentFields_weight CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Speed_CrdDependentFields_weight(initInfo, prmInitInfo, translatedFields);
        }
    }
}

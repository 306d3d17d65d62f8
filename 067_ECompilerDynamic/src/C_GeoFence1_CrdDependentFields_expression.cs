/*
 * Converts the inherited GF1 value to a Guid, stores it at index i of a Guid column and keeps it
 * as the latest result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_GeoFence1_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Guid.Empty until the first ___Invoke; ___Result returns it boxed.
        /// </summary>
        private Guid invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// The explicit (Guid) conversion throws if GF1 cannot be converted to a Guid, and array
        /// must be a Guid[].
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Guid [])array)[i] = invokeResult = (Guid)GF1;
        }

        public C_GeoFence1_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_GeoFence1_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_GeoFence1_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

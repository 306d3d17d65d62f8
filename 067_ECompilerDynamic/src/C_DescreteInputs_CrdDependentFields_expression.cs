/*
 * Evaluates the inherited Inputs value for slot i, writes it into an Int32 column and keeps a copy
 * for ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_DescreteInputs_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Holds the last value written by ___Invoke, boxed as an int when ___Result is read.
        /// </summary>
        private int invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Throws InvalidCastException unless the array passed in is an Int32[]; parms plays no
        /// part in the result.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Int32 [])array)[i] = invokeResult = Inputs;
        }

        public C_DescreteInputs_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_DescreteInputs_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_DescreteInputs_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Copies the inherited DT value into one slot of a DateTime column and keeps it so the latest
 * result can be read back as an object.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_DateTime_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// Holds the value from the most recent ___Invoke and is default(DateTime) before the first
        /// call.
        /// </summary>
        private DateTime invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Throws InvalidCastException unless array is a DateTime[]; parms is not used.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((DateTime [])array)[i] = invokeResult = DT;
        }

        public C_DateTime_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_DateTime_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_DateTime_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

/*
 * Copies the inherited Move flag into a Boolean column at index i and keeps the same value as the
 * last result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Move_CrdDependentFields_expression : CrdDependentFields
    {
        /// <summary>
        /// false until the first ___Invoke call.
        /// </summary>
        private bool invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// Needs a Boolean[]; any other array type fails the cast, and parms is unused.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Boolean [])array)[i] = invokeResult = Move;
        }

        public C_Move_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_Move_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Move_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

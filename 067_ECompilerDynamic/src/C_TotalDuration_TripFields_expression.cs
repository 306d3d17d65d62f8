/*
 * Subtracts the inherited UDT of the instance passed in parms from this instance's UDT and stores
 * the resulting TimeSpan at index i of a TimeSpan column.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_TotalDuration_TripFields_expression : TripFields
    {
        private TimeSpan invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            // A parms of any other type leaves next null and the access throws; if next holds the
            // larger UDT, the result is negative.
            C_TotalDuration_TripFields_expression next = parms as C_TotalDuration_TripFields_expression;
            ((TimeSpan [])array)[i] = invokeResult = (UDT - next.UDT);
        }

        public C_TotalDuration_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_TotalDuration_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_TotalDuration_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

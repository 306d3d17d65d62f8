/*
 * Computes the difference between this instance's inherited Distance and that of another instance
 * given in parms, divides it by 1000, and caches the result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_TotalDistance_TripFields_expression : TripFields
    {
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            // parms must be this same class, or next is null and reading next.Distance throws. For
            // example, 12000 here and 2000 on next give 10.
            C_TotalDistance_TripFields_expression next = parms as C_TotalDistance_TripFields_expression;
            ((Double [])array)[i] = invokeResult = (Distance - next.Distance) / 1000;
        }

        public C_TotalDistance_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_TotalDistance_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_TotalDistance_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }
    }
}

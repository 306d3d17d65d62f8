/*
 * Produces one DateTime per call from a totals column through the nested f_on_time holder.
 * SetValues on f_on_time must run first to load the value at totalIndex. ___Invoke then reads it
 * through Signal, which sets the holder's single status bit, so ReadStatus afterwards tells
 * whether the input was used.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_StartOfFirstReg_TripFields_expression : TripFields
    {
        /// <summary>
        /// Result of the most recent ___Invoke, returned boxed by ___Result.
        /// </summary>
        private DateTime invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            ((DateTime [])array)[i] = invokeResult = f_on_time.Signal;
        }

        public Internal_f_on_time f_on_time = new Internal_f_on_time();

        public C_StartOfFirstReg_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_StartOfFirstReg_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_StartOfFirstReg_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }

        public class Internal_f_on_time : ExpressionBaseInternal
        {
            /// <summary>
            /// Single flag for Signal; set by its getter and cleared by each SetValues.
            /// </summary>
            readonly private BitArray readStatus = new BitArray(1);
            /// <summary>
            /// new DateTime(0), which equals DateTime.MinValue, is what Signal returns if it is
            /// read before any SetValues.
            /// </summary>
            private DateTime Internal_Signal = new DateTime(0);
            internal DateTime Signal
            {
                get { readStatus[0] = true; return Internal_Signal; }
            }
            
            public override void SetValues(Array[] tabularArrays, List<Int32> tabularOffsets, int tabularIndex, Array[] totalArrays, List<Int32> totalOffsets, int totalIndex)
            {
                // Pulls from totalArrays at totalOffsets[0] and row totalIndex, so the tabular
                // arguments have no effect here.
                Internal_Signal = ((DateTime[])totalArrays[totalOffsets[0]])[totalIndex];
                readStatus.SetAll(false);
            }
            public override BitArray ReadStatus()
            {
                return readStatus;
            }
        }
    }
}

/*
 * Produces one DateTime per call, taken from a totals column through the nested l_off_time holder.
 * SetValues on l_off_time must run first to load the value at totalIndex. ___Invoke then reads it
 * through Signal, and that read is flagged in the holder's status bit. ReadStatus afterwards shows
 * whether Signal was used since the last load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_EndOfLastReg_TripFields_expression : TripFields
    {
        /// <summary>
        /// Cached result of the latest ___Invoke, returned boxed by ___Result.
        /// </summary>
        private DateTime invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            ((DateTime [])array)[i] = invokeResult = l_off_time.Signal;
        }

        public Internal_l_off_time l_off_time = new Internal_l_off_time();

        public C_EndOfLastReg_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_EndOfLastReg_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_EndOfLastReg_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }

        public class Internal_l_off_time : ExpressionBaseInternal
        {
            /// <summary>
            /// One bit for the single Signal input; it becomes true once Signal has been read after
            /// the last SetValues.
            /// </summary>
            readonly private BitArray readStatus = new BitArray(1);
            /// <summary>
            /// Equals new DateTime(0), which is DateTime.MinValue, until SetValues loads a real
            /// value.
            /// </summary>
            private DateTime Internal_Signal = new DateTime(0);
            internal DateTime Signal
            {
                get { readStatus[0] = true; return Internal_Signal; }
            }
            
            public override void SetValues(Array[] tabularArrays, List<Int32> tabularOffsets, int tabularIndex, Array[] totalArrays, List<Int32> totalOffsets, int totalIndex)
            {
                // Reads from totalArrays at totalOffsets[0] rather than from the tabular arrays,
                // so the tabular arguments are ignored.
                Internal_Signal = ((DateTime[])totalArrays[totalOffsets[0]])[totalIndex];
                // Clearing after the load means the bit reflects only reads that happen after this
                // SetValues.
                readStatus.SetAll(false);
            }
            public override BitArray ReadStatus()
            {
                return readStatus;
            }
        }
    }
}

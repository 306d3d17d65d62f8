/*
 * Computes a TimeSpan per call as this instance's Park duration minus the Park duration of another
 * instance supplied through parms. Before ___Invoke, SetValues loads each instance's nested
 * duration holder from a tabular column at tabularIndex. Reading Park sets that holder's status
 * bit, and ReadStatus reports it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_ParkDuration_TripFields_expression : TripFields
    {
        private TimeSpan invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            // If parms is not a C_ParkDuration_TripFields_expression, next is null and reading
            // next.duration throws NullReferenceException.
            C_ParkDuration_TripFields_expression next = parms as C_ParkDuration_TripFields_expression;
            ((TimeSpan [])array)[i] = invokeResult = (duration.Park - next.duration.Park);
        }

        /// <summary>
        /// Reading next.duration.Park during ___Invoke also flags next's holder, not just this
        /// one's.
        /// </summary>
        public Internal_duration duration = new Internal_duration();

        public C_ParkDuration_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_ParkDuration_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_ParkDuration_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }

        public class Internal_duration : ExpressionBaseInternal
        {
            readonly private BitArray readStatus = new BitArray(1);
            private TimeSpan Internal_Park = new TimeSpan(0);
            /// <summary>
            /// For example, 02:00:00 here minus 00:45:00 on next gives 01:15:00; the result is
            /// negative when next holds the larger value.
            /// </summary>
            internal TimeSpan Park
            {
                get { readStatus[0] = true; return Internal_Park; }
            }
            
            public override void SetValues(Array[] tabularArrays, List<Int32> tabularOffsets, int tabularIndex, Array[] totalArrays, List<Int32> totalOffsets, int totalIndex)
            {
                // Takes row tabularIndex of the column at tabularOffsets[0]; the total arrays and
                // totalIndex are ignored.
                Internal_Park = ((TimeSpan[])tabularArrays[tabularOffsets[0]])[tabularIndex];
                // Resetting here makes the flag report only reads made since this load.
                readStatus.SetAll(false);
            }
            public override BitArray ReadStatus()
            {
                return readStatus;
            }
        }
    }
}

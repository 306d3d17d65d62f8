/*
 * Computes a TimeSpan per call as this instance's Move duration minus that of another instance
 * passed in parms. SetValues fills each instance's nested duration holder from a tabular column at
 * tabularIndex before ___Invoke runs. Reading Move sets the holder's status bit, which ReadStatus
 * then exposes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_MoveDuration_TripFields_expression : TripFields
    {
        private TimeSpan invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        public override void ___Invoke(Array array, int i, object parms)
        {
            // parms must be a C_MoveDuration_TripFields_expression; any other object makes next
            // null, and the next.duration access then throws NullReferenceException.
            C_MoveDuration_TripFields_expression next = parms as C_MoveDuration_TripFields_expression;
            ((TimeSpan [])array)[i] = invokeResult = (duration.Move - next.duration.Move);
        }

        /// <summary>
        /// Reading next.duration.Move sets the status bit in next's holder as well as in this
        /// one's.
        /// </summary>
        public Internal_duration duration = new Internal_duration();

        public C_MoveDuration_TripFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        static public C_MoveDuration_TripFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_MoveDuration_TripFields_expression(initInfo, prmInitInfo, translatedFields);
        }

        public class Internal_duration : ExpressionBaseInternal
        {
            readonly private BitArray readStatus = new BitArray(1);
            private TimeSpan Internal_Move = new TimeSpan(0);
            /// <summary>
            /// For example, 00:50:00 here and 00:20:00 on next yield 00:30:00; a smaller value here
            /// gives a negative TimeSpan.
            /// </summary>
            internal TimeSpan Move
            {
                get { readStatus[0] = true; return Internal_Move; }
            }
            
            public override void SetValues(Array[] tabularArrays, List<Int32> tabularOffsets, int tabularIndex, Array[] totalArrays, List<Int32> totalOffsets, int totalIndex)
            {
                // Loads row tabularIndex of the tabular column at tabularOffsets[0], then clears
                // the flag so it counts only later reads.
                Internal_Move = ((TimeSpan[])tabularArrays[tabularOffsets[0]])[tabularIndex];
                readStatus.SetAll(false);
            }
            public override BitArray ReadStatus()
            {
                return readStatus;
            }
        }
    }
}

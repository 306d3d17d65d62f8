/*
 * Computes, per call, how far the speed lies outside a min–max band, but only while the inherited
 * CrdReg value is true. Speed and both limits come from the nested u holder, which SetValues fills
 * from three tabular columns at tabularIndex. Each getter sets its own status bit, so ReadStatus
 * shows which inputs the expression actually read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
    public class C_Overspeed_CrdDependentFields_expression : CrdDependentFields
    {
        private double invokeResult;
        public override object ___Result
        {
            get { return invokeResult; }
        }

        /// <summary>
        /// CrdReg is cast to bool?, and null counts as false, giving 0. Speed 100 with max 90 gives
        /// 10, speed 5 with min 10 gives -5, and a speed between the limits gives 0. Because of
        /// short-circuiting, a false CrdReg reads none of u's values, and a speed above max never
        /// reads SpeedLimitMin, so those bits stay clear.
        /// </summary>
        public override void ___Invoke(Array array, int i, object parms)
        {
            ((Double [])array)[i] = invokeResult = ((Boolean?)CrdReg ?? false) ? (u.Speed > u.SpeedLimitMax ? u.Speed - u.SpeedLimitMax : (u.Speed < u.SpeedLimitMin ? u.Speed - u.SpeedLimitMin : 0)) : 0;
        }

        static public C_Overspeed_CrdDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        {
            return new C_Overspeed_CrdDependentFields_expression(initInfo, prmInitInfo, translatedFields);
        }

        /// <summary>
        /// The holder whose values SetValues must load before ___Invoke; until then all three
        /// inputs are 0.
        /// </summary>
        public Internal_u u = new Internal_u();

        public C_Overspeed_CrdDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields) : base(initInfo, prmInitInfo, translatedFields)
        { }

        public class Internal_u : ExpressionBaseInternal
        {
            /// <summary>
            /// Bit 0 is SpeedLimitMin, bit 1 SpeedLimitMax and bit 2 Speed, matching the
            /// tabularOffsets positions used in SetValues.
            /// </summary>
            readonly private BitArray readStatus = new BitArray(3);
            private double Internal_SpeedLimitMin = 0;
            internal double SpeedLimitMin
            {
                get { readStatus[0] = true; return Internal_SpeedLimitMin; }
            }
            private double Internal_SpeedLimitMax = 0;
            internal double SpeedLimitMax
            {
                get { readStatus[1] = true; return Internal_SpeedLimitMax; }
            }
            private double Internal_Speed = 0;
            internal double Speed
            {
                get { readStatus[2] = true; return Internal_Speed; }
            }
            
            public override void SetValues(Array[] tabularArrays, List<Int32> tabularOffsets, int tabularIndex, Array[] totalArrays, List<Int32> totalOffsets, int totalIndex)
            {
                Internal_SpeedLimitMin = ((Double[])tabularArrays[tabularOffsets[0]])[tabularIndex];
                Internal_SpeedLimitMax = ((Double[])tabularArrays[tabularOffsets[1]])[tabularIndex];
                Internal_Speed = ((Double[])tabularArrays[tabularOffsets[2]])[tabularIndex];
                // Clearing after loading all three values means the bits describe only reads made
                // after this SetValues.
                readStatus.SetAll(false);
            }
            public override BitArray ReadStatus()
            {
                return readStatus;
            }
        }
    }
}

/*
 * Produces one double per row: ___Invoke reads the aggregated speed held by the nested helper,
 * writes it into the caller's array at index i and caches it for ___Result. The helper receives
 * that value through SetValues, which also clears its read flag, so SetValues must run before
 * ___Invoke or Speed still returns its initial 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Collections;
using GarraTix;

namespace ECompiler.Dynamic
{
  public class C_AverageSpeed_TskDependentFields_expression : TskDependentFields
  {
    private double invokeResult;
    public override object ___Result { get { return invokeResult; } }

    /// <summary>
    /// parms is ignored here; array must be a double[] or the cast throws.
    /// </summary>
    public override void ___Invoke(Array array, int i, object parms)
    {
      ((double[])array)[i] = invokeResult = average.Speed;
    }

    public C_AverageSpeed_TskDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        : base(initInfo, prmInitInfo, translatedFields)
    {
    }

    public Internal_average average = new Internal_average();


    public static C_AverageSpeed_TskDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
    {
      return new C_AverageSpeed_TskDependentFields_expression(initInfo, prmInitInfo, translatedFields);
    }

        public class Internal_average : ExpressionBaseInternal
        {
            /// <summary>
            /// The single bit, index 0, is set when Speed is read and cleared by each SetValues
            /// call, so ReadStatus shows whether the current value was consumed.
            /// </summary>
            private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
            double Internal_Speed = 0;

            public Internal_average() { }

            internal double Speed
            {
                get
                {
                    readStatus[0] = true;
                    return Internal_Speed;
                }
            }

            public override void SetValues(System.Array[] tabularArrays, System.Collections.Generic.List<int> tabularOffsets, int tabularIndex, System.Array[] totalArrays, System.Collections.Generic.List<int> totalOffsets, int totalIndex)
            {
                // Only the total arrays are used: with totalOffsets[0] = 3 and totalIndex = 5 this
                // reads element 5 of totalArrays[3].
                Internal_Speed = ((double[])totalArrays[totalOffsets[0]])[totalIndex];
                readStatus.SetAll(false);
            }

            public override System.Collections.BitArray ReadStatus()
            {
                return readStatus;
            }

        }


    }



}

/*
 * Decides, for each row, whether the FinalFields passed as parms has a ParkTime strictly greater
 * than ExpressionBase.minutes(10). It writes the bool into the caller's bool[] at index i and
 * keeps it for ___Result.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using GarraTix;

namespace ECompiler.Dynamic
{
  public class C_Downtime_TskDependentFields_expression : TskDependentFields
  {
    private bool invokeResult;

    public override object ___Result { get { return invokeResult; } }

    public override void ___Invoke(Array array, int i, object parms)
    {
      // parms must be a FinalFields, because the as cast yields null otherwise and reading
      // ParkTime then throws. A ParkTime of exactly ten minutes gives false.
      FinalFields a = parms as FinalFields;
      ((bool[])array)[i] = invokeResult = a.ParkTime > ExpressionBase.minutes(10);
    }

    public C_Downtime_TskDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        : base(initInfo, prmInitInfo, translatedFields)
    {
    }


     public static C_Downtime_TskDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
    {
      return new C_Downtime_TskDependentFields_expression(initInfo, prmInitInfo, translatedFields);
    }

  }
}

/*
 * Decides, for each row, whether the FinalFields passed as parms has a MoveTime strictly greater
 * than ExpressionBase.hours(8). It stores the bool into the caller's bool[] at index i and caches
 * it for ___Result.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using GarraTix;

namespace ECompiler.Dynamic
{
  public class C_Overwork_TskDependentFields_expression : TskDependentFields
  {
    private bool invokeResult;

    public override object ___Result { get { return invokeResult; } }

    public override void ___Invoke(Array array, int i, object parms)
    {
      // parms must be a FinalFields, because the as cast returns null otherwise and reading
      // MoveTime then throws. A MoveTime of exactly eight hours yields false.
      FinalFields a = parms as FinalFields;
      ((bool[])array)[i] = invokeResult = a.MoveTime > ExpressionBase.hours(8);
    }

    public C_Overwork_TskDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        : base(initInfo, prmInitInfo, translatedFields)
    {
    }


     public static C_Overwork_TskDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
    {
      return new C_Overwork_TskDependentFields_expression(initInfo, prmInitInfo, translatedFields);
    }

  }
}

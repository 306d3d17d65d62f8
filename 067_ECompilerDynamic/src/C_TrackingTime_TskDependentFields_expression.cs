/*
 * Copies the TrackingTime of the FinalFields passed as parms into the caller's TimeSpan[] at index
 * i, with no conversion. It also caches the value so ___Result can return it boxed as an object.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using GarraTix;

namespace ECompiler.Dynamic
{
  public class C_TrackingTime_TskDependentFields_expression : TskDependentFields
  {
    private System.TimeSpan invokeResult;

    public override object ___Result { get { return invokeResult; } }

    public override void ___Invoke(Array array, int i, object parms)
    {
      // A non-FinalFields parms becomes null here and the member read throws. The array must be a
      // TimeSpan[] for the store to succeed.
      FinalFields a = parms as FinalFields;
      ((System.TimeSpan[])array)[i] = invokeResult = a.TrackingTime;
    }

    public C_TrackingTime_TskDependentFields_expression(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
        : base(initInfo, prmInitInfo, translatedFields)
    {
    }


     public static C_TrackingTime_TskDependentFields_expression CreateInstance(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
    {
      return new C_TrackingTime_TskDependentFields_expression(initInfo, prmInitInfo, translatedFields);
    }

  }
}

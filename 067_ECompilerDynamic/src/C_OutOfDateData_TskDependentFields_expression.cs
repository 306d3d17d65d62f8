/*
 * Writes true into a bool array at index i when the gap between UDT and LastUDT of the FinalFields
 * passed as parms is greater than the value ExpressionBase.minutes gives for 10. The result is
 * also cached for ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic {
	public class C_OutOfDateData_TskDependentFields_expression : TskDependentFields {
		private bool invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			var Cobj = parms as FinalFields;
			((bool[])array)[i] = invokeResult = ((Cobj.UDT - Cobj.LastUDT) > GarraTix.ExpressionBase.minutes((double)10));
		}
		public C_OutOfDateData_TskDependentFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_OutOfDateData_TskDependentFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_OutOfDateData_TskDependentFields_expression(initInfo,prmInitInfo,translatedFields);
		}
	}
}

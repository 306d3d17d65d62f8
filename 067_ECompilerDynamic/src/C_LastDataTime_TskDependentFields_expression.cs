/*
 * Copies LastDT from the FinalFields passed as parms into a DateTime array at index i and caches
 * it for ___Result. If parms is not a FinalFields, the as cast yields null and the member access
 * throws NullReferenceException. The array must be a DateTime[].
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic {
	public class C_LastDataTime_TskDependentFields_expression : TskDependentFields {
		private System.DateTime invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			var Cobj = parms as FinalFields;
			((System.DateTime[])array)[i] = invokeResult = Cobj.LastDT;
		}
		public C_LastDataTime_TskDependentFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_LastDataTime_TskDependentFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_LastDataTime_TskDependentFields_expression(initInfo,prmInitInfo,translatedFields);
		}
	}
}

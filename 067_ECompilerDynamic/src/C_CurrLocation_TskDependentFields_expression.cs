/*
 * Copies the inherited Location of this instance into a GarraTix.Location array at index i and
 * keeps the same value for ___Result. parms is ignored. The array must be a Location[], or the
 * cast throws InvalidCastException.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic {
	public class C_CurrLocation_TskDependentFields_expression : TskDependentFields {
		private GarraTix.Location invokeResult;

		/// <summary>
		/// Returns the value stored by the latest ___Invoke, or the field's default before the
		/// first call.
		/// </summary>
		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((GarraTix.Location[])array)[i] = invokeResult = this.Location;
		}
		public C_CurrLocation_TskDependentFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_CurrLocation_TskDependentFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_CurrLocation_TskDependentFields_expression(initInfo,prmInitInfo,translatedFields);
		}
	}
}

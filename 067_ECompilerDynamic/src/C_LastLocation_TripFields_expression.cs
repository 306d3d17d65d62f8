/*
 * Copies the inherited Location of this instance, not of parms, into a Location array at index i
 * and keeps it for ___Result. The array must be a Location[], or the cast throws
 * InvalidCastException.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic {
	public class C_LastLocation_TripFields_expression : TripFields {
		private GarraTix.Location invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((GarraTix.Location[])array)[i] = invokeResult = this.Location;
		}
		public C_LastLocation_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_LastLocation_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_LastLocation_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}
	}
}

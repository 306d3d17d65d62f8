/*
 * Writes the Location of the instance passed as parms, not of this one, into a Location array at
 * index i and caches it for ___Result.
 */
using System;
using GarraTix;

namespace ECompiler.Dynamic {
	public class C_FirstLocation_TripFields_expression : TripFields {
		private GarraTix.Location invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			// parms must be a C_FirstLocation_TripFields_expression. For any other object, or for
			// null, the as cast yields null and the next line throws NullReferenceException.
			var Cobj = parms as C_FirstLocation_TripFields_expression;
			((GarraTix.Location[])array)[i] = invokeResult = Cobj.Location;
		}
		public C_FirstLocation_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_FirstLocation_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_FirstLocation_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}
	}
}

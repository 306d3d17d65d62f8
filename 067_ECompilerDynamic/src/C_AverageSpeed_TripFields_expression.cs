/*
 * Supplies one double per row: ___Invoke reads Speed from the nested average holder, writes it
 * into the caller's double array at index i and caches it for ___Result. The holder gets its value
 * from SetValues, which takes the totals array picked by totalOffsets[0] at totalIndex and then
 * clears the read flag. Reading Speed sets that flag again, so ReadStatus shows whether the value
 * was used since the last load. SetValues has to run before ___Invoke; otherwise the result is the
 * initial 0.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_AverageSpeed_TripFields_expression : TripFields {
		private double invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((double[])array)[i] = invokeResult = this.average.Speed;
		}
		public C_AverageSpeed_TripFields_expression.Internal_average average = new C_AverageSpeed_TripFields_expression.Internal_average();
		public C_AverageSpeed_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_AverageSpeed_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_AverageSpeed_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		public class Internal_average : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private double Internal_Speed = 0;
			public Internal_average() {
			}

			internal double Speed {
				get {
					this.readStatus[0] = true;
					return this.Internal_Speed;
				}
			}

			/// <summary>
			/// Throws InvalidCastException if the selected totals array is not a double[], and
			/// fails on the indexers if totalOffsets is empty or totalIndex is out of range.
			/// </summary>
			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				this.Internal_Speed = ((double[])totalArrays[totalOffsets[0]])[totalIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}
	}
}

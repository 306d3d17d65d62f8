/*
 * Supplies a DateTime per row: ___Invoke reads Move from the nested f_on_time holder, writes it
 * into a DateTime array at index i and caches it for ___Result. SetValues loads Move from the
 * totals array chosen by totalOffsets[0] at totalIndex and then clears the holder's single read
 * flag. Reading Move sets the flag, so ReadStatus reports whether the value was consumed since the
 * last load.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_StartOfFirstMove_TripFields_expression : TripFields {
		private System.DateTime invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((System.DateTime[])array)[i] = invokeResult = this.f_on_time.Move;
		}
		public C_StartOfFirstMove_TripFields_expression.Internal_f_on_time f_on_time = new C_StartOfFirstMove_TripFields_expression.Internal_f_on_time();
		public C_StartOfFirstMove_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_StartOfFirstMove_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_StartOfFirstMove_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		public class Internal_f_on_time : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			/// <summary>
			/// Starts at zero ticks, equal to DateTime.MinValue, which is what ___Invoke yields if
			/// SetValues has not run yet.
			/// </summary>
			private System.DateTime Internal_Move = new System.DateTime(0);
			public Internal_f_on_time() {
			}

			internal System.DateTime Move {
				get {
					this.readStatus[0] = true;
					return this.Internal_Move;
				}
			}

			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				// The selected totals array must be a DateTime[], or the cast throws
				// InvalidCastException.
				this.Internal_Move = ((System.DateTime[])totalArrays[totalOffsets[0]])[totalIndex];
				this.readStatus.SetAll(false);
			}
			/// <summary>
			/// Returns the live BitArray rather than a copy, so the caller sees later reads and
			/// resets.
			/// </summary>
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}
	}
}

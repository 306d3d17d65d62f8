/*
 * Computes an int per row as half of count.Park and writes it into an int array at index i, also
 * caching it for ___Result. The nested count holder is loaded by SetValues from the tabular array
 * picked by tabularOffsets[0] at tabularIndex, which clears its read flag. Reading Park in
 * ___Invoke sets the flag, so ReadStatus shows the value was used.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_ParkCount_TskDependentFields_expression : TskDependentFields {
		private int invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((int[])array)[i] = invokeResult = ((this.count.Park) / 2);
		}
		public C_ParkCount_TskDependentFields_expression.Internal_count count = new C_ParkCount_TskDependentFields_expression.Internal_count();
		public C_ParkCount_TskDependentFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_ParkCount_TskDependentFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_ParkCount_TskDependentFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		public class Internal_count : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private int Internal_Park = 0;
			public Internal_count() {
			}

			internal int Park {
				get {
					this.readStatus[0] = true;
					return this.Internal_Park;
				}
			}

			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				// The tabular array must be an int[], or the cast throws InvalidCastException. An
				// empty tabularOffsets list throws ArgumentOutOfRangeException.
				this.Internal_Park = ((int[])tabularArrays[tabularOffsets[0]])[tabularIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}
	}
}

/*
 * Supplies one double per row on the TskDependentFields base: ___Invoke reads Speed from the
 * nested max holder, writes it into a double array at index i and caches it for ___Result.
 * SetValues fills the holder from the totals array picked by totalOffsets[0] at totalIndex and
 * then clears its read flag. Reading Speed sets the flag again, so ReadStatus shows whether the
 * value was used since the last load. Before any SetValues the result is 0.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_MaxSpeed_TskDependentFields_expression : TskDependentFields {
		private double invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			((double[])array)[i] = invokeResult = this.max.Speed;
		}
		public C_MaxSpeed_TskDependentFields_expression.Internal_max max = new C_MaxSpeed_TskDependentFields_expression.Internal_max();
		public C_MaxSpeed_TskDependentFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_MaxSpeed_TskDependentFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_MaxSpeed_TskDependentFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		public class Internal_max : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private double Internal_Speed = 0;
			public Internal_max() {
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

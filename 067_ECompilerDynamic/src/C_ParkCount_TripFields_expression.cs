/*
 * Computes an int per row as half the difference between this instance's tcount.Park and the
 * count.Park of a second instance passed as parms. Each nested holder is loaded by its own
 * SetValues from the tabular array picked by tabularOffsets[0] at tabularIndex, which clears its
 * read flag. Reading Park sets the flag, so ReadStatus reveals which holders the calculation
 * touched. Only this.tcount and Cobj.count are read here.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_ParkCount_TripFields_expression : TripFields {
		private int invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			// parms must be a C_ParkCount_TripFields_expression, or Cobj is null and the next line
			// throws NullReferenceException.
			var Cobj = parms as C_ParkCount_TripFields_expression;
			((int[])array)[i] = invokeResult = ((this.tcount.Park - Cobj.count.Park) / 2);
		}
		public C_ParkCount_TripFields_expression.Internal_count count = new C_ParkCount_TripFields_expression.Internal_count();
		public C_ParkCount_TripFields_expression.Internal_tcount tcount = new C_ParkCount_TripFields_expression.Internal_tcount();
		public C_ParkCount_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_ParkCount_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_ParkCount_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		/// <summary>
		/// Holds the Park value that the calculation reads from the parms instance and subtracts.
		/// </summary>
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
				// The tabular array must be an int[], or the cast throws InvalidCastException.
				this.Internal_Park = ((int[])tabularArrays[tabularOffsets[0]])[tabularIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}

		/// <summary>
		/// Holds the Park value that the calculation reads from this instance as the minuend.
		/// </summary>
		public class Internal_tcount : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private int Internal_Park = 0;
			public Internal_tcount() {
			}

			internal int Park {
				get {
					this.readStatus[0] = true;
					return this.Internal_Park;
				}
			}

			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				this.Internal_Park = ((int[])tabularArrays[tabularOffsets[0]])[tabularIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}
	}
}

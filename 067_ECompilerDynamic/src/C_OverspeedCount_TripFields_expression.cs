/*
 * Computes an int per row as half the difference between this instance's tcount.Overspeed and the
 * count.Overspeed of a second instance passed as parms. Each nested holder is loaded by its own
 * SetValues from the tabular array picked by tabularOffsets[0] at tabularIndex, which clears its
 * read flag. Reading Overspeed sets the flag, so ReadStatus reveals which holders the calculation
 * touched. Only this.tcount and Cobj.count are read here.
 */
using System;
using GarraTix;
using System.Collections;
using System.Collections.Generic;

namespace ECompiler.Dynamic {
	public class C_OverspeedCount_TripFields_expression : TripFields {
		private int invokeResult;

		public override object ___Result{
			get{
					return invokeResult;
			}
		}
		public override void ___Invoke(System.Array array,int i,object parms){
			// parms must be a C_OverspeedCount_TripFields_expression, or Cobj is null and the next
			// line throws NullReferenceException.
			var Cobj = parms as C_OverspeedCount_TripFields_expression;
			((int[])array)[i] = invokeResult = ((this.tcount.Overspeed - Cobj.count.Overspeed) / 2);
		}
		public C_OverspeedCount_TripFields_expression.Internal_count count = new C_OverspeedCount_TripFields_expression.Internal_count();
		public C_OverspeedCount_TripFields_expression.Internal_tcount tcount = new C_OverspeedCount_TripFields_expression.Internal_tcount();
		public C_OverspeedCount_TripFields_expression(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields) : base(initInfo,prmInitInfo,translatedFields) {
		}

		public static C_OverspeedCount_TripFields_expression CreateInstance(GarraTix.ExpressionBaseInitInfo initInfo,GarraTix.ParameterInitInfo prmInitInfo,TranslatedFields translatedFields){
			return new C_OverspeedCount_TripFields_expression(initInfo,prmInitInfo,translatedFields);
		}

		/// <summary>
		/// Holds the Overspeed value that the calculation reads from the parms instance and
		/// subtracts.
		/// </summary>
		public class Internal_count : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private int Internal_Overspeed = 0;
			public Internal_count() {
			}

			internal int Overspeed {
				get {
					this.readStatus[0] = true;
					return this.Internal_Overspeed;
				}
			}

			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				// The tabular array must be an int[], or the cast throws InvalidCastException.
				this.Internal_Overspeed = ((int[])tabularArrays[tabularOffsets[0]])[tabularIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}

		/// <summary>
		/// Holds the Overspeed value that the calculation reads from this instance as the minuend.
		/// </summary>
		public class Internal_tcount : GarraTix.ExpressionBaseInternal {
			private readonly System.Collections.BitArray readStatus = new System.Collections.BitArray(1);
			private int Internal_Overspeed = 0;
			public Internal_tcount() {
			}

			internal int Overspeed {
				get {
					this.readStatus[0] = true;
					return this.Internal_Overspeed;
				}
			}

			public override void SetValues(System.Array[] tabularArrays,System.Collections.Generic.List<int> tabularOffsets,int tabularIndex,System.Array[] totalArrays,System.Collections.Generic.List<int> totalOffsets,int totalIndex) {
				// Uses the same tabular source rules as Internal_count: it needs an int[] at
				// tabularOffsets[0] and a valid tabularIndex.
				this.Internal_Overspeed = ((int[])tabularArrays[tabularOffsets[0]])[tabularIndex];
				this.readStatus.SetAll(false);
			}
			public override System.Collections.BitArray ReadStatus() {
				return this.readStatus;
			}
		}
	}
}

using System;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// What DeviceParameter's computations ask of a calculation besides pushing rows and reading the change flags.
	/// </summary>
	internal partial class ValuatorInstance<T>
	{
		/// <summary>The data arrays the calculation reads (their loaders give the rows of a calculation by loader).</summary>
		public readonly DataArrays data;

		/// <summary>The calculation reads values of the tabular parameters (then the rows must be pushed into it).</summary>
		public bool usesTabularValues => hasAny(tabularValLists);

		/// <summary>The calculation reads update flags of the tabular parameters.</summary>
		public bool usesTabularUpdates => hasAny(tabularUpdLists);

		private static bool hasAny(ValInfoLists lists) =>
			lists != null && (lists.u.Count + lists.count.Count + lists.tcount.Count + lists.duration.Count + lists.distance.Count +
				lists.valid.Count + lists.level.Count + lists.spec.Count + lists.limit.Count) > 0;

		/// <summary>
		/// Builds the calculation again from its assembly, with the same initial data, after its instance was
		/// disposed (a partial computation runs it again over the loader): null when it is built, else the error.
		/// </summary>
		public CrdIndependentFields.DataType? computeInL()
		{
			try
			{
				var computeInfo = new InitComputeInfo { initInfo = instance?.initInfo };
				instance = new ValuatorInstance<T>(this, computeInfo, instance?.prmInitInfo).instance;
				return instance == null ? CrdIndependentFields.DataType.invalid : null;
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("ValuatorInstance->computeInL()->: " + ex.Message, ex);
				return CrdIndependentFields.DataType.invalid;
			}
		}

		/// <summary>Lets go of the calculation once its results are taken.</summary>
		public void dispose()
		{
			instance = null;
		}
	}
}

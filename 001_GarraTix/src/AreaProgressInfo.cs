using System;

namespace GarraTix
{
	/// <summary>
	/// The state a report passes to its progress callback while the areas of a device are being computed
	/// (the selectors tell it from other progress states by its type): the shell of the module that computes them.
	/// </summary>
	public class AreaProgressInfo
	{
		public readonly IZennoDor shellProvider;

		/// <summary>The area being calculated (Guid.Empty before the first).</summary>
		public Guid areaGuid;

		public AreaProgressInfo(IZennoDor shellProvider)
		{
			this.shellProvider = shellProvider;
		}
	}
}

using System;

namespace GarraTix
{
	public partial class ModuleInfo
	{
		/// <summary>
		/// The order of the sources in a source list (036 OtherExtenders.getSourceItems): the data bases before the
		/// other sources, then by name; a missing module last.
		/// </summary>
		public static int Compare(ModuleInfo x, ModuleInfo y)
		{
			if (x == null || y == null)
				return (x == null ? 1 : 0) - (y == null ? 1 : 0);
			int byKind = (y.module is IDeviceDataBase).CompareTo(x.module is IDeviceDataBase);
			return byKind != 0 ? byKind : string.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
		}
	}
}

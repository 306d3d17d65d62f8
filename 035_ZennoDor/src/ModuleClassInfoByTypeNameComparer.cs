using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules;

namespace ZennoDor
{
	public sealed class ModuleClassInfoByTypeNameComparer : IComparer<ModuleClassInfo>
	{
		public int Compare(ModuleClassInfo moduleInfo1, ModuleClassInfo moduleInfo2)
		{
			// Case-insensitive comparison of TypeName, so names differing only in letter case
			// compare equal and their order after sorting is unspecified.
			return string.Compare(moduleInfo1.TypeName, moduleInfo2.TypeName, true);
		}
	}
}

/*
 * Orders module controls alphabetically by the short name of their runtime type, ignoring case; a
 * null control throws.
 */
using System;
using System.Collections.Generic;

namespace GarraTix.UI
{
	public sealed class ModuleControlByTypeNameComparer : IComparer<ModuleControl>
	{
		public int Compare(ModuleControl moduleControl1, ModuleControl moduleControl2)
		{
			return String.Compare(moduleControl1.GetType().Name, moduleControl2.GetType().Name, true);
		}
	}
}

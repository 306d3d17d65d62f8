using System;

namespace GarraTix
{
	public enum InheritType
	{
		None,
		NoMySetting,
		RequestedDataOnly,
		allChilds,
		Inherit,
		Inherited,
		SelfOnly,
		Current,
		Parent,
		ALLE_PARENTS,
		Individual,
		Options,
		HoldableUpTree,
		// the settings of the caller's own elements (the schedule control reads its observe settings so)
		MyElements,
	}
}

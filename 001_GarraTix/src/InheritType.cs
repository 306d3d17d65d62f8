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
		// the ways of reading that 035's validators and handlers name (all but Individual look up the tree)
		All,
		AllGroupWithSelf,
		ByNearest,
		ByParents,
		DownAll,
		ExcludingSelfItem,
		FromGroup,
		Get,
		GetIgnore,
		IncludingSelfItem,
		Maximum,
		MyAndParent,
		MyParameters,
		NODE,
		Portable,
		ThisFirst,
		full,
		// 071: a device's own settings; the settings inherited from the top of the tree
		Object,
		FromTop,
		// 004's settings refresh: the settings as the tree gives them (own or inherited)
		Normal,
		// 066's map settings: the node's own settings, its parents read next by the caller
		FromUpper,
		// the module class's own settings (023's rules sheet reads its module's settings so)
		Class,
		// the module's global value of a setting (the charts viewer's colour autocorrection)
		GlobalValue,

		// the same values under the names some callers use: the element's own settings only (new values go above these)
		CurrentOnly = Individual,
		// as 036's parameter and correction sheets read their settings (inherited up the tree)
		INHERIT = Inherit, INHBRANCHACCESS = Inherit,
		Self = Individual,
		justThis = Individual,
		NoInherit = Individual,
		NotInherited = Individual,
		// the online provider's option sheet reads the settings it edits so (036 OnlineDeviceProviderModIndOptSheet)
		ConfigOnly = Individual,
		Exact = Individual,
		// the default reading (036's data base module; its 035 base reads the same settings with none given)
		DefaultOrMP = None,
		// the element's settings, inherited from its groups where it has none of its own (the command sender's channel settings)
		OurDefaults = Inherit,
		// a device's data-sort settings as the forced resort reads them (036 ForceResortData)
		ALL_BRANCH = Inherit,
		// the module's settings as the online device provider's loaders read them (037's twin gives none)
		Last = None,
		// the main image selector's reading in 036's element editor (up the whole tree)
		all = All,
		// the parent's settings, as the stages viewer's column presets name them
		PARENT = Parent,
		FromParent = Parent,
		// the properties registry's readings: its user settings down the tree, its table form's own settings
		Down = DownAll,
		Single = Individual,
		// the online device provider's names: the module's settings as given (none), a device's settings from its groups
		// up (037's twin reads them with None and Inherit)
		Default = None,
		OnlyForwardSearch = Inherit,
		// as 036's element selectors read their settings: as the tree gives them, the whole inherited set, the element's own
		Reset = Inherit, Full = full, inherit = Inherit, own = Individual,
		// the correction settings as 036's designer panel reads them: inherited from the device's groups (037's twin reads Inherit)
		GetGlobal = Inherit, IsCorrBy = Inherit,
		// the device parameters as 037's task editor reads them: the element's, inherited from its groups
		ElementBranch = Inherit,
		// as 036's trips selector reads its settings: the element's own, else inherited; its own only; none
		CurrentAndBelow = Inherit, NotInherit = Individual, NONE = None,
		// 066's group settings and templates
		Override = 1000,
		// 019's map: the global element's settings, and the module's settings as its parents give them
		AtGRAPH = GlobalValue,
		ParentCache = Inherit,
		// 012's task creator reads a device's settings inherited from its groups
		enInherit = Inherit,
		// 012's module reads its own settings only (not inherited)
		NotAllowed = SelfOnly,
		// the device selector's reading of a device's cursor colouring and view (its group settings: the viewers skip a
		// device without them, and the host keeps them at the list's root), inherited from the device's groups
		ThisItem = Inherit,
	}
}

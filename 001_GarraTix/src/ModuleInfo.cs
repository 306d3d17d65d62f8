using System;

namespace GarraTix
{
	/// <summary>
	/// An installed module as another module sees it: its description, its name and caption in the
	/// scheme, the module itself and the interface it works through.
	/// </summary>
	public partial class ModuleInfo
	{
		public string ModuleName;
		public string GroupName;
		public string Description;
		public string Name;
		public string Caption;
		public Guid GUID;
		public IAutoGRAPHModule module;
		public IZennoDor shellProvider;
	}
}

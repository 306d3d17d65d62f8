using System;

namespace GarraTix
{
	/// <summary>
	/// A module panel's caption as the scheme stores it, with whether the panel shows in the full-screen window
	/// (036's ModuleCaption.GetStoreCaption writes it, its GlobalSettingsConstructor reads it back).
	/// </summary>
	[Serializable]
	public class StorePanel : StoreMultiCaption
	{
		public bool ShowInFullScreen { get; set; }
	}
}

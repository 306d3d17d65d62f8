namespace GarraTix
{
	// the three column flags the selector controls' options also carry (as GarraTix.UI.GFSCViewOptions has them);
	// 036's GlobalSettingsConstructor hands them on to the selectors' settings
	public partial class GFSCViewOptions
	{
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoheightHeaders
		{
			get { return flags.HasFlag(SCViewOptionsFlags.AutoheightHeaders); }
			set { if (value) flags |= SCViewOptionsFlags.AutoheightHeaders; else flags &= ~SCViewOptionsFlags.AutoheightHeaders; }
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool DataActuality
		{
			get { return flags.HasFlag(SCViewOptionsFlags.DataActuality); }
			set { if (value) flags |= SCViewOptionsFlags.DataActuality; else flags &= ~SCViewOptionsFlags.DataActuality; }
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		public bool CoordsActuality
		{
			get { return flags.HasFlag(SCViewOptionsFlags.CoordsActuality); }
			set { if (value) flags |= SCViewOptionsFlags.CoordsActuality; else flags &= ~SCViewOptionsFlags.CoordsActuality; }
		}
	}
}

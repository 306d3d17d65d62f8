using System;
using System.Threading;

namespace Maler
{
	/// <summary>Asked now and then during a long map operation: true stops it.</summary>
	public delegate bool AbortDelegate();

	/// <summary>How a map operation reads the map: the level of detail, and the check that stops it.</summary>
	public class SettingsVectorMaps : ICloneable
	{
		public int levelOfDetail;
		public double Zoom;
		public double DeltaMouseX, DeltaMouseY;
		public double MeterPerCentimeter;
		public double CommonMultiplierMap = 1d;
		public int AlphaMap = 255, AlphaMapText = 255;
		public bool EnableDisableMalerPoi;
		public GeoClasses.MapLanguage mapLanguage;
		public TypeMode3D typeMode3D;
		public SQLite.MapDb MapExternalDb;
		public ManualResetEvent abortDrawEvent;
		private SettingsSelect settingsSelect = new SettingsSelect();

		public SettingsSelect GetSettingsSelect() { return settingsSelect; }
		public void SetSettingsSelect(SettingsSelect value) { settingsSelect = value; }
		public object Clone() { return MemberwiseClone(); }

		public AbortDelegate ExternalAbortDelegate { get; set; }
	}
}

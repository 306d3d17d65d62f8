using MsgPack.Serialization;

namespace GarraTix
{
	/// <summary>
	/// The stored form of one settings object of a module: a holder that keeps the object with its
	/// runtime type, so a scheme can save and load any module's settings.
	/// </summary>
	public class AutoGRAPHSettings
	{
		public AutoGRAPHSettings()
		{
		}

		public AutoGRAPHSettings(IAutoGRAPHSettings settings)
		{
			Settings = settings;
		}

		[MessagePackRuntimeType]
		public IAutoGRAPHSettings Settings { get; set; }
	}
}

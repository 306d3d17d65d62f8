// Part of the FastReport stand-in: the engine's global settings that 004 sets for the server (the font list and temp
// folders, web mode); they are kept, nothing reads them.
namespace FastReport.Utils
{
	public static class Config
	{
		public static string FontListFolder { get; set; }
		public static string TempFolder { get; set; }
		public static bool WebMode { get; set; }
	}
}

using GarraTix;
namespace AutoGRAPHSkywave;
public class GrpComSettings : IAutoGRAPHSettings
{
	string[] IAutoGRAPHSettings.Descriptions => new string[1] { ResourceStrings.GetString(12991) };

	public MessageItem[] Messages { get; set; }

	public int StationID { get; set; }

	public string StationPassword { get; set; }

	// the satellite gateway the station's messages are posted to (039's panel); by default the stand-in on this
	// machine (stubs/SkywaveGateway)
	public string Gateway { get; set; } = "http://localhost:8079/";

	public string Comments { get; set; }
}

using GarraTix;
namespace AutoGRAPHSkywave;
public class GrpComSettings : IAutoGRAPHSettings
{
	string[] IAutoGRAPHSettings.Descriptions => new string[1] { ResourceStrings.GetString(12991) };

	public MessageItem[] Messages { get; set; }

	public int StationID { get; set; }

	public string StationPassword { get; set; }

	public string Comments { get; set; }
}

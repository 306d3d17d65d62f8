/*
 * Settings object that holds one byte value and a single description, returned by PropertyCard for
 * element-level common settings.
 */
using GarraTix;

namespace BeldaNo;

public class ElmIndSettings : IAutoGRAPHSettings
{
	private byte _Fake;

	string[] IAutoGRAPHSettings.Descriptions =>
	[
		"AutoGRAPH: line Requires configured module to enable objects list display"
	];

	public byte Fake
	{
		get => _Fake;

		set => _Fake = value;
	}
}

/*
 * Checks a device's serial and password and reports one of three outcomes: accepted, unknown
 * device, or wrong password.
 */
using BrariNo;

namespace DataServer
{
	public enum ValidateResult
	{
		OK,
		Absent,
		InvalidPass,
	}

	public interface IDeviceValidator : IStartStop
	{
		ValidateResult Validate (int serial, string pass);
	}
}

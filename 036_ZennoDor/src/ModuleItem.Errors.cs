/// <summary>
/// The error of a module page the administrative window could not show: shown in the page's place when it is focused
/// again.
/// </summary>
internal sealed partial class ModuleItem
{
	public string exceptionMessage;

	public string exceptionStackTrace;
}

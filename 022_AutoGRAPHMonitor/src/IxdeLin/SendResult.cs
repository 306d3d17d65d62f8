/*
 * Send status codes: New is 0, and the other outcomes have explicit values from 100 to 104.
 */
namespace IxdeLin
{
	public enum SendResult
	{
		New = 0,
		OK = 100,
		UnknownTarget = 101,
		CantConnect = 102,
		OverlimitDropped = 103,
		AccessDenied = 104
	}
}

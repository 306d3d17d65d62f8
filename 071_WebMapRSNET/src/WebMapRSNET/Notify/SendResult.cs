/*
 * Enumerates send outcomes with fixed integer codes: OK 0, Dropped 1, TryLater 2.
 */
namespace WebMapRSNET.Notify
{
	public enum SendResult: int { OK = 0, Dropped = 1, TryLater = 2 }
}

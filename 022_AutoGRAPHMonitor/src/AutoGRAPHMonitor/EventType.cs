/*
 * Two-value marker that tells a start event from a stop event.
 */
namespace AutoGRAPHMonitor
{
	public enum EventType
	{
		Start,
		Stop
	}
}

/*
 * Two-member list of operation kinds, Send and GetLimits.
 */
namespace IxdeLin
{
	public enum Operations
	{
		Send,
		GetLimits
	}
}

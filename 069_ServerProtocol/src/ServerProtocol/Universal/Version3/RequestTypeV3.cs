/*
 * Two-byte request codes of the version 3 protocol, with ServerError at 0xFFFF, the largest
 * ushort.
 */
namespace ServerProtocol.Universal.Version3
{
	internal enum RequestTypeV3 : ushort
	{
		BinHeader = 0x0001,
		Bin = 0x0002,
		RouteHeader = 0x0003,
		Route = 0x0004,
		SetRouteStatus = 0x0080,
		ServerError = 0xFFFF,
	}
}

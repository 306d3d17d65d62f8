/*
 * One-byte version 4 request codes. The data codes 0x07 to 0x10 avoid version 3's 0x01 to 0x04,
 * while SetRouteStatus 0x80 and ServerError 0xFF keep version 3's low bytes.
 */
namespace ServerProtocol.Universal.Version4
{
	internal enum RequestTypeV4 : byte
	{
		BinHeader = 0x07,
		Bin = 0x08,
		RouteHeader = 0x09,
		Route = 0x0A,
		LastHeader = 0x0B,
		Last = 0x0C,
		DownloadFiles = 0x0D,//blocks
		PhotoRequest = 0x0E,
		DownloadFilesV2 = 0x0F,//blocks + meta
		ServerVersion = 0x10,
		SetRouteStatus = 0x80,
		UploadFiles = 0x84,
		UserAttributeOperation = 0x85,
		ServerError = 0xFF,
	}
}

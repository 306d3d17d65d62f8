/*
 * The two packet encodings, with explicit values, so BIN is also the enum's default (zero) value.
 */
namespace DataServer
{
	public enum PacketFormat
	{
		BIN = 0,
		SBIN = 1,
	}
}

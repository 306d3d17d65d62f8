/*
 * Row shape of the old GeoObject table that Converter_ToLZ4 reads and updates through Dapper.
 * Value holds WKB geometry bytes that the conversion replaces with a serialized point array.
 */
namespace Map.Extensions.SerializationConverters
{
	using ZennoDor;
	using DBLayer;
	using MsgPack.Serialization;

	[System.Obsolete("Only for conversion from old DB")]
    class DBGeoObject_2017: BaseOrganizationItem
    {

        public GarraTix.GeoObjectType IDT { get; set; }

        public int Buffer { get; set; }

        public byte[] Value { get; set; }

        public byte[] ValueBuffer { get; set; }

        public int Opacity { get; set; }

        public int LineWidth { get; set; }

        public int ColorFG { get; set; }

        public int ColorBG { get; set; }

    }
}

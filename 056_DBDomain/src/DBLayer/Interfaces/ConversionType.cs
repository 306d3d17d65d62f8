/*
 * Lists the targets ISerializationConverterFactory.Get accepts, each with an explicit number.
 */
using System;


namespace DBLayer.Interfaces
{
    public enum ConversionType
    {
        [Obsolete]
        MsgPackOld = 1, 
		SharpSerializerXmlZip = 2,
        SharpSerializerLZ4 = 3,
        MsgPack = 4,
		FromKML = 5,
        ClearAssemblies = 6,
        FlatGeofences = 7,
    }
}

/*
 * Packs a row of device parameter values into a compact byte string and unpacks it again. Each
 * value is written as a one-byte ReturnType tag followed by its payload bytes. ValuesSerialize
 * writes values in the order of the parameter list. ValueDeserialize reads them back in the order
 * of the given CacheParam list, because the bytes carry no names.
 */
using GarraTix;
using DBLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CacheDataStore.MSSQL
{
    internal class CDSParameterConverter
    {
        /// <summary>
        /// Epoch for DateTime values, which are stored as whole seconds after it in four bytes; a
        /// time one minute after this epoch is stored as 60.
        /// </summary>
        private readonly DateTime DTFROM = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Scratch buffer of 16 bytes, the size of the largest fixed field, a Guid; ThreadStatic
        /// gives each thread its own, so concurrent readers do not overwrite each other's bytes.
        /// </summary>
        [ThreadStatic]
        static byte[] buff;

        /// <summary>
        /// The tag byte comes first so valueRead can tell how many payload bytes follow.
        /// </summary>
        private void valueWrite(Stream stm, DevPrmInfo parm, object value)
        {
            stm.Write(new byte[] { (byte)parm.returnType }, 0, 1);
            switch (parm.returnType)
            {
                case ReturnType.Byte: stm.Write(new byte[] { (byte)value }, 0, 1); break;
                case ReturnType.Int: stm.Write(BitConverter.GetBytes((int)value), 0, 4); break;
                case ReturnType.Long: stm.Write(BitConverter.GetBytes((long)value), 0, 8); break;
                case ReturnType.Double: stm.Write(BitConverter.GetBytes((double)value), 0, 8); break;
                case ReturnType.DateTime:
                    // Null and DateTime.MinValue both become 0, which valueRead turns back into
                    // null.
                    if (value == null) value = DateTime.MinValue;
                    var dt = (DateTime)value;
                    var dv = dt == DateTime.MinValue ? 0 : (int)dt.Subtract(DTFROM).TotalSeconds;
                    stm.Write(BitConverter.GetBytes(dv), 0, 4); break;
                case ReturnType.TimeSpan:
                    if (value == null) value = TimeSpan.Zero;
                    // Stored as whole seconds; the cast drops fractions, so 90.7 seconds comes
                    // back as 90.
                    stm.Write(BitConverter.GetBytes((int)((TimeSpan)value).TotalSeconds), 0, 4); break;
                case ReturnType.Boolean: stm.Write(new byte[] { (byte)(((Boolean)value) ? 1 : 0) }, 0, 1); break;
                case ReturnType.Guid: stm.Write(((Guid)value).ToByteArray(), 0, 16); break;
                case ReturnType.GuidArray:
                    // The element count is one byte, written before the 16-byte Guids.
                    var d = ((Quadro<Guid>)value).ToArray();
                    stm.Write(new byte[] { (byte)d.Length }, 0, 1);
                    foreach (var g in d) stm.Write(g.ToByteArray(), 0, 16);
                    break;
                case ReturnType.String:
                    // A null string is written like an empty one, as a two-byte length of 0 with
                    // no bytes, and it reads back as null.
                    var s = Encoding.UTF8.GetBytes(value as string ?? String.Empty);
                    stm.Write(BitConverter.GetBytes((UInt16)s.Length), 0, 2);
                    if (s.Length > 0) stm.Write(s, 0, s.Length);
                    break;
            }
        }

        private object valueRead(Stream stm)
        {
            // Allocated on first use on each thread, since a ThreadStatic field starts null on
            // every thread.
            if (buff == null) buff = new byte[16];
            // Any short read, here or for a payload, returns null instead of throwing.
            if (stm.Read(buff, 0, 1) < 1) return null;
            switch ((ReturnType)buff[0])
            {
                case ReturnType.Byte:
                    if (stm.Read(buff, 0, 1) < 1) return null;
                    return buff[0];
                case ReturnType.Int:
                    if (stm.Read(buff, 0, 4) < 4) return null;
                    return BitConverter.ToInt32(buff, 0);
                case ReturnType.Long:
                    if (stm.Read(buff, 0, 8) < 8) return null;
                    return BitConverter.ToInt64(buff, 0);
                case ReturnType.Double:
                    if (stm.Read(buff, 0, 8) < 8) return null;
                    return BitConverter.ToDouble(buff, 0);
                case ReturnType.DateTime:
                    if (stm.Read(buff, 0, 4) < 4) return null;
                    var d = BitConverter.ToInt32(buff, 0);
                    if (d == 0) return null;
                    return DTFROM.AddSeconds(d);
                case ReturnType.TimeSpan:
                    if (stm.Read(buff, 0, 4) < 4) return null;
                    return TimeSpan.FromSeconds(BitConverter.ToInt32(buff, 0));
                case ReturnType.Boolean:
                    if (stm.Read(buff, 0, 1) < 1) return null;
                    return buff[0] > 0;
                case ReturnType.Guid:
                    if (stm.Read(buff, 0, 16) < 16) return null;
                    // new Guid(buff) needs exactly 16 bytes, which is why buff has that length.
                    return new Guid(buff);
                case ReturnType.GuidArray:
                    if (stm.Read(buff, 0, 1) < 1) return null;
                    var ln = buff[0];
                    if (ln > 0)
                    {
                        var guids = new Guid[ln];
                        for (var index = 0; index < ln; index++)
                        {
                            if (stm.Read(buff, 0, 16) < 16) return null;
                            guids[index] = new Guid(buff);
                        }
                        return new Quadro<Guid>(guids);
                    }
                    // A zero count gives an empty Quadro rather than null.
                    return new Quadro<Guid>();
                case ReturnType.String:
                    if (stm.Read(buff, 0, 2) < 2) return null;
                    var lngth = BitConverter.ToInt16(buff, 0);
                    if (lngth == 0) return null;
                    var data = new byte[lngth];
                    if (stm.Read(data, 0, data.Length) < data.Length) return null;
                    return Encoding.UTF8.GetString(data);
            }
            // An unknown tag also gives null.
            return null;
        }

        /// <summary>
        /// data holds one array per parameter, indexed by creationIndex, and index selects the row;
        /// for a parameter with creationIndex 2 and index 5, the value written is data[2][5].
        /// </summary>
        public byte[] ValuesSerialize(Array[] data, DevPrmInfo[] parms, int index)
        {
            using (var stm = new MemoryStream())
            {
                foreach (var parm in parms)
                    valueWrite(stm, parm, data[parm.creationIndex].GetValue(index));
                return stm.ToArray();
            }
        }

        public Dictionary<string, object> ValueDeserialize(byte[] from, CacheParam[] parms)
        {
            var result = new Dictionary<string, object>();
            using (var stm = new MemoryStream(from))
            {
                foreach (var p in parms)
                {
                    var d = valueRead(stm);
                    // Null results are skipped, so missing values, zero DateTimes and empty
                    // strings leave no key.
                    if (d == null) continue;
                    // The key joins the parameter name with its AddValueType text; a duplicate key
                    // makes Add throw.
                    result.Add(p.Name + p.AddValueType.ToString(), d);
                }
            }
            return result;
        }
    }
}

/*
 * Holds three arrays of palette entries (polygons, polylines, pointers) and turns the whole set
 * into bytes and back with BinaryFormatter. Neither conversion throws to its caller. Serializing
 * yields an empty byte array on failure. Deserializing yields a fresh empty instance for empty
 * input or any exception, and a private binder limits which types the stream may name.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace JallaDex
{
    [Serializable]
    public sealed class AllPaletteVectorMaps
    {
        public classPaletteVectorMaps[] paletteVMPolygone { get; set; }
        public classPaletteVectorMaps[] paletteVMPolyline { get; set; }
        public classPaletteVectorMaps[] paletteVMPointers { get; set; }
        /// <summary>
        /// Every array starts at length zero, so a new instance, including the fallback from
        /// DeserializeObject, has no null arrays.
        /// </summary>
        public AllPaletteVectorMaps()
        {
            paletteVMPolygone = new classPaletteVectorMaps[0];
            paletteVMPolyline = new classPaletteVectorMaps[0];
            paletteVMPointers = new classPaletteVectorMaps[0];
        }

        /// <summary>
        /// Any exception, for example a field whose type is not serializable, is swallowed and
        /// gives a zero-length array, which DeserializeObject turns back into an empty instance.
        /// </summary>
        public static byte[] SerializeObject(AllPaletteVectorMaps allPaletteVectorMaps)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, allPaletteVectorMaps);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {
                return new byte[0];
            }
        }

        public static AllPaletteVectorMaps DeserializeObject(byte[] bytes)
        {
            try
            {
                // A null array throws here, and the catch below also turns that into an empty
                // instance.
                if (bytes.Length > 0)
                {
                    using (var stream = new MemoryStream(bytes))
                    {
                        var formatter = new BinaryFormatter();
                        formatter.Binder = new PaletteBinder();
                        var objResult = formatter.Deserialize(stream);
                        // The as cast gives null rather than an exception when the stream holds
                        // another permitted type, such as a bare string.
                        return objResult as AllPaletteVectorMaps;
                    }
                }
                else
                    return new AllPaletteVectorMaps();
            }
            catch (Exception)
            {
                return new AllPaletteVectorMaps();
            }
        }

        private sealed class PaletteBinder : SerializationBinder
        {
            /// <summary>
            /// A name that does not resolve gives null and is rejected. For an array type such as
            /// classPaletteVectorMaps[], its element type is checked, so that array passes.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                Type check = type != null && type.IsArray ? type.GetElementType() : type;
                if (check != null &&
                    (check == typeof(AllPaletteVectorMaps) ||
                     check == typeof(classPaletteVectorMaps) ||
                     check == typeof(DashStyle) ||
                     check == typeof(string) ||
                     check.IsPrimitive))
                    return type;
                // DeserializeObject catches this exception and returns an empty instance.
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }

    }
}

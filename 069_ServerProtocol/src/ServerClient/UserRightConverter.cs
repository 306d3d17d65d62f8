/*
 * Converts UserRight values through InheritedRightEntry. Writing copies RightType and RightState
 * into a new entry and lets the serializer write it; reading deserializes an entry and returns
 * what its Convert method gives. The JSON shape is therefore the one InheritedRightEntry
 * serializes to.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class UserRightConverter : JsonConverter
    {
        #region Converter implementation.

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // This does not loop back into this converter, because CanConvert matches only
            // UserRight and not InheritedRightEntry.
            var rs = serializer.Deserialize<InheritedRightEntry>(reader);
            return rs.Convert();
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // value must be a non-null UserRight; for anything else the as cast gives null and
            // reading RightType below throws NullReferenceException.
            var user = value as UserRight;
            
            var rs = new InheritedRightEntry
                           {
                               RightType = user.RightType,
                               RightState = user.RightState
                           };

            serializer.Serialize(writer, rs);
        }
        
        public override bool CanConvert(Type objectType)
        {
            // Exact type match, so types derived from UserRight are not converted.
            return objectType == typeof(UserRight);
        }

        #endregion
    }

}

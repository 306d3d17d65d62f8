/*
 * Holds a reply to a photo query: JSON.NET fills Source, Result and Shots from the
 * "shot_location", "result" and "shots" keys.
 */
using ServerProtocol.Universal.Requests;
using Newtonsoft.Json;

namespace ServerClient
{
    //
    // Response on photo request
    //
    class PhotoResponse : ServerProtocol.Universal.Version5.DeviceId
    {
        // ctor
        public PhotoResponse ()
        {
            // A reply without "shots" leaves this null rather than empty, so readers must check
            // it.
            Shots = null;
        }

        // Source
        [JsonProperty ("shot_location")]
        public PhotoSource Source {
            get;
            set;
        }

        // result
        [JsonProperty ("result")]
        public DeviceListStatus Result {
            get;
            set;
        }

        //
        // Shot list
        //
        [JsonProperty ("shots")]
        public PhotoShot2[] Shots {
            get;
            set;
        }
    }
}

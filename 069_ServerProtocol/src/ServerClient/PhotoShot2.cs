/*
 * Describes one photo in a reply's shot list, adding size, progress, loading status and content to
 * PhotoShot, each mapped by JSON.NET to its "shot_" key.
 */
using System;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal;
using Newtonsoft.Json;

namespace ServerClient
{
    //
    // Description of each photo
    //
    class PhotoShot2 : PhotoShot
    {
        //
        // ctor
        //
        public PhotoShot2 ()
        {
        }

        // shot_size
        [JsonProperty ("shot_size")]
        public int Size {
            get;
            set;
        }

        // shot_progress
        [JsonProperty ("shot_progress")]
        public int Progress {
            get;
            set;
        }

        //
        // shot_status
        //
        [JsonProperty ("shot_status")]
        public PhotoLoadingStatus Status {
            get;
            set;
        }

        // Photo in Base64
        [JsonProperty ("shot_content")]
        public byte[] Data {
            // JSON.NET reads and writes a byte array as a Base64 string, so "shot_content" arrives
            // as text and ends up here as raw bytes.
            get;
            set;
        }
    }
}

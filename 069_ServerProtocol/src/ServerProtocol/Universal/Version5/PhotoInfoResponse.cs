/*
 * The response to a photo info request. It echoes the device and the source, gives an overall
 * result and lists shots. Each shot adds its size, progress, status and bytes to the identifying
 * fields of PhotoFileRequest.
 */
using Newtonsoft.Json;
using ServerClient;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.Version5.Files;
using System;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5 
{
    class PhotoInfoResponse : DeviceId
    {
        [JsonProperty("shot_location")]
        public PhotoSource Source { get; set; }

        [JsonProperty("result")]
        public PhotoInfoResult Result { get; set; }

        [JsonProperty("shots")]
        public InternalPhotoInfo[] Shots { get; set; }

        public PhotoInfoResponse()
        {
            // Shots stays null unless the JSON supplies it, so check it before iterating.
            Shots = null;
        }
    }

    class InternalPhotoInfo : PhotoFileRequest
    {
        [JsonProperty("shot_size")]
        public int Size { get; set; }

        [JsonProperty("shot_progress")]
        public int Progress { get; set; }

        [JsonProperty("shot_status")]
        public PhotoLoadingStatus Status { get; set; }

        [JsonProperty("shot_content")]
        public byte[] Data { get; set; }
    }
}

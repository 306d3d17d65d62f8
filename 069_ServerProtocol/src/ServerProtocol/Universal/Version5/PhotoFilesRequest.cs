/*
 * A request for photo shots on one device. It says where the shots are taken from and lists each
 * shot by display serial, camera address, UTC shot time and shot number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerClient;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal.Version5
{
    class PhotoFilesRequest : DeviceId
    {
        [JsonProperty("shot_location")]
        public PhotoSource Source { get; set; }

        [JsonProperty("shots")]
        public PhotoFileRequest[] Shots { get; set; }
    }

    class PhotoFileRequest
    {
        [JsonProperty("display_serial")]
        public int DisplaySerial { get; set; }

        [JsonProperty("camera_address")]
        public byte Camera { get; set; }

        [JsonProperty("shot_date")]
        [JsonConverter(typeof (UtcDateTimeConverter))]
        public DateTime ShotDateTime { get; set; }

        [JsonProperty("shot_number")]
        public int ShotNumber { get; set; }

        /// <summary>
        /// The parameterless constructor lets the deserializer and InternalPhotoInfo create empty
        /// instances.
        /// </summary>
        public PhotoFileRequest()
        {
        }

        /// <summary>
        /// Copies the four identifying fields of a PhotoInfo one for one.
        /// </summary>
        public PhotoFileRequest(PhotoInfo photoInfo)
        {
            DisplaySerial = photoInfo.DisplaySerial;
            Camera = photoInfo.Camera;
            ShotDateTime = photoInfo.ShotDateTime;
            ShotNumber = photoInfo.ShotNumber;
        }
    }
}

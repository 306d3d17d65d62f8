/*
 * Asks for photo shot information for one device over a period. It is filled from a PhotoRequest
 * and is cloneable, so a copy can be changed without touching the original.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ServerClient;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.Version5
{
    class PhotoInfoRequest : DevicePeriodRequest, ICloneable
    {
        [JsonProperty("shot_location")]
        public PhotoSource Source { get; set; }
        
        public PhotoInfoRequest(PhotoRequest photoRequest)
        {
            SerialNumber = photoRequest.SerialNumber;
            Source = photoRequest.Source;

            // A missing bound becomes the default DateTime, which the inherited
            // DefaultValueHandling.Ignore then leaves out of the JSON.
            DateFrom = photoRequest.FromDateTime.GetValueOrDefault();
            DateTo = photoRequest.ToDateTime.GetValueOrDefault();
        }

        protected PhotoInfoRequest()
        {
            SerialNumber = 0;
            Source = PhotoSource.Server;
        }

        /// <summary>
        /// Builds a new request through the protected constructor and copies the serial number, the
        /// source and both dates into it.
        /// </summary>
        public object Clone()
        {
            return new PhotoInfoRequest
            {
                SerialNumber = SerialNumber,
                Source = Source,

                DateFrom = DateFrom,
                DateTo = DateTo
            };
        }
    }
}

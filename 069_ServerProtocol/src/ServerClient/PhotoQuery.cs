/*
 * Builds a photo query from a PhotoRequest by copying its serial number, source and date range,
 * and JSON.NET writes Source under "shot_location". Clone makes a fresh query through the
 * protected constructor, then overwrites those four values.
 */
using System;
using ServerProtocol.Universal.Requests;
using Newtonsoft.Json;

namespace ServerClient
{
    //
    // Query photo for current deviceId
    //
    class PhotoQuery : DateRangeRequest2, ICloneable
    {
        //
        // ctor
        //
        public PhotoQuery (ServerProtocol.Universal.Requests.PhotoRequest e)
        {
            SerialNumber = e.SerialNumber;

            Source = e.Source;
            // A null FromDateTime or ToDateTime becomes default(DateTime), so a missing bound is
            // never left null on the query.
            DateFrom = e.FromDateTime ?? default(DateTime);
            DateTo = e.ToDateTime ?? default(DateTime);
        }

        //
        // default ctor
        //
        protected PhotoQuery ()
        {
            SerialNumber = 0;

            // Server is the starting source here; Clone then replaces it with the copied value.
            Source = PhotoSource.Server;
        }


        //
        // Source
        //
        [JsonProperty("shot_location")]
        public PhotoSource Source {
            get;
            set;
        }

        #region ICloneable implementation

        public object Clone ()
        {
            // The copy is a separate instance, so changing its dates or source leaves this query
            // untouched.
            return new PhotoQuery () {
                SerialNumber = SerialNumber,
                Source = Source,
                DateFrom = DateFrom,
                DateTo = DateTo
            };
            
        }

        #endregion
    }
}

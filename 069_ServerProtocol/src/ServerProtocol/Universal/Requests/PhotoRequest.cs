/*
 * Immutable request for photos from one device, given by serial number and a PhotoSource, with an
 * optional time window. Either bound may be null and is stored as given.
 */
using System;

namespace ServerProtocol.Universal.Requests
{
    public class PhotoRequest
    {
        #region Кострукторы
        /// <summary>
        /// The constructor does not check that FromDateTime comes before ToDateTime.
        /// </summary>
        public PhotoRequest(Int32 serialNumber, PhotoSource source, DateTime? fromDateTime, DateTime? toDateTime)
        {
            SerialNumber = serialNumber;
            Source = source;
            FromDateTime = fromDateTime;
            ToDateTime = toDateTime;
        }
        #endregion

        #region Свойства
        public Int32 SerialNumber
        {
            get; 
            private set;
        }

        public PhotoSource Source
        {
            get; 
            private set;
        }

        public DateTime? FromDateTime
        {
            get; 
            private set;
        }

        public DateTime? ToDateTime
        {
            get; 
            private set;
        }
        #endregion
    }
}

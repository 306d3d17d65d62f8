using System;
using ServerProtocol;
using ServerProtocol.Universal.Version4;

namespace ServerClient
{
#if PHOTO_REQUEST_SECOND_COPY // RequestBase is a second copy of PhotoRequestV4Base (built), from which both requests below derive
    // ReSharper disable once InconsistentNaming
    abstract class RequestBase
    {
        /// <summary>
        /// Length in bytes of the common request header; derived request types build their payloads
        /// on top of it.
        /// </summary>
        protected const int BaseHeaderLength = 22;

        /// <summary>
        /// Serial number and camera type are fixed at construction; only the request type can be
        /// changed later.
        /// </summary>
        private int _serialNumber;
        private TransferState _requestType;
        private CameraType _cameraType;

        ////////////////////////////////////////////////////////////////////////
        protected RequestBase(int serialNumber, TransferState requestType, CameraType cameraType)
        {
            // Setters run in this order so every property is set before a derived constructor body
            // runs.
            SerialNumber = serialNumber;
            RequestType = requestType;
            CameraType = cameraType;
        }
        ////////////////////////////////////////////////////////////////////////
        public abstract byte[] BuildPayload();
        ////////////////////////////////////////////////////////////////////////
        public int SerialNumber
        {
            get { return _serialNumber; }
            private set { _serialNumber = value; }
        }
        ////////////////////////////////////////////////////////////////////////
        public TransferState RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        ////////////////////////////////////////////////////////////////////////
        public CameraType CameraType
        {
            get { return _cameraType; }
            private set { _cameraType = value; }
        }
    };
#endif
    ////////////////////////////////////////////////////////////////////////////
    // ReSharper disable once InconsistentNaming
    partial class CameraRequest : PhotoRequestV4Base
    {
        private int _cameraNum;
        //////////////////////////////////////////////////////////////////////
        public CameraRequest(int serialNumber, CameraType cameraType, int cameraNum)
            : 
            base(serialNumber, PhotoRequestType.MakePhoto, cameraType)
        {
            // Camera number is stored unchecked; no range is enforced here.
            CameraNum = cameraNum;
        }
        //////////////////////////////////////////////////////////////////////
        public int CameraNum
        {
            get { return _cameraNum; }
            private set { _cameraNum = value; }
        }
    }
    ////////////////////////////////////////////////////////////////////////////
    partial class DateRangeRequest : PhotoRequestV4Base
    {
        private int _requestId;
        private bool _isCdBaseIndexInitialized;
        /// <summary>
        /// Despite the name, this epoch is 2000-01-01 UTC rather than 1970-01-01, so date offsets
        /// counted from it differ from Unix time.
        /// </summary>
        private static readonly DateTime _cUnixStartTime =
            new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        ////////////////////////////////////////////////////////////////////////
        public DateRangeRequest(int serialNumber, PhotoRequestType requestType,
            CameraType cameraType, DateTime? fromDateTime, DateTime? toDateTime,
            int cameraDataBaseIndex = 0)
            :
            base(serialNumber, requestType, cameraType)
        {
            // Assigned through the field, not the property, so a constructor value leaves
            // IsRequestIdInitialized false; only a later RequestId set marks it initialized.
            _requestId = cameraDataBaseIndex;
            // The base constructor already set this; assigning again has no extra effect.
            RequestType = requestType;
            // Nullable bounds are turned into concrete DateTime values here, so FromDateTime and
            // ToDateTime are never null.
            FromDateTime = ConvertFromDateTime(fromDateTime);
            ToDateTime = ConvertToDateTime(toDateTime);
        }
        ////////////////////////////////////////////////////////////////////////
        public int RequestId
        {
            get { return _requestId; }
            set
            {
                _requestId = value;
                IsRequestIdInitialized = true;
            }
        }
        ////////////////////////////////////////////////////////////////////////
        public bool IsRequestIdInitialized
        {
            get { return _isCdBaseIndexInitialized; }
            private set { _isCdBaseIndexInitialized = value; }
        }
        ////////////////////////////////////////////////////////////////////////
        public DateTime FromDateTime
        {
            get { return _fromDateTime; }
            private set { _fromDateTime = value; }
        }
        ////////////////////////////////////////////////////////////////////////
        public DateTime ToDateTime
        {
            get { return _toDateTime; }
            private set { _toDateTime = value; }
        }
    }
}

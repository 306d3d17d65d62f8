/*
 * Extends the version-3 loader for a server that takes a user name and password. The low-level
 * loader is built with these credentials, and devices are listed by the server, not by local
 * password providers. Photo, common-file, user and device operations are also exposed. Each call
 * for a manager or photo loader builds a new object bound to this loader, which goes back to it or
 * to its low-level loader for server calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version4;
using ServerClient;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class DataLoaderV4 : DataLoaderV3
    {
        /// <summary>
        /// Read by Username and GetHost as well, so both need non-null credentials.
        /// </summary>
        private readonly BasicUserCredentials _userCredentials;

        public override bool SupportPhotoLoading => true;

        public override ServerType ServerType => ServerType.Version4;

        public override string Username => _userCredentials.Username;

        /// <summary>
        /// Calls the parameterless base constructor, which leaves the password providers unset, and
        /// assigns LowLevelDataLoader itself.
        /// </summary>
        public DataLoaderV4(NetServerAddress serverAddress, BasicUserCredentials userCredentials)
        {
            LowLevelDataLoader = CreateLowLevelDataLoader(serverAddress, userCredentials);
            _userCredentials = userCredentials;
        }

        public DataLoaderV4(NetServerAddress serverAddress, BasicUserCredentials userCredentials, int timeout) : base(timeout)
        {
            LowLevelDataLoader = CreateLowLevelDataLoader(serverAddress, userCredentials);
            _userCredentials = userCredentials;
        }
        private LowLevelDataLoaderV4 CreateLowLevelDataLoader(NetServerAddress serverAddress, BasicUserCredentials userCredentials)
        {
            return new LowLevelDataLoaderV4(Timeout, serverAddress, userCredentials) { ProgressDelegate = SetProgress };
        }

        protected override string GetHost()
        {
            // Example: host srv1 with user u1 becomes srv1 (u1).
            return base.GetHost() + " (" + _userCredentials.Username + ")";
        }

        public override Version GetServerVersion(ManualResetEventSlim resetEvent)
        {
            return LowLevelDataLoader.GetServerVersion(resetEvent);
        }

        public override ServerErrorCode Authorization()
        {
            try
            {
                // FirstOrDefault forces the sequence to run, so a real request is made; only
                // DataLoaderException is turned into a code, and other exceptions propagate.
                LowLevelDataLoader.GetDevicesSerialNumbers(null).FirstOrDefault();
                return ServerErrorCode.NoError;
            }
            catch (DataLoaderException exception)
            {
                return exception.ErrorCode;
            }
        }

        public override IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent)
        {
            // The whole device list comes back as one batch.
            return new[] { LowLevelDataLoader.GetDevices(resetEvent).ToArray() };
        }

        public override IEnumerable<Device[]> GetDevices(IMivotixObject obj, ManualResetEventSlim resetEvent)
        {
            if (obj == null)
                return base.GetDevices(resetEvent);

            // Only a User object gets its own device list, each serial wrapped as a Device with
            // billing On; other object types call the version-3 GetDevices, not this class's
            // override.
            if (obj.Type == ObjectType.User)
                return new[] { LowLevelDataLoader.GetDevicesSerialNumbers(obj.Name, resetEvent).Select(sn=>new Device(sn, BillingState.On, null)).ToArray() };

            return base.GetDevices(resetEvent);
        }

        public override IPhotoLoader GetPhotoLoader()
        {
            return new PhotoLoaderV4(this);
        }

        internal IList<ServerClient.PhotoListResponse> GetPhotoResponses(IEnumerable<PhotoRequestV4Base> photoRequests,
            ManualResetEventSlim resetEvent)
        {
            return LowLevelDataLoader.GetPhotoResponses(photoRequests, resetEvent);
        }

        internal IEnumerable<ServerClient.FileRecord> GetCommonFiles(IEnumerable<CommonFileRequestV4> commonFileRequests,
            ManualResetEventSlim resetEvent)
        {
            return LowLevelDataLoader.GetCommonFiles(commonFileRequests, resetEvent);
        }

        internal IEnumerable<ServerClient.FileRecord> PutCommonFiles(IEnumerable<CommonFileRequestV4> commonFileRequests,
            ManualResetEventSlim resetEvent)
        {
            // The requests are materialized to a list before being passed on.
            return LowLevelDataLoader.PutCommonFiles(commonFileRequests.ToList(), resetEvent);
        }

        public override IFileManager GetFileManager()
        {
            return new FileManagerV4(this);
        }

        public override IUserManager GetUserManager()
        {
            return new UserManagerV4(this, LowLevelDataLoader);
        }

        public override IDeviceManager GetDeviceManager()
        {
            return new DeviceManagerV4(this);
        }
    }
}

/*
 * Defines one event-argument type per log message, each a sealed subclass of
 * LogMessageEventArgsBase. Warning and error types set Level in their constructor; the rest keep
 * the level the base constructor gives. Types that carry data keep it in readonly fields and
 * override GetMessage to fill the placeholders of FormatString with String.Format.
 * PhotoLoaderLogMessageTranslator picks the format string for each type, so the number and order
 * of arguments here must match the placeholders of the string chosen for that type.
 */
using System;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// Carries no data, so the message is just its format string.
    /// </summary>
    public sealed class NoSelectedDevicesLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoSelectedDevicesLogMessageEventArgs(
        ) : base(
        )
        {
            // Raises the level from the base default to Warning.
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoAvailableServersLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoAvailableServersLogMessageEventArgs(
        ) : base(
        )
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoServersSupportingPhotoLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoServersSupportingPhotoLogMessageEventArgs(
        ) : base(
        )
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoSelectedPhotoLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoSelectedPhotoLogMessageEventArgs(
        ) : base(
        )
        {
            Level = MessageLevel.Warning;
        }
    }

    /// <summary>
    /// Sets no Level, so it keeps the base constructor's level, as do the cancelled and completed
    /// messages.
    /// </summary>
    public sealed class RequestingPhotoListLogMessageEventArgs : LogMessageEventArgsBase
    {
        public RequestingPhotoListLogMessageEventArgs(
        ) : base(
        )
        {
        }
    }

    /// <summary>
    /// Holds the total number of photos found and how many of them are new.
    /// </summary>
    public sealed class PhotoListLoadedLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;
        private readonly int _countNew;

        public PhotoListLoadedLogMessageEventArgs(
            int count,
            int countNew
        ) : base(
        )
        {
            _count = count;
            _countNew = countNew;
        }

        protected override String GetMessage()
        {
            // Argument order matters: if FormatString holds "Found {0} photos, new {1}", counts 12
            // and 3 give "Found 12 photos, new 3".
            return String.Format(FormatString, _count, _countNew);
        }
    }

    public sealed class DownloadingPhotosLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;

        public DownloadingPhotosLogMessageEventArgs(
            int count
        ) : base(
        )
        {
            _count = count;
        }

        protected override String GetMessage()
        {
            // Fills the single {0} placeholder with the number of selected photos.
            return String.Format(FormatString, _count);
        }
    }

    public sealed class PhotosDownloadedLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;

        public PhotosDownloadedLogMessageEventArgs(
            int count
        ) : base(
        )
        {
            _count = count;
        }

        protected override String GetMessage()
        {
            // Fills {0} with the number of newly loaded photos.
            return String.Format(FormatString, _count);
        }
    }

    public sealed class OperationCancelledLogMessageEventArgs : LogMessageEventArgsBase
    {
        public OperationCancelledLogMessageEventArgs(
        ) : base(
        )
        {
        }
    }

    public sealed class OperationCompletedLogMessageEventArgs : LogMessageEventArgsBase
    {
        public OperationCompletedLogMessageEventArgs(
        ) : base(
        )
        {
        }
    }

    public sealed class DeviceConnectionMissingLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _deviceSerialNumber;

        /// <summary>
        /// The device serial number is kept as an int.
        /// </summary>
        public DeviceConnectionMissingLogMessageEventArgs(
            int deviceSerialNumber
        ) : base(
        )
        {
            Level = MessageLevel.Warning;
            _deviceSerialNumber = deviceSerialNumber;
        }

        protected override String GetMessage()
        {
            // With "Connection to a device {0} has been lost", serial 1045 gives "Connection to a
            // device 1045 has been lost".
            return String.Format(FormatString, _deviceSerialNumber);
        }
    }

    public sealed class ErrorHasOccuredLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly string _errorMessage;

        public ErrorHasOccuredLogMessageEventArgs(
            string errorMessage
        ) : base(
        )
        {
            // The only message type in this set raised at Error level.
            Level = MessageLevel.Error;
            _errorMessage = errorMessage;
        }

        protected override String GetMessage()
        {
            // A null errorMessage is formatted by String.Format as an empty string, not an
            // exception.
            return String.Format(FormatString, _errorMessage);
        }
    }
}

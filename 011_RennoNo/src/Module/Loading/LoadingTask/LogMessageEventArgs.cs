/*
 * Defines the log message event data raised by loading tasks. Every message carries a host and a
 * file type, and starts at Information level in the shared base constructor. Subclasses raise the
 * level to Warning or Error where their case calls for it. Most of them also override GetMessage
 * to fill the inherited FormatString with their own fields. The end-of-task messages share one
 * base whose LoadedFilesCount lets a pool add up results across tasks.
 */
using System;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.Module.Loading.LoadingTask
{
    // Base classes and common event args.

    #region Основные классы событий

    public abstract class MainLogMessageEventArgsBase : LogMessageEventArgsBase
    {
        private readonly String host;
        private readonly LogFileType fileType;

        /// <summary>
        /// Level is set here before any derived constructor body runs, so derived classes can raise
        /// it afterwards.
        /// </summary>
        protected MainLogMessageEventArgsBase(String host, LogFileType fileType)
        {
            // Базовое состояние - информация.
            Level = MessageLevel.Information;

            this.host = host;
            this.fileType = fileType;
        }

        public String Host
        {
            get { return host; }
        }

        public LogFileType FileType
        {
            get { return fileType; }
        }
    }

    #endregion

    // --------------------------------------------------------------------

    #region Сообщения

    public sealed class ExclusiveAccessObtainedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly Int32 totalDirectoriesCount;
        private readonly Int32 obtainedLocksCount;

        public ExclusiveAccessObtainedLogMessageEventArgs(String host, LogFileType fileType, Int32 totalDirectoriesCount, Int32 obtainedLocksCount)
            : base(host, fileType)
        {
            this.totalDirectoriesCount = totalDirectoriesCount;
            this.obtainedLocksCount = obtainedLocksCount;

            // Any mismatch, fewer or more locks than directories, turns the message into a
            // warning. For example, 3 locks out of 5 directories gives Warning.
            if (this.obtainedLocksCount != this.totalDirectoriesCount)
            {
                Level = MessageLevel.Warning;
            }
        }

        protected override String GetMessage()
        {
            // Arguments go in as obtained locks first, then total directories, so 3 of 5 fills the
            // format with 3 and 5.
            return String.Format(FormatString, obtainedLocksCount, totalDirectoriesCount);
        }
    }

    /// <summary>
    /// Reports one loaded file. There is one constructor for each source type: a binary file, a
    /// photo and a common file.
    /// </summary>
    public sealed class FileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly String fileName;
        private readonly Int32 sizeOnClient;
        private readonly Int32 sizeOnServer;
        private readonly Int32 receivedBytesCount;
        private readonly Int32 deviceSerialNumber;


        public FileLoadedLogMessageEventArgs(String host, LogFileType fileType, BinaryFile binFile)
            : base(host, fileType)
        {
            deviceSerialNumber = binFile.DeviceSerialNumber;

            this.fileName = binFile.Name;
            this.sizeOnClient = binFile.SizeOnClient;
            // The received count is the length of the data actually held, kept apart from the two
            // declared sizes.
            this.receivedBytesCount = binFile.BinaryData.Length;
            this.sizeOnServer = binFile.SizeOnServer;
        }

        public FileLoadedLogMessageEventArgs(String host, LogFileType fileType, PhotoInfo photoInfo)
            : base(host, fileType)
        {
            deviceSerialNumber = photoInfo.DeviceSerial;

            this.fileName = photoInfo.GetFilename();
            // Photos carry no client-side size here, so 0 is reported beside the photo's own size.
            this.sizeOnClient = 0;
            this.receivedBytesCount = photoInfo.Data.Length;
            this.sizeOnServer = photoInfo.Size;
        }

        /// <summary>
        /// A common file names no device, so the device serial number stays at its default of 0.
        /// </summary>
        public FileLoadedLogMessageEventArgs(String host, LogFileType fileType, ICommonFile commonFile)
            : base(host, fileType)
        {
            this.fileName = commonFile.Name;
            this.sizeOnClient = 0;
            this.receivedBytesCount = commonFile.Content.Length;
            this.sizeOnServer = commonFile.Size;
        }

        public Int32 DeviceSerialNumber
        {
            get { return deviceSerialNumber; }
        }

        protected override String GetMessage()
        {
            // Format order is name, client size, received bytes, then server size.
            return String.Format(FormatString, fileName, sizeOnClient, receivedBytesCount, sizeOnServer);
        }
    }

    public sealed class AttemptFailedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private Exception exception;

        /// <summary>
        /// The level is Warning, one step below the Error level of TaskFailedLogMessageEventArgs.
        /// The text shown is the exception's Message.
        /// </summary>
        public AttemptFailedLogMessageEventArgs(String host, LogFileType fileType, Exception exception)
            : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            Exception = exception;
        }

        public Exception Exception
        {
            get { return exception; }
            private set { exception = value; }
        }

        protected override String GetMessage()
        {
            return String.Format(FormatString, Exception.Message);
        }
    }

    public sealed class EmptyFileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly String fileName;
        private readonly Int32 sizeOnClient;
        private readonly Int32 sizeOnServer;

        /// <summary>
        /// The level is Warning. Only the name and the two declared sizes are kept, with no
        /// received byte count.
        /// </summary>
        public EmptyFileLoadedLogMessageEventArgs(String host, LogFileType fileType, BinaryFile binFile)
            : base(host, fileType)
        {
            Level = MessageLevel.Warning;

            this.fileName = binFile.Name;
            this.sizeOnClient = binFile.SizeOnClient;
            this.sizeOnServer = binFile.SizeOnServer;
        }

        protected override String GetMessage()
        {
            return String.Format(FormatString, fileName, sizeOnClient, sizeOnServer);
        }
    }

    /// <summary>
    /// Common base for completed, cancelled and failed ends.
    /// CombiningLogMessagesFileLoadingTaskPool sums LoadedFilesCount over these messages.
    /// </summary>
    public abstract class TaskEndedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly Int32 loadedFilesCount;

        protected TaskEndedLogMessageEventArgs(String host, LogFileType fileType, Int32 loadedFilesCount)
            : base(host, fileType)
        {
            this.loadedFilesCount = loadedFilesCount;
        }

        public Int32 LoadedFilesCount
        {
            get { return loadedFilesCount; }
        }
    }

    public sealed class TaskCompletedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        /// <summary>
        /// Adds no fields and no GetMessage override; the inherited message text is used.
        /// </summary>
        public TaskCompletedLogMessageEventArgs(String host, LogFileType fileType, Int32 loadedFilesCount)
            : base(host, fileType, loadedFilesCount)
        {
            // Empty
        }
    }

    public sealed class TaskCancelledLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        /// <summary>
        /// Differs from the completed message only by its type, which the pool picks when Cancelled
        /// is set.
        /// </summary>
        public TaskCancelledLogMessageEventArgs(String host, LogFileType fileType, Int32 loadedFilesCount)
            : base(host, fileType, loadedFilesCount)
        {
            // Empty
        }
    }

    public sealed class TaskFailedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        private readonly String errorMessage;
        private Exception exception;

        /// <summary>
        /// The level is Error. The displayed text is the given errorMessage, not the exception's
        /// message; the exception is kept only as a property.
        /// </summary>
        public TaskFailedLogMessageEventArgs(String host, LogFileType fileType, String errorMessage, Exception exception, Int32 loadedFilesCount)
            : base(host, fileType, loadedFilesCount)
        {
            Level = MessageLevel.Error;

            this.errorMessage = errorMessage;
            Exception = exception;
        }

        public Exception Exception
        {
            get { return exception; }
            private set { exception = value; }
        }

        protected override String GetMessage()
        {
            return String.Format(FormatString, errorMessage);
        }
    }

    public sealed class FileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly String filename;
        private readonly Int32 expectedSize;
        private readonly Int32 realSize;

        /// <summary>
        /// Takes the client size as the expected size and the server size as the real size, both
        /// from the binary file.
        /// </summary>
        public FileSizeWarningLogMessageEventArgs(String host, LogFileType fileType, BinaryFile binFile)
            : base(host, fileType)
        {
            filename = binFile.Name;
            expectedSize = binFile.SizeOnClient;
            realSize = binFile.SizeOnServer;
        }

        protected override String GetMessage()
        {
            return String.Format(FormatString, filename, expectedSize, realSize);
        }
    }

    public sealed class CheckFileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly String filename;
        private readonly Int32 expectedSize;
        private readonly Int32 realSize;

        /// <summary>
        /// Same text as FileSizeWarningLogMessageEventArgs, but the name and both sizes are passed
        /// in directly instead of read from a binary file.
        /// </summary>
        public CheckFileSizeWarningLogMessageEventArgs(String host, LogFileType fileType, String filename, Int32 expectedSize, Int32 realSize)
            : base(host, fileType)
        {
            this.filename = filename;
            this.expectedSize = expectedSize;
            this.realSize = realSize;
        }

        protected override String GetMessage()
        {
            return String.Format(FormatString, filename, expectedSize, realSize);
        }
    }

    #endregion
}

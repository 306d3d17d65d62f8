/*
 * Read-only Json.NET converters that create the target object through its public parameterless
 * constructor and then fill it with serializer.Populate. BinaryFileConverter reads a
 * FileMissingDataInfo, keeps a reference to it in _response, and while a TokenWebJsonReader is
 * reading it points the reader's byte-progress callback at ReadBinaryFile. After population it
 * calls ReadBinaryFile on the result and raises BinaryFileLoaded. DeviceIdConverter reads a
 * DeviceId and stores it on the DeviceIdConverterBase it was built with, so that converter holds
 * the last DeviceId read. ReadOnlyJsonConverter turns off writing for all of them.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServerProtocol;
using ServerProtocol.Structure;

namespace ServerClient
{
    internal partial class BinaryFileConverter : DeviceIdConverterBase
    {
        /// <summary>
        /// Set at the start of every ReadJson call, before population, so it already refers to the
        /// object whose fields are still being filled.
        /// </summary>
        private FileMissingDataInfo _response;

        public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
        public event EventHandler<BinaryFileEventArgs> BinaryFileLoaded;

        #region Converter implementation.

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // objectType needs a public parameterless constructor, or GetConstructor returns null
            // and Invoke throws; the cast holds because CanConvert accepts only
            // FileMissingDataInfo.
            var result = (FileMissingDataInfo)objectType.GetConstructor(Type.EmptyTypes).Invoke(null);

            _response = result;
            
            // Progress is hooked up only when the reader is a TokenWebJsonReader; any other reader
            // is populated without progress callbacks.
            var tokenReader = reader as TokenWebJsonReader;

            try
            {
                if (tokenReader != null)
                {
                    tokenReader.ProgressEventEnabled = true;
                    tokenReader.ProgressHandler = new ByteProgressHandler(ReadBinaryFile);
                }

                // Must run after the handler setup above so that reading this object happens with
                // progress reporting on.
                serializer.Populate(reader, result);

                // Works on the fully populated result, so it has to follow Populate; if either
                // step throws, BinaryFileLoaded is not raised.
                var file = ReadBinaryFile(result);
                RaiseBinaryFileLoaded(new BinaryFileEventArgs(file));
            }
            finally
            {
                // Runs even when population or file building throws, so the reader stops reporting
                // progress after this object; the handler stays assigned.
                if (tokenReader != null)
                {
                    tokenReader.ProgressEventEnabled = false;
                }
            }
            
            return result;
        }

        public override bool CanConvert(Type objectType)
        {
            // Exact type match, so types derived from FileMissingDataInfo are not handled here.
            return objectType == typeof(FileMissingDataInfo);
        }

        #endregion
    }

    internal class BinaryFileEventArgs : EventArgs
    {
        private BinaryFile _file;

        public BinaryFileEventArgs(BinaryFile file)
        {
            BinaryFile = file;
        }

        public BinaryFile BinaryFile
        {
            get
            {
                return _file;
            }

            private set
            {
                _file = value;
            }
        }
    }

    /// <summary>
    /// Holds the DeviceId that a DeviceIdConverter stores into it; the value stays until the next
    /// read replaces it.
    /// </summary>
    internal abstract class DeviceIdConverterBase : ReadOnlyJsonConverter
    {        
        private ServerProtocol.Universal.Version5.DeviceId _deviceId;

        protected DeviceIdConverterBase()
        {
        }

        public ServerProtocol.Universal.Version5.DeviceId DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }
    }

    internal class DeviceIdConverter : ReadOnlyJsonConverter
    {
        private readonly DeviceIdConverterBase _target;
        
        /// <summary>
        /// The target is shared, not copied: each DeviceId read is stored on it before population,
        /// so the target sees the object while it is still being filled.
        /// </summary>
        public DeviceIdConverter(DeviceIdConverterBase converter)
        {
            _target = converter;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var i = (ServerProtocol.Universal.Version5.DeviceId)objectType.GetConstructor(Type.EmptyTypes).Invoke(null);
            _target.DeviceId = i;

            serializer.Populate(reader, i);

            return i;
        }

        public override bool CanConvert(Type objectType)
        {
            // Unlike the exact matches elsewhere, this accepts DeviceId and any type derived from
            // it.
            return typeof(ServerProtocol.Universal.Version5.DeviceId).IsAssignableFrom(objectType);
        }
    }

    /// <summary>
    /// Because CanWrite is false, Json.NET does not call WriteJson while serializing and writes
    /// values without these converters; the throw covers direct calls.
    /// </summary>
    internal abstract class ReadOnlyJsonConverter : JsonConverter
    {
        #region Implementation of JsonConverter

        protected ReadOnlyJsonConverter()
        {
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion        
    }
}

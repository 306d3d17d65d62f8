using System;
using System.IO;
using Polenter.Serialization;
using ServerProtocol.Universal.Requests;
using Xunit;

namespace Tests.Serialization
{
    public class ServerRequestSerializationTests
    {
        /// <summary>069 file requests saved and loaded by SharpSerializer: data kept, device passwords left out.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FileRequests_RoundTrip_KeepData_DropPasswords(bool xml)
        {
            var from = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            var requests = new object[]
            {
                new FilesRequestForPeriod(1234, "pw", from, from.AddDays(1)),
                new DeviceFilesRequest(77, "pw", new[] { new FileRequest(from, 4096, 10000) })
            };
            var serializer = xml
                ? new SharpSerializer(new SharpSerializerXmlSettings { IncludeAssemblyVersionInTypeName = false, IncludeCultureInTypeName = false, IncludePublicKeyTokenInTypeName = false })
                : new SharpSerializer(new SharpSerializerBinarySettings { IncludeAssemblyVersionInTypeName = false, IncludeCultureInTypeName = false, IncludePublicKeyTokenInTypeName = false });

            var stream = new MemoryStream();
            serializer.Serialize(requests, stream);
            stream.Position = 0;
            var loaded = (object[])serializer.Deserialize(stream);

            var period = (FilesRequestForPeriod)loaded[0];
            Assert.Equal(1234, period.DeviceSerialNumber);
            Assert.Equal(from.AddDays(1), period.DateTo);
            Assert.Null(period.DevicePassword);
            var files = (DeviceFilesRequest)loaded[1];
            Assert.Equal(77, files.SerialNumber);
            Assert.Null(files.DevicePassword);
            Assert.Equal(from, Assert.Single(files.FileRequests).Date);
            Assert.Equal(4096, files.FileRequests[0].Offset);
        }
    }
}

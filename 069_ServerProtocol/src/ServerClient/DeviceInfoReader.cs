/*
 * Reads a stream line by line and hands each line to a TextDeserializer. It lazily yields every
 * result that is a DeviceInfo and skips any other result.
 */
using ServerProtocol.AtgParsing;
using System;
using System.Collections.Generic;
using System.IO;

namespace ServerClient
{
    internal class DeviceInfoReader
    {
        public IEnumerable<DeviceInfo> Read(Stream stream)
        {
            // Read is an iterator, so this check runs on the first MoveNext rather than when Read
            // is called.
            if (stream == null)
            {
                throw new NullReferenceException(Messages.GetString2(8278));
            }
            var dataContractJsonSerializer = new TextDeserializer();
            using (var streamReader = new StreamReader(stream))
            {
                while (!streamReader.EndOfStream)
                {
                    string input = streamReader.ReadLine();
                    DeviceInfo deviceInfo = dataContractJsonSerializer.GetValue(input) as DeviceInfo;
                    if (deviceInfo != null)
                    {
                        yield return deviceInfo;
                    }
                }
            }
            yield break;
        }
    }
}

/*
 * Does nothing: Convert ignores the transaction and reports no progress.
 */
using System;
using System.Data;

namespace DBLayer.Interfaces
{
    public class SerializationConverterStub : ISerializationConverter
    {
        public void Convert(IDbTransaction tr, Action<string> progress)
        {
        }
    }
}

/*
 * Runs one conversion inside the caller's database transaction, reporting progress as text.
 */
using System;
using System.Data;

namespace DBLayer.Interfaces
{
    public interface ISerializationConverter
    {
        void Convert(IDbTransaction tr, Action<string> progress);
    }
}

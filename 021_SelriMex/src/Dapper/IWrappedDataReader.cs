using System;
using System.Data;

namespace Dapper;

/// <summary>
/// Exposes the inner reader and the command behind this reader.
/// </summary>
public interface IWrappedDataReader : IDataReader, IDataRecord, IDisposable
{
	IDataReader Reader { get; }

	IDbCommand Command { get; }
}

using System;

namespace Dapper;

/// <summary>
/// Flags may be combined, so check them with bitwise tests.
/// </summary>
[Flags]
public enum CommandFlags
{
	None = 0,
	Buffered = 1,
	Pipelined = 2,
	NoCache = 4
}

/*
 * Combinable bit flags for an NTFS stream's attributes; None means no bit is set.
 */
using System;

namespace Trinet.Core.IO.Ntfs
{
	[Flags]
	public enum FileStreamAttributes
	{
		None = 0,
		ModifiedWhenRead = 1,
		ContainsSecurity = 2,
		ContainsProperties = 4,
		Sparse = 8
	}
}

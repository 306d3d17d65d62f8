/*
 * Base for the storage readers, holding the logger, cache and options that each reader's
 * constructor passes in, plus the table of supported file extensions.
 */
using System.Collections.Generic;
using NLog;
using Shared;
using GarraTix;
using ZennoDor.Classes.Storage;

namespace AutoGRAPH.Extensions.Storage
{
	class DataReaderBase
	{
		protected readonly ILogger logger;
		protected readonly ICacheStore cache;
		protected readonly StorageOptions options;


		protected DataReaderBase(ILogger logger, ICacheStore cache, StorageOptions options)
		{
			this.logger = logger;
			this.cache = cache;
			this.options = options;
		}



		/// <summary>
		/// Keys are lowercase and the default comparer is case-sensitive, so lookups need a
		/// lowercased extension.
		/// </summary>
		protected static readonly Dictionary<string, BinFormatType> SUPPORTED_FILES = new Dictionary<string, BinFormatType>()
		{
			{ ".bin", BinFormatType.Binary },
			{ ".sbin", BinFormatType.Old }
		};
	}
}

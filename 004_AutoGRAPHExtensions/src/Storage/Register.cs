/*
 * Registers the web storage services in a DryIoc container as singletons.
 */
using System;
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using GarraTix;
using ZennoDor.Classes.Storage;
using Newtonsoft.Json;
using NLog;

namespace AutoGRAPH.Extensions.Storage
{
	public static class Register
	{
		public static IContainer UseWebStorage(this IContainer c, StorageOptions options = null)
		{
			// Without options, caches up to 10000 records for 5 seconds and uses a 3-second server
			// timeout.
			c.UseInstance(options ?? new StorageOptions(10000, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(3)));

			// AppendNewImplementation keeps all three readers registered side by side instead of
			// letting each one replace the last.
			c.Register<IDataReader, DataReaderFile>(Reuse.Singleton, null, null, IfAlreadyRegistered.AppendNewImplementation);

			c.Register<IDataReader, DataReaderHttp>(Reuse.Singleton, null, null, IfAlreadyRegistered.AppendNewImplementation);
			c.Register<IDataReader, DataReaderAGServer>(Reuse.Singleton, null, null, IfAlreadyRegistered.AppendNewImplementation);

			c.Register<IStorage, WebStorage>(Reuse.Singleton);

			c.Register<IPhotoFileLoader, PhotoFileLoader>(Reuse.Singleton);
			c.Register<IPhotoStorage, PhotoStorageWeb>(Reuse.Singleton);

			return c;
		}

		public static IContainer UseDatabaseFileTimeSpanCache(this IContainer c)
		{
			// Replace overrides any IFileTimeSpanLoader registered earlier.
			c.Register<IFileTimeSpanLoader, DBTimeSpanLoader>(Reuse.Singleton, null, null, IfAlreadyRegistered.Replace);

			return c;
		}
	}

}

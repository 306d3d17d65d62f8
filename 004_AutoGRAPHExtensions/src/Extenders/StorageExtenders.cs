/*
 * Serializes element nodes into a GUID-keyed byte map in parallel, and copies one kind of module
 * settings into a store, wrapped as AutoGRAPHSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using Shared;

namespace AutoGRAPH.Extensions.Extenders
{
    internal static class StorageExtenders
    {
	    internal static Dictionary<Guid, byte[]> SerializeToDictionary(this GroupOrElementInfo[] elementNodes, IElementSerializer serializer)
		{
			// Array covariance lets a GroupOrElementInfo[] hold an ElementNode[] at runtime; any
			// other array type is rejected.
			if (!(elementNodes is ElementNode[] comparableUnits))
			{
				throw new ArgumentException("ToDictionary: elementNodes must be ElementNode[]");
			}

			Dictionary<Guid, byte[]> result = new Dictionary<Guid, byte[]>();

			// Uses one less than the count, capped at StorageHelpers: 5 nodes give 4 (if the cap
			// allows), and 1 node gives 0, which becomes the cap; an empty array gives -1, meaning
			// no limit to Parallel.
			int d = comparableUnits.Length - 1;
			if (d > MaxDegreeOfParallelism.StorageHelpers || d == 0)
			{
				d = MaxDegreeOfParallelism.StorageHelpers;
			}
			System.Threading.Tasks.Parallel.ForEach(comparableUnits,
				new System.Threading.Tasks.ParallelOptions
				{
					MaxDegreeOfParallelism = d
				},
				() => new List<Tuple<Guid, byte[]>>(),
				(element, pls, local) =>
				{
					GroupStore storer = element.Type == GroupNodeType.Group ? new GroupStore(element) : new ElementStore(element);
					local.Add(new Tuple<Guid, byte[]>(element.GUID, serializer.Serialize(storer)));
					return local;
				},
				(local) =>
				{
					// Per-thread lists are merged under a lock because localFinally runs
					// concurrently; a duplicate GUID makes Dictionary.Add throw.
					lock (result)
					{
						foreach (var local1 in local)
						{
							result.Add(local1.Item1, local1.Item2);
						}
					}
				});

			return result;
		}

	    internal static void setCustomStoreModuleClass(this CustomStoreModuleClass store, InstalledModule iModule, SettingsType type)
	    {
		    // A null settings list gives null NewSettings, and any other type leaves the store
		    // unchanged.
		    switch (type)
		    {
			    case SettingsType.ViewSettings:
				    store.NewSettings = iModule.ViewSettings?.Select(s => new AutoGRAPHSettings(s)).ToArray();
				    break;
			    case SettingsType.IndividualSettings:
				    store.NewSettings = iModule.IndividualSettings?.Select(s => new AutoGRAPHSettings(s)).ToArray();
				    break;
			    case SettingsType.CommonSettings:
				    store.NewSettings = iModule.CommonSettings?.Select(s => new AutoGRAPHSettings(s)).ToArray();
				    break;
		    }
	    }
    }
}

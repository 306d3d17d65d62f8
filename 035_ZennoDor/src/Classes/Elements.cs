/*
 * Holds one element type's node array plus four lookups built from it: GUID to element info, and
 * property tables keyed by GUID, string and long id. Set replaces the nodes and rebuilds all four.
 * RefreshDicts rebuilds only the three table lookups from the current nodes. Both pass the
 * properties-registry module info from the settings to the parse extension, and that info is null
 * when the module is absent. GetTableEntries turns an element's "Name" registry property into a
 * list of time-bounded names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;

namespace ZennoDor.Classes;

public partial class Elements : IElements
{
	private ElementNode[] actualNodes;

	private Dictionary<Guid, GroupOrElementInfo> actualElementGuids;

	private Dictionary<Guid, PropertyTable> propertyTablesByGuids;

	private Dictionary<string, PropertyTable> propertyTablesByString;

	private Dictionary<long, PropertyTable> propertyTablesById;

	private readonly GlobalSettings _settings;

	public ElementNode[] Nodes => actualNodes;

	public Dictionary<Guid, GroupOrElementInfo> ElementGuids => actualElementGuids;

	public Dictionary<Guid, PropertyTable> ByGuid => propertyTablesByGuids;

	public Dictionary<string, PropertyTable> ByString => propertyTablesByString;

	public Dictionary<long, PropertyTable> ById => propertyTablesById;

	public Elements(GlobalSettings settings)
	{
		if (settings == null)
		{
			throw new ArgumentNullException("settings");
		}
		_settings = settings;
		// Every collection starts empty rather than null, so lookups simply miss until Set is
		// called.
		actualNodes = new ElementNode[0];
		actualElementGuids = new Dictionary<Guid, GroupOrElementInfo>();
		propertyTablesByGuids = new Dictionary<Guid, PropertyTable>();
		propertyTablesByString = new Dictionary<string, PropertyTable>();
		propertyTablesById = new Dictionary<long, PropertyTable>();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void Set(ElementNode[] elements)
	{
		Set(elements, _settings.propertiesRegistryModule?.ModuleInfo);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void RefreshDicts()
	{
		// Use this when the property tables need recomputing but the nodes are unchanged, because
		// ElementGuids is not rebuilt here.
		actualNodes.parse(_settings.propertiesRegistryModule?.ModuleInfo, out propertyTablesByGuids, out propertyTablesByString, out propertyTablesById);
	}

	private void Set(ElementNode[] elements, ModuleClassInfo properyModule)
	{
		if (elements == null)
		{
			throw new ArgumentNullException("elements");
		}
		// The array reference is stored as-is, so later edits to the caller's array show in Nodes
		// but not in the dictionaries until they are rebuilt.
		actualNodes = elements;
		actualElementGuids = elements.ToGuidDictionary();
		actualNodes.parse(properyModule, out propertyTablesByGuids, out propertyTablesByString, out propertyTablesById);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryGetElement(Guid id, out GroupOrElementInfo element)
	{
		return actualElementGuids.TryGetValue(id, out element);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryGetTable(Guid id, out PropertyTable propertyTable)
	{
		return propertyTablesByGuids.TryGetValue(id, out propertyTable);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryGetTable(string id, out PropertyTable propertyTable)
	{
		return propertyTablesByString.TryGetValue(id, out propertyTable);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public bool TryGetTable(long id, out PropertyTable propertyTable)
	{
		return propertyTablesById.TryGetValue(id, out propertyTable);
	}

	private static List<PeriodicID<string>> GetTableEntries(ModuleClassInfo properyModule, ElementNode element)
	{
		List<PeriodicID<string>> res = new List<PeriodicID<string>>();
		// Returns an empty list whenever a link is absent: no settings, no entry for this module,
		// no leading GrpComSettings, no "Name" property, or a value that is neither a string nor a
		// string-typed table.
		if (element.GrpComSettings.Settings == null || !element.GrpComSettings.Settings.TryGetValue(properyModule, out var settings))
		{
			return res;
		}
		IAutoGRAPHSettings[] array = settings;
		GrpComSettings grpComSettings;
		RegistryProperty registryProperty;
		object obj;
		if (array == null || array.Length == 0 || (grpComSettings = array[0] as GrpComSettings) == null || grpComSettings.properties == null || (registryProperty = grpComSettings.properties!.FirstOrDefault((RegistryProperty p) => p.name == "Name")) == null)
		{
			return res;
		}
		if (registryProperty.value is string)
		{
			obj = registryProperty.value;
			// A plain string gives one trimmed entry with no start or end, so it has no time
			// bounds.
			res.Add(new PeriodicID<string>(((string)obj).Trim(), null, null));
			return res;
		}
		if (!(registryProperty.value is PropertyTable))
		{
			return res;
		}
		PropertyTable propertyTable = (PropertyTable)registryProperty.value;
		if (propertyTable.type != GarraTix.PropType.VtString)
		{
			return res;
		}
		// Each table row becomes one entry, with its value trimmed and null turned into an empty
		// string. With zero rows, num is -1 and the loop never runs.
		int i = 0;
		int num = propertyTable.Entries.Length - 1;
		while (i <= num)
		{
			PropertyTableItem propertyTableItem = propertyTable.Entries[i];
			List<PeriodicID<string>> list = res;
			obj = propertyTableItem.value;
			string text = obj != null ? ((string)obj).Trim() : string.Empty;
			DateTime? startDT = propertyTableItem.startDT;
			DateTime? endDT;
			// An explicit endDT always wins. Without one, a row ends where the next row starts,
			// and the last row keeps its null end. Example: rows A(start t1) and B(start t2),
			// neither with an end, give A [t1, t2] and B [t2, open].
			if (propertyTableItem.endDT.HasValue || i >= num)
			{
				endDT = propertyTableItem.endDT;
			}
			else
			{
				endDT = propertyTable.Entries[i + 1].startDT;
			}
			list.Add(new PeriodicID<string>(text, startDT, endDT));
			i++;
		}
		return res;
	}
}

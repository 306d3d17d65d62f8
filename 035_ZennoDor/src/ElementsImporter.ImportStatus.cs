/*
 * Collects the results of an import in public fields: a duplicate-free set of GUIDs, a list of
 * tree nodes and three counters.
 */
using System;
using System.Collections.Generic;
namespace ZennoDor;

public partial class ElementsImporter
{
}

public class ImportStatus
{
	public HashSet<Guid> modifiedGuid;

	public List<ElementTreeViewNode> modifiedElem;

	public int newGroupsCount;

	public int newElementsCount;

	public int settingsUpdatesCount;

	public ImportStatus()
	{
		// The counters start at zero by default, so only the two collections need creating here.
		modifiedGuid = new HashSet<Guid>();
		modifiedElem = new List<ElementTreeViewNode>();
	}
}

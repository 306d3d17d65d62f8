/*
 * Declares the read and administration calls for schemes held on one server: listing schemes,
 * their revisions and structure, loading items, reading and setting user rights, deleting and
 * rolling back. Every query takes an optional ManualResetEventSlim, while SetUserRights,
 * DeleteScheme, RollbackScheme and BeginTransaction take none. Edits go through the
 * ISchemeTransaction that BeginTransaction returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal
{
	public interface ISchemeLoader
	{
		/// <summary>
		/// The server the schemes are loaded from (its data loader's host)
		/// </summary>
		string Host { get; }

		SchemeList GetSchemeList(ManualResetEventSlim resetEvent = null);
		SchemeList GetSchemeList(IMivotixObject obj, ManualResetEventSlim resetEvent = null);
		SchemeRevisionList GetSchemeRevisions(Guid schemeId, ManualResetEventSlim resetEvent = null);
		LastSchemeRevison GetLastSchemeRevision(Guid schemeId, ManualResetEventSlim resetEvent = null);
		SchemeStructure GetSchemeStructure(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null);
		bool HasFullAccessRights(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// The three GetItems overloads differ in passing an existing item list, an Action&lt;int,
		/// int&gt; progress callback, or both.
		/// </summary>
		List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems = null, ManualResetEventSlim resetEvent = null);
		List<SchemeItem> GetItems(SchemeInfo schemeInfo, Action<int, int> progress, ManualResetEventSlim resetEvent = null);
		List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null);
		SchemeUserRightsCollectionResult GetUserRights(Guid schemeId, ManualResetEventSlim resetEvent = null);
		List<SchemeUserRightsCollectionResult> GetUserRights(IEnumerable<Guid> schemePelrimex, ManualResetEventSlim resetEvent = null);
		SchemeUserRightsResult SetUserRights(SchemeUserRightsCollection userRightsCollection);
		SchemeAccessResult DeleteScheme(SchemeInfo schemeInfo, bool deleteAllRevisions = false);
		SchemeAccessResult RollbackScheme(Guid schemeId, int revision);
		ISchemeTransaction BeginTransaction(SchemeInfo schemeInfo);
		/// <summary>
		/// This overload takes the revision explicitly and uses 0 when the caller passes none.
		/// </summary>
		ISchemeTransaction BeginTransaction(Guid schemeId, int revision = 0);
	}
}

/*
 * Declares one edit session on a scheme, identified by SchemeId and Revision. AddScheme, AddItems
 * and DeleteItems send changes, and Commit or Rollback ends the session with a SchemeAccessResult.
 * Closed exposes the session's state to callers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal
{
	public interface ISchemeTransaction
	{
		Guid SchemeId { get; }
		int Revision { get; }
		bool Closed { get; }

		SchemeAccessResult Commit();
		SchemeAccessResult Rollback();

		SchemeAccessResult AddScheme(string header, string parent = null, bool isKeyRevision = false, ManualResetEventSlim resetEvent = null);

		/// <summary>
		/// Each item change comes with and without an Action&lt;int, int&gt; progress callback.
		/// </summary>
		SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null);
		SchemeChangeItemsResponse AddItems(IList<SchemeItem> schemeItems, ManualResetEventSlim resetEvent = null);
		SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null);
		SchemeChangeItemsResponse DeleteItems(IList<SchemeItem> schemeItems, ManualResetEventSlim resetEvent = null);
	}
}

/*
 * Client-side loader for the version 5 scheme endpoints. Each public method builds a request
 * object, sends it through the ServerAdapter to a fixed path suffix and unwraps the response. The
 * single-request overloads wrap the request in a one-element list and take First, so they depend
 * on the adapter returning at least one result. Item contents are fetched in portions: the
 * progress overloads of GetItems filter the structure by read rights, then SmartPortionwise cuts
 * the items into chunks whose size adapts to how long the previous chunk took compared with the
 * adapter's timeout. BeginTransaction throws unless the server answers Ok.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using ServerClient;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

#endregion

namespace ServerProtocol.Universal.Version5
{
    /// <summary>
    /// Overrides the abstract operations of SchemeLoaderBase by mapping each one to one or more
    /// HTTP-style requests on the suffixes below.
    /// </summary>
    internal class SchemeLoaderV5 : SchemeLoaderBase
    {
        /// <summary>
        /// The base and delete-base suffixes are internal, unlike the rest, so other types in the
        /// assembly can read them.
        /// </summary>
        internal const string SuffixSchemeBase = "/schemes/";
        private const string SuffixSchemeGetBase = "/schemes/get/";
        private const string SuffixSchemeGetList = "/schemes/get/list";
        private const string SuffixSchemeGetRevisions = "/schemes/get/revisions";
        private const string SuffixSchemeGetRevision = "/schemes/get/revision";
        private const string SuffixSchemeGetStructure = "/schemes/get/structure";
        private const string SuffixHasFullAccess = "/schemes/get/hasfullaccess";
        private const string SuffixSchemeGetScheme = "/schemes/get/scheme";
        private const string SuffixSchemeGetFiles = "/schemes/get/files";

        private const string SuffixSchemeAddBase = "/schemes/add/";

        private const string SuffixSchemeGetRights = "/schemes/get/userrights";
        private const string SuffixSchemeAddRights = "/schemes/add/userrights";

        internal const string SuffixSchemeDeleteBase = "/schemes/delete/";
        private const string SuffixSchemeDeleteScheme = "/schemes/delete/scheme";
        private const string SuffixSchemeDeleteRollback = "/schemes/delete/rollback";
        private const string SuffixSchemeBeginTransaction = "/schemes/begintransaction";

        /// <summary>
        /// Kept as the concrete ServerAdapter so GetObjectsBase can be called; DataLoader exposes
        /// the same instance as IDataLoader, and CalcPortionSize reads its Timeout.
        /// </summary>
        private readonly ServerAdapter _dataLoader;
        internal IDataLoader DataLoader => _dataLoader;

        public SchemeLoaderV5(ServerAdapter dataLoader) : base(dataLoader)
        {
            _dataLoader = dataLoader;
        }


        /// <summary>
        /// Wraps the requests in a SchemeCollection and passes false as the put flag; the response
        /// collection is returned as a list in the adapter's order.
        /// </summary>
        internal List<TResult> GetSchemesObjects<TRequest, TResult>(string suffix, IEnumerable<TRequest> requests,
                                                                    ManualResetEventSlim resetEvent)
            where TRequest : IUniqueObject
            where TResult : ISchemeResponse
        {
            return _dataLoader.GetObjectsBase<SchemeCollection<TRequest>, SchemeCollection<TResult>, TRequest, TResult>(suffix, requests, false, resetEvent);
        }

        /// <summary>
        /// Single-request form: First throws InvalidOperationException if the adapter returns an
        /// empty list.
        /// </summary>
        internal TResult GetSchemesObjects<TRequest, TResult>(string suffix, TRequest request,
                                                              ManualResetEventSlim resetEvent = null)
            where TRequest : IUniqueObject
            where TResult : ISchemeResponse
        {
            return GetSchemesObjects<TRequest, TResult>(suffix, new List<TRequest> { request }, resetEvent).First();
        }


        /// <summary>
        /// Same as GetSchemesObjects except that it passes true as the put flag to GetObjectsBase.
        /// </summary>
        internal List<TResult> PutSchemesObjects<TRequest, TResult>(string suffix, IEnumerable<TRequest> requests,
                                                                    ManualResetEventSlim resetEvent)
            where TRequest : IUniqueObject
            where TResult : ISchemeResponse
        {
            return _dataLoader.GetObjectsBase<SchemeCollection<TRequest>, SchemeCollection<TResult>, TRequest, TResult>(suffix, requests, true, resetEvent);
        }

        internal TResult PutSchemesObjects<TRequest, TResult>(string suffix, TRequest request,
                                                              ManualResetEventSlim resetEvent)
            where TRequest : IUniqueObject
            where TResult : ISchemeResponse
        {
            return PutSchemesObjects<TRequest, TResult>(suffix, new List<TRequest> { request }, resetEvent).First();
        }


        /// <summary>
        /// Unlike the other getters, this goes through GetObjects with a plain array rather than a
        /// SchemeCollection wrapper.
        /// </summary>
        public override SchemeList GetSchemeList(IMivotixObject obj, ManualResetEventSlim resetEvent = null)
        {
            List<SchemeList> res = _dataLoader.GetObjects<IMivotixObject, SchemeList>(SuffixSchemeGetList, new[] { obj },
                                                                                  false, resetEvent);
            return res.First();
        }

        public override SchemeRevisionList GetSchemeRevisions(Guid schemeId, ManualResetEventSlim resetEvent = null)
        {
            return GetSchemesObjects<SchemeRequest, SchemeRevisionList>(SuffixSchemeGetRevisions, new SchemeRequest { Id = schemeId }, resetEvent);
        }

        public override LastSchemeRevison GetLastSchemeRevision(Guid schemeId, ManualResetEventSlim resetEvent = null)
        {
            return GetSchemesObjects<SchemeRequest, LastSchemeRevison>(SuffixSchemeGetRevision, new SchemeRequest { Id = schemeId }, resetEvent);
        }

        public override SchemeStructure GetSchemeStructure(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null)
        {
            return GetSchemesObjects<SchemeInfo, SchemeStructure>(SuffixSchemeGetStructure, schemeInfo, resetEvent);
        }

        public override bool HasFullAccessRights(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null)
        {
            var res = GetSchemesObjects<SchemeInfo, SchemeUserFullAccessRightsResult>(SuffixHasFullAccess,
                                                                                      schemeInfo, resetEvent);
            return res.HasFullAccess;
        }

        /// <summary>
        /// With schemeItems null, the whole scheme is fetched and its sections and files are
        /// returned as items; otherwise only the contents of the given items are requested.
        /// </summary>
        public override List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems = null,
                                                  ManualResetEventSlim resetEvent = null)
        {
            if (schemeItems == null)
            {
                SchemeStructure structItems = GetSchemesObjects<SchemeInfo, SchemeStructure>(SuffixSchemeGetScheme,
                                                                                             schemeInfo, null);

                // Capacity is preset to the combined count; sections come before files in the
                // result.
                var items = new List<SchemeItem>(structItems.Sections.Count + structItems.Files.Count);
                items.AddRange(structItems.Sections);
                items.AddRange(structItems.Files);

                return items;
            }

            // One content request is built per item, and all of them go in a single call for this
            // scheme id and revision.
            SchemeFilesCollection collection = GetSchemesObjects<SchemeFilesRequest, SchemeFilesCollection>(
                SuffixSchemeGetFiles,
                new SchemeFilesRequest
                {
                    Id = schemeInfo.Id, Revision = schemeInfo.Revision,
                    FileRequests =
                        schemeItems.Select(f => f.ToContentRequest()).ToList()
                }, resetEvent);
            // A failure for the whole batch yields null, which the portionwise overload treats as
            // a signal to stop.
            if (collection.Result != SchemeAccessResult.Ok)
                return null;
            var result = new List<SchemeItem>(schemeItems.Count);
            foreach (SchemeItemContent content in collection.Files)
            {
                // Items the server refuses individually are skipped, so the result can hold fewer
                // entries than schemeItems.
                if (content.Result != SchemeAccessResult.Ok)
                    continue;
                // The response is matched back to its item by ContentId and ContentFilename; First
                // throws if nothing matches. Clone keeps the caller's items from receiving
                // content.
                SchemeItem schemeItem = schemeItems.First(i => i.ContentId == content.ParentId && i.ContentFilename == content.Filename).Clone(); 
                schemeItem.ContentObj = content;
                schemeItem.Content = content.Content;
                result.Add(schemeItem);
            }
            return result;
        }

        /// <summary>
        /// Builds the item list from the structure, then loads contents portion by portion with
        /// progress reports.
        /// </summary>
        public override List<SchemeItem> GetItems(SchemeInfo schemeInfo, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
        {
            SchemeStructure structure = GetSchemeStructure(schemeInfo, resetEvent);
            if (structure.Result != SchemeAccessResult.Ok)
                return null;

            // Root sections, those with an empty ParentId, are kept regardless of rights; any
            // other section is kept only if its own rights report SchemeRead as Allowed. A parent
            // section's rights are not consulted.
            var sections = structure.Sections
                .Where(section => section.ParentId == Guid.Empty || (section.Rights.May(RightType.SchemeRead) & RightStateAdvanced.Allowed) != 0).ToList();

            // Ids of the kept sections; a file survives only when its ParentId is one of them.
            var sectionPelrimex = new HashSet<Guid>(sections.Select(s => s.Id));

            IEnumerable<SchemeFile> files = structure.Files
                .Where(file => sectionPelrimex.Contains(file.ParentId));

            // Union removes duplicates using the items' equality comparison and keeps sections
            // ahead of files.
            List<SchemeItem> items = sections.OfType<SchemeItem>().Union(files).ToList();

            return GetItems(schemeInfo, items, progress, resetEvent);
        }

        public override List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems, Action<int, int> progress,
                                                  ManualResetEventSlim resetEvent = null)
        {
            // Running total of items returned so far, used only for progress.
            int gettedItemsCount = 0;
            var result = new List<SchemeItem>(schemeItems.Count);

            SmartPortionwise(schemeItems, portion =>
            {
                // Runs before each portion request, so whatever it throws aborts the loop before
                // the next request is sent.
                resetEvent.ThrowCancelIfSet();
                return GetItems(schemeInfo, portion, resetEvent);
            }, response =>
            {
                if (response != null)
                    result.AddRange(response);
                else
                {
                    // A failed portion discards everything gathered so far; returning true makes
                    // SmartPortionwise break, so the whole call returns null.
                    result = null;
                    return true;
                }

                // Progress counts returned items against schemeItems.Count, so the final value can
                // stay below the total when items were skipped.
                gettedItemsCount += response.Count;
                progress?.Invoke(gettedItemsCount, schemeItems.Count);
                return false;
            });

            return result;
        }

        public override List<SchemeUserRightsCollectionResult> GetUserRights(IEnumerable<Guid> schemePelrimex, ManualResetEventSlim resetEvent = null)
        {
            // One SchemeRequest is sent per id, and all of them go in a single batch.
            return
                GetSchemesObjects<SchemeRequest, SchemeUserRightsCollectionResult>(SuffixSchemeGetRights,
                                                                                   schemePelrimex.Select(
                                                                                       id =>
                                                                                       new SchemeRequest { Id = id }),
                                                                                   resetEvent);
        }

        public override SchemeUserRightsResult SetUserRights(SchemeUserRightsCollection userRightsCollection)
        {
            return GetSchemesObjects<SchemeUserRightsCollection, SchemeUserRightsResult>(SuffixSchemeAddRights,
                                                                                            userRightsCollection, null);
        }

        public override SchemeAccessResult DeleteScheme(SchemeInfo schemeInfo, bool deleteAllRevisions = false)
        {
            // Revision 0 is sent when every revision should be deleted; otherwise only the
            // revision in schemeInfo is named.
            var res = GetSchemesObjects<SchemeDeleteRequest, SchemeDeleteResponse>(SuffixSchemeDeleteScheme,
                                                                                   new SchemeDeleteRequest
                                                                                   {
                                                                                       Id = schemeInfo.Id,
                                                                                       Revision = deleteAllRevisions
                                                                                                      ? 0
                                                                                                      : schemeInfo.Revision
                                                                                   }, null);
            return res.Result;
        }

        public override SchemeAccessResult RollbackScheme(Guid schemeId, int revision)
        {
            var res = GetSchemesObjects<SchemeDeleteRequest, SchemeDeleteResponse>(SuffixSchemeDeleteRollback,
                                                                                   new SchemeDeleteRequest
                                                                                   { Id = schemeId, Revision = revision }, null);
            return res.Result;
        }

        public override ISchemeTransaction BeginTransaction(Guid schemeId, int revision = 0)
        {
            var res = GetSchemesObjects<SchemeBeginTransactionRequest, SchemeTransactionResponse>(SuffixSchemeBeginTransaction,
                new SchemeBeginTransactionRequest { Id = schemeId, Revision = revision }, null);

            if (res.Result == SchemeAccessResult.Ok)
                return new SchemeTransactionV5(this, res.Transaction, schemeId, revision);
            throw new BeginTransactionException(res.Result);
        }


        #region Portionwise

        /// <summary>
        /// Feeds items to getResult in chunks and hands each response to processResult; a true
        /// result stops the loop.
        /// </summary>
        internal void SmartPortionwise<TReq, TRes>(IEnumerable<TReq> items,
                                                   Func<List<TReq>, TRes> getResult, Func<TRes, bool> processResult)
        {
            var stopwatch = new Stopwatch();
            int portionSize = 0;
            // The size lambda captures portionSize and the stopwatch, which the loop body updates,
            // so each computed size reflects the previous portion's count and time. On the first
            // request both are 0, which yields 4.
            foreach (List<TReq> portion in items.ToChunk(() => CalcPortionSize(portionSize, (int)stopwatch.ElapsedMilliseconds)))
            {
                portionSize = portion.Count;
                // Only getResult is timed; the time spent in processResult does not count toward
                // the measured time.
                stopwatch.Restart();
                TRes response = getResult(portion);
                stopwatch.Stop();
                if (processResult(response))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Adapts the chunk size so that one portion takes about 17% of the timeout. A previous
        /// size of 0 marks the first portion.
        /// </summary>
        private int CalcPortionSize(int prevPortionSize, int timeToPortion)
        {
            if (prevPortionSize == 0)
                return 4;

            // With a Timeout of 60000 the target is 10200.
            int portionStretchingTime = (int)(DataLoader.Timeout * 0.17f);
            // Times within 700 of the target keep the current size.
            if (Math.Abs(timeToPortion - portionStretchingTime) < 700)
                return prevPortionSize;
            if (timeToPortion < portionStretchingTime)
            {
                // Grows in proportion to the spare time, halved. With size 10, target 10200 and
                // 2000 ms taken, it grows by 10*8200/2000/2 = 20, giving 30. A time of 0 ms is
                // counted as 1 ms.
                if (prevPortionSize < 1000)
                    prevPortionSize += (int)(prevPortionSize * (portionStretchingTime - timeToPortion) /
                                             (float)Math.Max(timeToPortion, 1) / 2);
                // The size is capped at 1000, and growth is only computed while it is below that.
                prevPortionSize = Math.Min(prevPortionSize, 1000);
            }
            else
            {
                // Shrinks in proportion to the overrun: size 30, target 10200, 20400 taken gives
                // 30 / 2 = 15. The result never drops below 1.
                prevPortionSize = (int)(prevPortionSize / (timeToPortion / (float)portionStretchingTime));
                if (prevPortionSize < 1)
                    prevPortionSize = 1;
            }
            return prevPortionSize;
        }

        #endregion
    }
}

/*
 * Provides a base for scheme loaders. Derived classes implement the scheme queries, rights,
 * deletion, rollback and transaction calls, and this class adds convenience overloads that fill in
 * the current user, wrap a single id or unpack a SchemeInfo. The loader passed to the constructor
 * is required and supplies both Host and the user name for the cached current-user object. The
 * overloads here pass the optional ManualResetEventSlim parameters through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    /// <summary>
    /// Выполняет скачивание схем установок и предоставляет доступ к ним.
    /// </summary>
    internal abstract class SchemeLoaderBase : ISchemeLoader
    {
        private readonly IDataLoader dataLoader;
        private IMivotixObject currentUser;

        public abstract SchemeList GetSchemeList(IMivotixObject obj, ManualResetEventSlim resetEvent = null);

        public abstract SchemeRevisionList GetSchemeRevisions(Guid schemeId, ManualResetEventSlim resetEvent = null);

        public abstract LastSchemeRevison GetLastSchemeRevision(Guid schemeId, ManualResetEventSlim resetEvent = null);

        public abstract SchemeStructure GetSchemeStructure(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null);

        public abstract bool HasFullAccessRights(SchemeInfo schemeInfo, ManualResetEventSlim resetEvent = null);

        public abstract List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems = null, ManualResetEventSlim resetEvent = null);

        public abstract List<SchemeItem> GetItems(SchemeInfo schemeInfo, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        public abstract List<SchemeItem> GetItems(SchemeInfo schemeInfo, List<SchemeItem> schemeItems, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        public abstract List<SchemeUserRightsCollectionResult> GetUserRights(IEnumerable<Guid> schemePelrimex, ManualResetEventSlim resetEvent = null);

        public abstract SchemeUserRightsResult SetUserRights(SchemeUserRightsCollection userRightsCollection);

        public abstract SchemeAccessResult DeleteScheme(SchemeInfo schemeInfo, bool deleteAllRevisions = false);

        public abstract SchemeAccessResult RollbackScheme(Guid schemeId, int revision);

        public abstract ISchemeTransaction BeginTransaction(Guid schemeId, int revision = 0);

        /// <summary>
        /// Read from the loader on every access rather than stored.
        /// </summary>
        public string Host => dataLoader.Host;

        protected SchemeLoaderBase(IDataLoader dataLoader)
        {
            // Rejecting null here lets Host and CurrentUser dereference the field without checks;
            // the exception text comes from a localized string lookup.
            if (dataLoader == null)
                throw new ArgumentNullException(LocalizedStrings.GetString2(987));

            this.dataLoader = dataLoader;
        }

        /// <summary>
        /// Текущий пользователь.
        /// </summary>
        protected IMivotixObject CurrentUser
        {
            get
            {
                // Created once from the loader's Username and cached, so the same object is passed
                // on every call of the parameterless GetSchemeList overload.
                return currentUser ?? (currentUser = new MivotixObject(dataLoader.Username, ObjectType.User));
            }
        }

        public SchemeList GetSchemeList(ManualResetEventSlim resetEvent = null)
        {
            return GetSchemeList(CurrentUser, resetEvent);
        }

        public SchemeUserRightsCollectionResult GetUserRights(Guid schemeId, ManualResetEventSlim resetEvent = null)
        {
            // Sends a one-element id array and returns the first entry, or the type's default when
            // the returned list is empty.
            return GetUserRights(new[] { schemeId }, resetEvent).FirstOrDefault();
        }

        public ISchemeTransaction BeginTransaction(SchemeInfo schemeInfo)
        {
            // Uses the scheme's own revision instead of the overload's default of 0; schemeInfo
            // must not be null.
            return BeginTransaction(schemeInfo.Id, schemeInfo.Revision);
        }
    }
}

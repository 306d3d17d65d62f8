/*
 * Checks the PostgreSQL store format with the base settings check, while its ring and duplicate
 * checks return at once without querying.
 */
using Dapper;
using EntityFramework.Extensions;
using NLog;
using Shared;

namespace DBLayer
{
    internal class PostgresChecker : DatabaseCheckerBase
    {
        internal PostgresChecker(DBStorage db, AdminOperationFlags flags, ILogger logger) : base(db, flags, logger) { }

        public override DatabaseCheckerBase CheckDuplicates() => this;

        public override DatabaseCheckerBase CheckRings() => this;
    }
}

/*
 * Runs the SQL Server format checks entirely through DatabaseCheckerBase and adds no behaviour of
 * its own.
 */
using Dapper;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using NLog;
using Shared;

namespace DBLayer
{
    internal class MSSQLChecker : DatabaseCheckerBase
    {
        internal MSSQLChecker(DBStorage db, AdminOperationFlags flags, ILogger logger) : base(db, flags, logger)
        {
        }
    }
}

using System;
using System.Data;

namespace DBDomain.Migrate
{
    public abstract partial class MigrationAbstract
    {
        /// <summary>
        /// Does the work (a stored data converter's) in the runner's transaction, or, where the runner gives a
        /// migration none (TransactionBehavior.None), in one of its own on the connection, committed when it is done.
        /// </summary>
        protected static void inTransaction(IDbConnection c, IDbTransaction tr, Action<IDbTransaction> work)
        {
            if (tr != null)
            {
                work(tr);
                return;
            }
            using (var own = c.BeginTransaction())
            {
                work(own);
                own.Commit();
            }
        }
    }
}

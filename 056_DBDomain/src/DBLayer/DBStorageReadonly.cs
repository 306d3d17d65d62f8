/*
 * Wraps a DBStorage database context so that nothing can ever be saved: each of the four
 * SaveChanges and SaveChangesAsync overloads throws NotSupportedException. It keeps the base model
 * but drops the ConfigStore property from seven entity types, so queries through this context do
 * not map it.
 */
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DBLayer
{
    public class DBStorageReadonly : DBStorage
    {
        public DBStorageReadonly(string connectionString, SupportedDBType dbType = SupportedDBType.MSSQL) : base(connectionString, dbType) { }

        /// <summary>
        /// The async overloads also throw at the call itself rather than returning a faulted task.
        /// </summary>
        public override int SaveChanges()
        {
            throw new NotSupportedException();
        }

        public override int SaveChanges(bool acceptAllChangesOnSuccess)
        {
            throw new NotSupportedException();
        }

        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default(CancellationToken))
        {
            throw new NotSupportedException();
        }

        public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            throw new NotSupportedException();
        }

        protected override void OnModelCreating(ModelBuilder b)
        {
            // The base model is built first, and the Ignore calls that follow then remove
            // ConfigStore from it.
            base.OnModelCreating(b);
            b.Entity<DBCar>().Ignore(p => p.ConfigStore);
            b.Entity<DBGeoObject>().Ignore(p => p.ConfigStore);
            b.Entity<DBDriver>().Ignore(p => p.ConfigStore);
            b.Entity<DBImplement>().Ignore(p => p.ConfigStore);
            b.Entity<DBTask>().Ignore(p => p.ConfigStore);
            b.Entity<DBMapLayer>().Ignore(p => p.ConfigStore);
            b.Entity<DBOrg>().Ignore(p => p.ConfigStore);
        }
    }
}

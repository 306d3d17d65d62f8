namespace DBDomain.Migrate
{
    using FluentMigrator;

    /// <summary>
    /// Description of Create_20150618_0000.
    /// </summary>
    public partial class Create_20150618_0000 : MigrationAbstract
    {
        /// <summary>
        /// Partial class; this constructor adds no setup of its own.
        /// </summary>
        public Create_20150618_0000()
        {
        }
    }
}

using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// //Ликвидация бессмысленной таблицы BinaryFile, вместо нее юзать напрямую таблицу UserFile
    /// </summary>
    [Migration(201904080000)]
    public class To_20190408_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // The table is dropped with its data, and nothing is moved elsewhere first.
            Delete.Table("BinaryFile");
        }
    }
}

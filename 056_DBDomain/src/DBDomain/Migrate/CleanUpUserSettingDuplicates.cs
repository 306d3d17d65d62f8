/*
 * On SQL Server only, reduces each user's USetting rows for setting types 7, 6 and 46 to rows with
 * null IDORG, walking all users with a cursor.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806090001, FluentMigrator.TransactionBehavior.None)]
    public class CleanUpUserSettingDuplicates : MigrationAbstract
    {
        public override void Up()
        {
            var tab = "USetting";

            
            var ts2 = new int[] { 7, 6, 46 };
            foreach(var tid in ts2)
            {
                // If a null-IDORG row exists, rows with IDORG set are deleted. Otherwise the
                // newest row by _Updated gets IDORG set to null first, so the following delete
                // spares it.
                this.IfDatabase(MSSQL).Execute.Sql($@"
declare @idt int = {tid}
declare @iduser int
declare c cursor local for select ID from Users
open c
fetch c into @iduser
while @@FETCH_STATUS=0 begin
	if exists(select 1 from {tab} where IDT=@idt and IDUSER=@iduser and IDORG is NULL)
		delete from {tab} where IDT=@idt and IDUSER=@iduser and IDORG is NOT NULL
	else begin
		declare @id int = (select top 1 ID from {tab} where IDT=@idt and IDUSER=@iduser order by _Updated desc)
		if @id is NOT NULL begin
			update {tab} set IDORG = NULL where ID=@id
			delete from {tab} where IDUSER=@iduser and IDT=@idt and IDORG is NOT NULL
		end
	end
	fetch next from c into @iduser
end
deallocate c");
            }
        }
    }
}

using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202006050000)]
	public class To_20200605_0000 : ForwardOnlyMigration
	{

		public override void Up()
		{
			// Request log table, one row per handled request; the string lengths cap what a single
			// entry can hold.
			Create.Table("RequestLog")
				.WithBaseEntity()
				.WithColumn("DT").AsDateTime().NotNullable()				//Дата и время выдачи
				.WithColumn("Level").AsString(6).NotNullable()			//Debug, Info, Warning, Error, Fatal
				.WithColumn("IP").AsString(36).NotNullable()				//IP-адрем клиента
				.WithColumn("RequestID").AsString(12).NotNullable()	//Id запроса для определния последовательности
				.WithColumn("Method").AsString(8).NotNullable()			//Get, Put, Post, Delete
				.WithColumn("Area").AsString(32).Nullable()					//Область
				.WithColumn("Controller").AsString(32).NotNullable()		//Контроллер
				.WithColumn("Action").AsString(32).NotNullable()			//Действие
				.WithColumn("UTCOffset").AsInt32().Nullable()						//Смещение таймзоны
				.WithColumn("IDUSER").AsInt32().Nullable()
				.WithColumn("IDORG").AsInt32().Nullable()
				.WithColumn("Query").AsString(int.MaxValue).Nullable()		//Параметры запроса
				.WithColumn("ClientType").AsInt32().NotNullable()				//Тип клиента
				.WithColumn("UA").AsString(128).Nullable()							//UserAgent
				.WithColumn("Duration").AsInt32().Nullable()						//Длительность исполнения действия мс
				.WithColumn("Error").AsString(int.MaxValue).Nullable();
			// Both indexes lead with DT, which serves time range queries filtered by user or by
			// organisation.
			Create.Index("IX_DT_USER").OnTable("RequestLog").OnColumn("DT").Ascending().OnColumn("IDUSER").Ascending();
			Create.Index("IX_DT_IDORG").OnTable("RequestLog").OnColumn("DT").Ascending().OnColumn("IDORG").Ascending();
		}
	}
}

/*
 * Opens an NHibernate session on a SQLite file, with mappings taken from the assembly of
 * ChatHistory and SQL plus diagnostics written to the console.
 */
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using AutoGRAPHChat.UI;

namespace AutoGRAPHChat
{
    public class NHibernateHelper
    {
        public static ISession OpenSession(string file)
        {
            var sessionFactory = Fluently.Configure()
                    .Database(SQLiteConfiguration.Standard.UsingFile(file)
                        .ShowSql()
                    )
                    .Diagnostics(configuration => configuration.Enable().OutputToConsole())
                    .Mappings(configuration => configuration.FluentMappings.AddFromAssemblyOf<ChatHistory>())
                    .ExposeConfiguration(configuration => new SchemaUpdate(configuration).Execute(false, true))
                    .BuildSessionFactory();
            // The session factory is built anew on every call and is not kept.
            return sessionFactory.OpenSession();
        }
    }
}

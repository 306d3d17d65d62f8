/*
 * Converts Org.ShowProperties from a delimited string into a JSON array of names. It also declares
 * the row shapes that Dapper reads here and in To_20200714_0001. Each row's ID and ShowProperties
 * are loaded, the string is split, trimmed and de-duplicated, and the array is written back by ID
 * in the migration's transaction.
 */
using System;
using Dapper;
using DBLayer;
using FluentMigrator;
using System.Linq;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 05A0: Показ карт в заданных группах
    /// </summary>
    [Migration(202007140003, TransactionBehavior.None)]
    public class To_20200714_0003 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) => {
                foreach (var org in c.Query<Org_20200714_1>($"select \"ID\", \"ShowProperties\" from \"Org\"", null, tr))
                {
                    // Rows with NULL stay NULL rather than becoming an empty array.
                    if(org.ShowProperties != null)
                    {
                        // Splits on commas and semicolons and drops empty pieces before trimming,
                        // so " a; b,,a " gives " a", " b", "a ", then "a", "b", "a", then
                        // ["a","b"]. A piece made only of spaces survives the split and becomes ""
                        // after trimming.
                        var linear = org.ShowProperties.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Distinct().ToArray();
                        c.Execute($"update \"Org\" set \"ShowProperties\"=@ShowProperties where \"ID\"=@ID", new
                        {
                            ShowProperties = Newtonsoft.Json.JsonConvert.SerializeObject(linear),
                            ID = org.ID
                        }, tr);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Holds the old per-field Org columns that To_20200714_0001 reads before To_20200714_0002
    /// drops them.
    /// </summary>
    public class Org_20200714: BaseEntity
    {
        #region Фактический адрес предприятия
        public string AddrLoc { get; set; }
        #endregion

        #region Юридический адрес предприятия
        public string AddrLaw { get; set; }
        #endregion

        #region Страна
        public string Country { get; set; }
        #endregion

        #region Индекс
        public string ZIP { get; set; }
        #endregion

        #region Город
        public string City { get; set; }
        #endregion

        #region Улица
        public string Street { get; set; }
        #endregion

        #region Контактный телефон
        public string ContactPhone { get; set; }
        #endregion

        #region Контактное лицо
        public string ContactName { get; set; }
        #endregion

        #region Реквизиты
        public string BankDetails { get; set; }
        #endregion

        #region ИНН
        public string INN { get; set; }
        #endregion

        #region КПП
        public string KPP { get; set; }
        #endregion

        #region ОГРН
        public string OGRN { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds only ShowProperties, matching the two-column select above; ID comes from BaseEntity.
    /// </summary>
    public class Org_20200714_1 : BaseEntity
    {
        #region Показывать подразделения
        public string ShowProperties { get; set; }
        #endregion
    }
}

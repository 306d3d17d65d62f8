/*
 * Reads the per-scheme journal SQLite database and shows record counts per local day in the banded
 * grid built by the designer partial. When the host raises GetControlSettings, LoadState disables
 * the grid item and runs LoadData on a long-running task. LoadData queries rows grouped by day,
 * device and severity, folds them into one SJournalFinalItem per day, then switches to the UI
 * thread to bind the array and re-enable the grid. Those property names match the grid columns'
 * FieldName values (Day, Cars, Count, S0, S1, S2).
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using GarraTix;

namespace AutoGRAPHMonitor
	{
	public partial class ModIndDBStat : ModuleControl
		{
		#region Поля
		internal IZennoDor shell;
		#endregion

		#region Конструктор
		public ModIndDBStat()
			{
			InitializeComponent();
			}
		#endregion

		#region Обработчики событий
		private void LoadState(object sender, ControlSettingsEventArgs e)
			{
      // Kept disabled while the background load runs; the Invoke callback in LoadData turns it
      // back on after binding.
      layoutGridEvents.Enabled = false;
      var task = Task.Factory.StartNew(LoadData, TaskCreationOptions.LongRunning);
			}

    private void SaveState(object sender, ControlSettingsEventArgs e)
        {

        }

		#endregion

		#region Методы
		private void LoadData()
			{
    string path = Path.Combine(shell.UserDataFolder, "Journal");
    if (!Directory.Exists(path)) return;

    string fn = path + @"\" + shell.SchemeGuid + ".s3db";
    if (!File.Exists(fn)) return;
    

    
    try
        {
        
        using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection())
        {
        System.Data.SQLite.SQLiteConnectionStringBuilder scsb = new System.Data.SQLite.SQLiteConnectionStringBuilder {DataSource = fn};
        cn.ConnectionString = scsb.ToString();
        cn.Open();

        List<SJournalItem> raw = new List<SJournalItem>();

        System.Data.SQLite.SQLiteCommand dSQLite = new System.Data.SQLite.SQLiteCommand("select" +
        " date(Registered, @offset) as Day" +
        ", Device as DeviceID" +
        ", Severity" +
        ", count(rowid) as Count" +
        " from Records" +
        " group by Day, Device, Severity"
        );
        dSQLite.Connection = cn;
        // SQLite's date() takes a modifier such as "180 minutes" (UTC+3), so Registered is shifted
        // to local time before the day is cut. The offset is read once, so every row is shifted by
        // the current offset.
        dSQLite.Parameters.AddWithValue("@offset", (int)System.DateTimeOffset.Now.Offset.TotalMinutes + " minutes");

    

        using(System.Data.SQLite.SQLiteDataReader r = dSQLite.ExecuteReader())
            {
            while(r.Read())
                {
                // count() comes back as a 64-bit value, hence the cast through long before
                // narrowing to int.
                raw.Add(new SJournalItem
                    {
                    Day = r["Day"] as string,
                    DeviceID = (Guid)r["DeviceID"],
                    Severity = (int)r["Severity"],
                    Count = (int)(long)r["Count"]
                    });
                }
            r.Close();
            }

        // Example day with rows (A, 0, 5), (B, 0, 2), (A, 2, 1) gives S0 = 7, S1 = null, S2 = 1,
        // Count = 8, Cars = 2. Severities other than 0 to 2 are counted in no column.
        SJournalFinalItem[] data = raw.GroupBy(c => c.Day).Select(c =>
            {
            SJournalFinalItem rc = new SJournalFinalItem
                {
                Day = c.Key
                };
            Dictionary<int, int> dt = c.GroupBy(x => x.Severity).ToDictionary(g => g.Key, g => g.Sum(x => x.Count));
            rc.S0 = dt.ContainsKey(0) ? dt[0] : null;
            rc.S1 = dt.ContainsKey(1) ? dt[1] : null;
            rc.S2 = dt.ContainsKey(2) ? dt[2] : null;
            rc.Count = (rc.S0 ?? 0) + (rc.S1 ?? 0) + (rc.S2 ?? 0);
            rc.Cars = c.Select(x => x.DeviceID).Distinct().Count();
            return rc;
            }).ToArray();

        // LoadData runs on a worker thread, so the grid is bound only inside Invoke on the UI
        // thread.
        var ril = Invoke(new Action(() =>
            {
            GridEvents.BeginUpdate();
            GridEvents.DataSource = data;
            GridEvents.EndUpdate();
            layoutGridEvents.Enabled = true;
            }));
        

        }
        }
    catch (Exception ex)
        {
        // Shows the inner exception's message when there is one, otherwise the exception's own.
        XtraMessageBox.Show((ex.InnerException ?? ex).Message);
        }

    }
		#endregion
		}

    /// <summary>
    /// One row of the grouped query: a day string, a device, a severity and its record count.
    /// </summary>
    public class SJournalItem
        {
        private string fDay;
        public string Day
            {
            get { return fDay; }
            set { fDay = value; }
            }

        private Guid fDeviceID;
        public Guid DeviceID
            {
            get { return fDeviceID; }
            set { fDeviceID = value; }
            }

        private int fSeverity;
        public int Severity
            {
            get { return fSeverity; }
            set { fSeverity = value; }
            }

        private int fCount;
        public int Count
            {
            get { return fCount; }
            set { fCount = value; }
            }
        }

    /// <summary>
    /// One grid row per day; S0 to S2 are null rather than 0 when that severity has no records. The
    /// inherited DeviceID and Severity are left unset.
    /// </summary>
    public class SJournalFinalItem : SJournalItem
        {
        private int? fS0;
        private int? fS1;
        private int? fS2;
        private int fCars;

        public int? S0
            {
            get { return fS0; }
            set { fS0 = value; }
            }

        public int? S1
            {
            get { return fS1; }
            set { fS1 = value; }
            }

        public int? S2
            {
            get { return fS2; }
            set { fS2 = value; }
            }

        public int Cars
            {
            get { return fCars; }
            set { fCars = value; }
            }  
        }
	}

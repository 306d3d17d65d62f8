/*
 * Fills a read-only grid with rows read from the file named in ImportParams. On load it stops
 * early if the file or the column names are missing, and reuses a table it built earlier.
 * Otherwise it picks a loader from the file name and builds a table with one text column per name.
 * It then stores that table back into ImportParams.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using Maler;
using KML;


using System.Data;

using System.Xml.XPath;
using System.IO;


using GarraTix.UI;

using DevExpress.XtraBars;

namespace JallaDex.UI
{
    public partial class GridDataBaseForm : DevExpress.XtraEditors.XtraForm
        {
        /// <summary>
        /// Must be assigned before the form loads. Load reads its path, column names and cached
        /// table from here.
        /// </summary>
        internal ConvertTypeMapForm.ImportMapParam ImportParams;
        public GridDataBaseForm()
            {
            InitializeComponent();
            }

        private void GridDataBaseForm_Load(object sender, EventArgs e)
            {
            if (!File.Exists(ImportParams.jsonPath))
                return;
            if (ImportParams.columnNames == null)
                return;
            // A table cached by an earlier load is shown as is, so the file is not read or parsed
            // again.
            if (ImportParams.isLoaded)
                {
                gridControl1.DataSource = ImportParams.dataTable;
                return;
                }
            var S = BaseLoader.LoaderByFileName(ImportParams.FileName);
            if (S == null)
                return;
            // Any exception from the loader or from adding rows is swallowed. The grid is left
            // without a data source and isLoaded stays false, so the next load tries again.
            try
                {
                var A = S.GetGridDataBase(ImportParams.jsonPath);
                if (A == null)
                    return;
                var dt = new DataTable();
                string[] strs = ImportParams.columnNames;
                DataColumn[] dcs = new DataColumn[strs.Length];
                for (var i = 0; i < strs.Length; i++)
                    {
                    dcs[i] = new DataColumn(strs[i]);
                    }
                dt.Columns.AddRange(dcs);
                // Each row is cast to object[] and its values fill the columns in order. A row
                // with more values than there are column names makes Rows.Add throw.
                for (var i = 0; i < A.Length; i++)
                    dt.Rows.Add((object[])A[i]);
                gridControl1.DataSource = dt;
                ImportParams.dataTable = dt;
                ImportParams.isLoaded = true;
                }
            catch { }
            }
        }
}

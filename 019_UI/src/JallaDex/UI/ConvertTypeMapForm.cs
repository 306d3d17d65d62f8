/*
 * Builds an import settings grid for every file in the folder of a chosen .map or .mp file. On
 * Load, each file is matched to an entry from ConvertMapToMp.json, or from ConvertMapToMp.txt when
 * the JSON file is absent, or gets a default entry. A loader reads the file's column names, and
 * the result becomes one ImportMapParam row. The grid swaps editors per row: the type cell uses a
 * palette lookup that depends on the row's figure, and the four column-name cells use a combo list
 * refilled from that row's columns. Import writes every row to the JSON path and closes, while
 * Cancel closes without writing. AppShell must be set before Load, because errors are reported
 * through its logger.
 */
using GarraTix;
using GarraTix.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Maler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public partial class ConvertTypeMapForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Pairs a display name with a figure kind; instances of it form the data source of the
        /// figure column's lookup editor.
        /// </summary>
        public class NameTypeGeoObject
        {
            private Maler.TypeGeoObject _typeGeoObject;
            private string _name;
            public Maler.TypeGeoObject typeGeoObject { get => _typeGeoObject; set => _typeGeoObject = value; }
            [Translatable]
            public string name { get => _name; set => _name = value; }
        }

        /// <summary>
        /// Caption of the name column in the three per-figure lookup editors built in Load.
        /// </summary>
        [Translatable]
        public string columnName = "Наименование";
        /// <summary>
        /// Caption of the figure column in those same per-figure lookup editors.
        /// </summary>
        [Translatable]
        public string columnType = "Объект";
        /// <summary>
        /// One entry per figure kind; Load binds this array to repositoryItemLookUpEditCombo, which
        /// edits the figure column.
        /// </summary>
        [Translatable]
        public NameTypeGeoObject[] arrayNameTypeGeoObject = new NameTypeGeoObject[] {
            new NameTypeGeoObject(){name = "точка",typeGeoObject = Maler.TypeGeoObject.Point},
            new NameTypeGeoObject(){name = "линия",typeGeoObject = Maler.TypeGeoObject.Polyline},
            new NameTypeGeoObject(){name = "полигон",typeGeoObject = Maler.TypeGeoObject.Polygon}
        };
        /// <summary>
        /// Supplies the logger used for every error here and the translation applied to
        /// GridDataBaseForm; Load and the button handler dereference it without a null check.
        /// </summary>
        internal GarraTix.UI.IZennoDor AppShell;
        /// <summary>
        /// Chosen source file: its extension picks the .map or .mp branch in Load, and its
        /// directory is the folder that gets scanned.
        /// </summary>
        internal string SourcePath = string.Empty;
        /// <summary>
        /// Last size of GridDataBaseForm; Empty means no such window has closed yet, so the next
        /// one is centered on screen.
        /// </summary>
        internal System.Drawing.Size FormSize = System.Drawing.Size.Empty;
        /// <summary>
        /// Last location of GridDataBaseForm, recorded together with FormSize by Win_FormClosed.
        /// </summary>
        internal System.Drawing.Point FormLocation = System.Drawing.Point.Empty;
        /// <summary>
        /// Holds one row per scanned file; it is the grid's data source and the list SaveParams
        /// writes out.
        /// </summary>
        private List<ImportMapParam> importParams = new List<ImportMapParam>();
        /// <summary>
        /// Stays empty unless Load reaches the .map or .mp branch, and Import saves only when it is
        /// set.
        /// </summary>
        private string convertedPath = string.Empty;
        public ConvertTypeMapForm()
        {
            InitializeComponent();

        }

        private void ConvertTypeMapForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If SourcePath is missing or has another extension, no rows are built, but the
                // grid is still bound to the empty list further below.
                if (File.Exists(SourcePath))
                {
                    // The extension is lowered, so ".MAP" and ".map" take the same branch.
                    string typePath = Path.GetExtension(SourcePath).ToLower();
                    if (typePath is ".map")
                    {
                        //создания пути исходного файла.
                        string nameDir = Path.GetDirectoryName(SourcePath);
                        // For .map sources the figure column becomes read-only; in the .mp branch
                        // it stays editable.
                        columnFigure.OptionsColumn.AllowEdit = false;
                        //Логика получения конвертированного файла
                        List<ConvertMapToMp> convertMapToMps = null;
                        string convertMapToMpPath = Path.Combine(nameDir, "ConvertMapToMp.json");
                        // Set to the JSON path before the TXT fallback below, so settings read
                        // from TXT are still saved as JSON.
                        convertedPath = convertMapToMpPath;
                        if (File.Exists(convertMapToMpPath))
                        {
                            var resultLoadConvertFile = ConvertMapToMpAll.LoadFromJson(convertMapToMpPath);
                            // On a load error the list stays null, so every file in the folder
                            // falls back to a default entry.
                            if (resultLoadConvertFile.IsError)
                            {
                                AppShell.Logger.LogError(resultLoadConvertFile.Message);
                            }
                            else
                            {
                                // The ?. leaves the list null when the loaded container is null,
                                // giving the same fallback.
                                convertMapToMps = resultLoadConvertFile.ConvertMapToMpAll?.ConvertMapToMps;
                            }
                        }
                        else
                        {
                            //если нет попытка считать с слабым типом
                            convertMapToMpPath = Path.Combine(nameDir, "ConvertMapToMp.txt");
                            var resultConvert = ConvertMapToMpAll.LoadFromTxt(convertMapToMpPath);
                            if (resultConvert.IsError)
                            {
                                AppShell.Logger.LogError(resultConvert.Message);
                            }
                            else
                            {
                                convertMapToMps = resultConvert.ConvertMapToMpAll?.ConvertMapToMps;
                            }
                        }
                        // The "*.*" pattern returns every file in the folder, whatever its
                        // extension, and each one gets a row.
                        string[] files = Directory.GetFiles(nameDir, "*.*");

                        foreach (var file in files)
                        {
                            //создания пути дополнительного файла.
                            string fileName = Path.GetFileName(file);
                            // The first saved entry whose EqualsName accepts this file name, or
                            // null.
                            var convert = GetConvertMapToMp(convertMapToMps, fileName);
                            var loader = BaseLoader.LoaderByFileName(file);
                            if (convert is null)
                            {
                                TypeGeoObject typeFigure;
                                try
                                {
                                    // Any exception here falls through to Polyline, and that
                                    // includes a null loader.
                                    typeFigure = loader.GetTypeGeoObject(file);
                                }
                                catch
                                {
                                    typeFigure = TypeGeoObject.Polyline;
                                }
                                // Default entry for a file with no saved settings: the detected
                                // figure plus a fixed third argument.
                                convert = new ConvertMapToMp(fileName, typeFigure, 1048574);
                            }
                            // May be null when there is no loader or reading fails; ConvertIdx and
                            // the row both receive that same array.
                            string[] columns = GetNameColumns(loader, file);
                            convert.ConvertIdx(columns);
                            // The third argument is the file's path with its extension changed to
                            // .mp.
                            ImportMapParam importParam = new ImportMapParam(fileName, columns, Path.ChangeExtension(file, ".mp"), convert);
                            // Preselects the saved column choices that still exist among this
                            // file's columns.
                            importParam.ApplyColumnsFromMap();
                            importParams.Add(importParam);
                        }
                    }
                    else if (typePath is ".mp")
                    {
                        //создания пути исходного файла.
                        string nameDir = Path.GetDirectoryName(SourcePath);
                        //Логика получения конвертированного файла
                        List<ConvertMapToMp> convertMapToMps = null;
                        string convertMapToMpPath = Path.Combine(nameDir, "ConvertMapToMp.json");
                        convertedPath = convertMapToMpPath;
                        if (File.Exists(convertMapToMpPath))
                        {
                            var resultLoadConvertFile = ConvertMapToMpAll.LoadFromJson(convertMapToMpPath);
                            if (resultLoadConvertFile.IsError)
                            {
                                AppShell.Logger.LogError(resultLoadConvertFile.Message);
                            }
                            else
                            {
                                convertMapToMps = resultLoadConvertFile.ConvertMapToMpAll?.ConvertMapToMps;
                            }
                        }
                        else
                        {
                            //если нет попытка считать с слабым типом
                            convertMapToMpPath = Path.Combine(nameDir, "ConvertMapToMp.txt");
                            var resultConvert = ConvertMapToMpAll.LoadFromTxt(convertMapToMpPath);
                            if (resultConvert.IsError)
                            {
                                AppShell.Logger.LogError(resultConvert.Message);
                            }
                            else
                            {
                                convertMapToMps = resultConvert.ConvertMapToMpAll?.ConvertMapToMps;
                            }
                        }
                        string[] files = Directory.GetFiles(nameDir, "*.*");

                        foreach (var file in files)
                        {
                            //создания пути дополнительного файла.
                            string fileName = Path.GetFileName(file);
                            var convert = GetConvertMapToMp(convertMapToMps, fileName);
                            var loader = BaseLoader.LoaderByFileName(file);
                            if (convert is null)
                            {
                                // The .mp branch does not probe the file; a missing entry always
                                // defaults to Polygon.
                                convert = new ConvertMapToMp(fileName, TypeGeoObject.Polygon, 1048573);
                            }
                            string[] columns = GetNameColumns(loader, file);
                            convert.ConvertIdx(columns);
                            // In this branch the output path gets the .geo extension.
                            ImportMapParam importParam = new ImportMapParam(fileName, columns, Path.ChangeExtension(file, ".geo"), convert);
                            importParam.ApplyColumnsFromMap();
                            importParams.Add(importParam);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the scan, but the rows added so far stay and are bound below.
                AppShell.Logger.LogError($"Возникло исключение: {ex.Message}");
            }
            // Binding happens after the try block, so the grid gets its sources even when loading
            // failed.
            repositoryItemLookUpEditCombo.DataSource = arrayNameTypeGeoObject;
            gridControl.DataSource = importParams;

            // Three lookup editors, one per palette (polygon, polyline, point). Each shows a
            // figure column and a name column and stores the Type value.
            // gridView_CustomRowCellEdit chooses among them row by row.
            repositoryItemLookUpEditPolygon = new RepositoryItemLookUpEdit();
            repositoryItemLookUpEditPolygon.DisplayMember = "Name";
            repositoryItemLookUpEditPolygon.Name = "repositoryItemLookUpEditPolygon";
            repositoryItemLookUpEditPolygon.ValueMember = "Type";
            repositoryItemLookUpEditPolygon.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Figure", columnType) { Alignment = HorzAlignment.Center, AllowSort = DefaultBoolean.False, Width = 15 },
                new LookUpColumnInfo("Name", columnName) });
            repositoryItemLookUpEditPolygon.DataSource = Maler.PaletteInfoArray.PolygonePalItems;

            repositoryItemLookUpEditPolyline = new RepositoryItemLookUpEdit();
            repositoryItemLookUpEditPolyline.DisplayMember = "Name";
            repositoryItemLookUpEditPolyline.Name = "repositoryItemLookUpEditPolyline";
            repositoryItemLookUpEditPolyline.ValueMember = "Type";
            repositoryItemLookUpEditPolyline.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Figure", columnType) { Alignment = HorzAlignment.Center, AllowSort = DefaultBoolean.False, Width = 15 },
                new LookUpColumnInfo("Name", columnName) });
            repositoryItemLookUpEditPolyline.DataSource = Maler.PaletteInfoArray.PolylinePalItems;

            repositoryItemLookUpEditPoint = new RepositoryItemLookUpEdit();
            repositoryItemLookUpEditPoint.DisplayMember = "Name";
            repositoryItemLookUpEditPoint.Name = "repositoryItemLookUpEditPoint";
            repositoryItemLookUpEditPoint.ValueMember = "Type";
            repositoryItemLookUpEditPoint.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Figure", columnType) { Alignment = HorzAlignment.Center, AllowSort = DefaultBoolean.False, Width = 15 },
                new LookUpColumnInfo("Name", columnName) });
            repositoryItemLookUpEditPoint.DataSource = Maler.PaletteInfoArray.PointPalItems;
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to disk.
            this.Close();
        }
        private void simpleButtonImport_Click(object sender, EventArgs e)
        {
            // The path is empty when Load took no branch, and then nothing is saved.
            if (!string.IsNullOrEmpty(convertedPath))
            {
                SaveParams(convertedPath);
            }
            this.Close();
        }

        private void ConvertTypeMapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Gives the "type" cell the palette lookup that matches the row's figure; any other figure
        /// value keeps the column's default editor.
        /// </summary>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var column = e.Column;
            if (column == gridColumn3)
            {
                var row = gridView.GetRow(e.RowHandle) as ImportMapParam;
                // The row is null for handles that map to no ImportMapParam, and the default
                // editor is kept.
                if (row == null) return;
                TypeGeoObject figure = row.figure;
                switch (figure)
                {
                    case TypeGeoObject.Polyline:
                        e.RepositoryItem = repositoryItemLookUpEditPolyline;
                        return;
                    case TypeGeoObject.Polygon:
                        e.RepositoryItem = repositoryItemLookUpEditPolygon;
                        return;
                    case TypeGeoObject.Point:
                        e.RepositoryItem = repositoryItemLookUpEditPoint;
                        return;
                }
            }
        }

        /// <summary>
        /// One combo repository item serves all four column-name columns in every row. Before one
        /// of those cells opens, it is refilled with the focused row's own column names, because
        /// each file has different columns.
        /// </summary>
        private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var column = gridView.FocusedColumn;
            if (column == columnSecondaryName)
            {
                SetCombobox(repositoryComboBoxFigure, gridView.GetRow(gridView.FocusedRowHandle) as ImportMapParam);
            }
            if (gridView.FocusedColumn == columnNumber)
            {
                SetCombobox(repositoryComboBoxFigure, gridView.GetRow(gridView.FocusedRowHandle) as ImportMapParam);
            }
            if (gridView.FocusedColumn == columnPrimaryNameType)
            {
                SetCombobox(repositoryComboBoxFigure, gridView.GetRow(gridView.FocusedRowHandle) as ImportMapParam);
            }
            if (gridView.FocusedColumn == columnPrimaryName)
            {
                SetCombobox(repositoryComboBoxFigure, gridView.GetRow(gridView.FocusedRowHandle) as ImportMapParam);
            }
        }

        private void repositoryItemButtonEditCombo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the first button reacts; the designer gives this editor a single button.
            int idx = e.Button.Index;
            if (idx == 0)
            {
                //получение значения
                var param = gridView.GetRow(gridView.FocusedRowHandle) as ImportMapParam;
                if (param is null) return;
                //создания окна ввода данных
                GridDataBaseForm win = new GridDataBaseForm();
                // Translation runs before the window is shown.
                AppShell.TranslateForm(win);
                win.ImportParams = param;
                //если не первый пробег
                if (!FormSize.IsEmpty)
                {
                    //задание появления окна
                    win.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    win.Size = FormSize;
                    win.Location = FormLocation;
                }
                else
                {
                    win.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                }
                //корректировка позиции окна
                win.Bounds = GraphicsExtenders.getCorrectedBounds(win.Bounds, System.Windows.Forms.BoundsSpecified.Location, System.Windows.Forms.Screen.GetBounds(this));
                // The handler records the window's size and location for the next opening.
                win.FormClosed += Win_FormClosed;
                // запуск окна ввода данных
                win.ShowDialog(this);
            }
        }
        /// <summary>
        /// The sender is the GridDataBaseForm that just closed; its size and location go into
        /// FormSize and FormLocation.
        /// </summary>
        private void Win_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormSize = (sender as DevExpress.XtraEditors.XtraForm).Size;
            FormLocation = (sender as DevExpress.XtraEditors.XtraForm).Location;
        }
        /// <summary>
        /// A null row keeps the previous items. A row without column names leaves the list cleared
        /// and empty.
        /// </summary>
        private void SetCombobox(RepositoryItemComboBox repository, ImportMapParam param)
        {
            if (param is null) return;
            repository.Items.Clear();
            if (param.columnNames != null)
            {
                repository.Items.AddRange(param.columnNames);
            }
        }
        /// <summary>
        /// Builds one new entry per row from its convertMap. It adds a designer label and the
        /// street, number and type-from-db fields only where the chosen column exists in the file;
        /// otherwise it writes empty strings. Nothing is written when there are no rows, and any
        /// exception is swallowed.
        /// </summary>
        private bool SaveParams(string path)
        {
            try
            {
                var count = importParams.Count;
                if (count > 0)
                {
                    var convert = new List<ConvertMapToMp>(importParams.Count);
                    for (int i = 0; i < importParams.Count; i++)
                    {
                        ImportMapParam item = importParams[i];
                        var param = new ConvertMapToMp(item.convertMap);
                        var label = item.ToDesignerLabel();
                        if (label != null)
                        {
                            param.DesignerLabel.Add(label);
                        }
                        param.FieldDbTypeFromDb = item.GetTypeFromDb();
                        param.FieldDbStreet = item.GetStreet();
                        param.FieldDbNumber = item.GetNumber();
                        convert.Add(param);
                    }
                    // Every row is written as one container to the given path, and a failed save
                    // is only logged.
                    var result = ConvertMapToMpAll.SaveToJson(new ConvertMapToMpAll(convert, 1), path);
                    if (result.IsError)
                    {
                        AppShell.Logger.LogError(result.Message);
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Linear search that returns the first match by EqualsName; it returns null when the list
        /// is null or nothing matches.
        /// </summary>
        private ConvertMapToMp GetConvertMapToMp(List<ConvertMapToMp> list, string fileName)
        {
            ConvertMapToMp convert = null;
            if (list is not null)
            {
                for (int x = 0; x < list.Count; x++)
                {
                    if (list[x].EqualsName(fileName))
                    {
                        convert = list[x];
                        break;
                    }
                }
            }
            return convert;
        }
        /// <summary>
        /// Returns null when the loader is null or throws, and logs the exception message in the
        /// second case.
        /// </summary>
        private string[] GetNameColumns(BaseLoader loader, string fileName)
        {
            string[] strings = null;
            if (loader != null)
            {
                try
                {
                    strings = loader.GetNameGridColumn(fileName);
                }
                catch (Exception e)
                {
                    strings = null;
                    AppShell.Logger.LogError($"Не удалось прочитать поля из файла исходной карты. Возникло исключение: {e.Message}");
                }
            }
            return strings;
        }

    }

}

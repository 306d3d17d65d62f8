/*
 * Moves element records between the form and outside files in both directions. On import, a
 * comma-delimited Windows-1251 text file is read row by row, and KML polygons, polylines and
 * points are filtered by coordinate range. All of them feed a shared ImportFromKMLElements
 * overload, and file imports run on the background worker started by RunImport. On export, a
 * ClosedXML worksheet is built in two passes: a name-to-column map is collected over every
 * exported node, then one row per node is written, either flat or as a grouped outline of
 * containers. Rows are ordered by Compare, which follows the tree list's current sort column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Microsoft.VisualBasic.FileIO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using ZennoDor.Classes;
using ZennoDor.Forms;
using KML;
using GarraTix;
using ClosedXML.Excel;

namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
        #region Import

        #region Google Earth (kml)

        /// <summary>
        /// Reads the file as comma-separated rows with code page 1251. Each row with at least two
        /// fields becomes one record. ImportFromKMLEnd runs after the loop even when reading
        /// failed, because the error is caught and shown inside this method.
        /// </summary>
        void ImportFromKML(string filename, string iconFolderName, int lngIndex, int latIndex, int heightIndex, ImportArguments importArguments, BackgroundWorker backgroundWorker)
        {
            try
            {
                TextFieldParser parser = new TextFieldParser(filename, Encoding.GetEncoding(1251));
                try
                {
                    // One dictionary is reused for every row and cleared before it is refilled, so
                    // the callee must not keep a reference to it past the call.
                    var descriptionParameters = new Dictionary<string, string>();
                    parser.Delimiters = new string[] { "," };
                    while (!parser.EndOfData)
                    {
                        // ReadFields can return null, and rows with fewer than two fields are
                        // skipped without any message.
                        string[] currentRow = parser.ReadFields();
                        if (currentRow != null)
                        {
                            if (currentRow.Length >= 2)
                            {
                                descriptionParameters.Clear();

                                descriptionParameters.Add(KMLDescriptionParameters.CreatedBy, currentRow[0]);
                                string description = currentRow[1];
                                if (!string.IsNullOrEmpty(description))
                                {
                                    // Splits the second field into groups of four characters
                                    // separated by single spaces, with no trailing space. For
                                    // example "ABCDEFGH" becomes "ABCD EFGH" and "ABCDE" becomes
                                    // "ABCD E". Starting from null is fine because concatenating
                                    // null with a char gives a plain string.
                                    string newdescription = null;
                                    for (int i = 0; i < description.Length; i++)
                                    {
                                        newdescription += description[i];
                                        if (((i + 1) % 4) == 0)
                                        {
                                            if (i != description.Length - 1)
                                            {
                                                newdescription += " ";
                                            }
                                        }
                                    }
                                    descriptionParameters.Add(KMLDescriptionParameters.Rawdata, newdescription);
                                }


                                // Text rows carry no geometry. The slots that the point branch
                                // below fills with latitude, longitude and height are zeros here,
                                // and both point lists are null.
                                ImportFromKMLElements(importArguments, descriptionParameters, null, null, KMLDescriptionParameters.CreatedBy, null, null, null,
                                                  0, 0.0, 0.0, 0.0, 
                                                  null, null, -1, null, iconFolderName);
                            }
                        }
                    }
                }
                finally
                {
                    // The parser is closed in finally, so the file handle is released even when a
                    // row throws.
                    parser.Close();
                }
            }
            catch (Exception ex)
            {
                // A parse or I/O failure stops reading the remaining rows, but rows already passed
                // on have already been handed to the importer.
                MessageBox.Show(string.Format(str_ImportFromFileError, Environment.NewLine, ex.Message), str_Import, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ImportFromKMLEnd(lngIndex, latIndex, heightIndex, importArguments, backgroundWorker);
        }

        /// <summary>
        /// Routes one parsed KML element by its runtime type to the shared overload. Any other
        /// element type, or an element with a coordinate out of range, is skipped silently.
        /// </summary>
        void ImportFromKMLElements(ImportArguments importArguments, KMLBaseObject element, string parentdescription, Dictionary<string, string> descriptionParameters, Dictionary<string, KMLStyle> Styles, string iconFolderName)
        {
            if (element is KMLPolygon)
            {
                KMLPolygon polygon = element as KMLPolygon;
                if (CheckPoints(polygon.Points))
                {
                    // Holes are checked as well, so a single bad hole point drops the whole
                    // polygon. CheckPoints returns true for a null list, so a polygon without
                    // holes passes.
                    if (CheckPoints(polygon.Holes))
                    {
                        // The outer ring is wrapped in a one-item list because the shared overload
                        // takes a list of rings. The width slot gets -1, which the polyline branch
                        // replaces with the line's width.
                        ImportFromKMLElements(importArguments, descriptionParameters, parentdescription, null, KMLDescriptionParameters.CreatedBy, "", "", "",
                                              0, 0.0, 0.0, 0.0, 
                                              new List<List<KMLSinglePoint>> { polygon.Points }, polygon.Holes, -1, Styles, iconFolderName);

                    }
                }
            }
            else if (element is KMLPolyline)
            {
                KMLPolyline polyline = element as KMLPolyline;
                if (CheckPoints(polyline.Points))
                {
                    ImportFromKMLElements(importArguments, descriptionParameters, parentdescription, null, KMLDescriptionParameters.CreatedBy, "", "", "",
                                          0, 0.0, 0.0, 0.0, 
                                          new List<List<KMLSinglePoint>> { polyline.Points }, null, polyline.GetWidth(), Styles, iconFolderName);

                }
            }
            else if (element is KMLPoint)
            {
                KMLPoint point = element as KMLPoint;
                if (CheckPoints(point))
                {
                    // A point with height 0 is given height 100. For example GetHeight() of 0
                    // yields 100, and 35 yields 35.
                    ImportFromKMLElements(importArguments, descriptionParameters, parentdescription, null, KMLDescriptionParameters.CreatedBy, "", "", "",
                                          0, point.Lat, point.Lng, point.GetHeight() == 0 ? 100 : point.GetHeight(), 
                                          null, null, -1, Styles, iconFolderName);
                }
            }
        }

        /// <summary>
        /// Accepts a null or empty list of rings and fails on the first ring that has any point out
        /// of range.
        /// </summary>
        static bool CheckPoints(List<List<KMLSinglePoint>> points)
        {
            if (points != null)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    if (!CheckPoints(points[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts a null or empty list and stops at the first point that fails the range test.
        /// </summary>
        static bool CheckPoints(List<KMLSinglePoint> points)
        {
            if (points != null)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    if (!CheckPoints(points[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        static bool CheckPoints(KMLSinglePoint point)
        {
            // Bounds are inclusive: longitude 180 and latitude -90 pass, while 180.5 fails.
            return -180 <= point.Lng && point.Lng <= 180 && -90 <= point.Lat && point.Lat <= 90;
        }

        static bool CheckPoints(KMLPoint point)
        {
            return -180 <= point.Lng && point.Lng <= 180 && -90 <= point.Lat && point.Lat <= 90;
        }


        #endregion

        #region Из файлов
        /// <summary>
        /// Opens the file-import dialog modally for the chosen target node. The form's culture and
        /// saved state are applied before ShowDialog.
        /// </summary>
        private void ImportDevicesFromTextFiles(string[] filenames, TreeListNode targetNode)
        {
            ElementsImportFromFilesForm form = new ElementsImportFromFilesForm(targetNode, filenames);
            CultureHelper.SetControlsCulture(form, EUFunctions.GetCurrentCulture(this));
            FormStateManager.SetFormState(form);
            DialogResult result = form.ShowDialog(this);
        }
        #endregion

        #region Доступные ТС

        /// <summary>
        /// Same dialog setup as the file import, fed with the accessible-device map instead of file
        /// names.
        /// </summary>
        private void ImportDevicesFromAccessible(Dictionary<string, Dictionary<int, string>> result, TreeListNode targetNode)
        {
            DevicesImportAccessibleForm form = new DevicesImportAccessibleForm(targetNode, result);
            CultureHelper.SetControlsCulture(form, EUFunctions.GetCurrentCulture(this));
            FormStateManager.SetFormState(form);
            DialogResult dialogResult = form.ShowDialog(this);
        }

        #endregion

        /// <summary>
        /// Unhooks the focused-node handler so that focus changes made while importing do not fire
        /// it. Nothing in this method reattaches it. RunWorkerAsync throws
        /// InvalidOperationException if wfs is already busy, so a second import cannot start while
        /// one is running.
        /// </summary>
        internal void RunImport(CustomImportForm pForm, ImportMode selectedImportMode, List<int> fieldsMatch, string[] filenames, TreeListNode exchangeModuleNode, bool downlevelHierarchy, bool allDevices)
        {
            pForm.ChangeButtonOk(true);
            wgn.FocusedNodeChanged -= treeList1_FocusedNodeChanged;
            wgn.Focus();
            wfs.RunWorkerAsync(new ImportArguments(pForm, selectedImportMode, fieldsMatch, filenames, exchangeModuleNode, downlevelHierarchy, allDevices));
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The import stops only where the worker's
        /// DoWork checks that flag, and the call throws if wfs does not support cancellation.
        /// </summary>
        internal void InterruptImport()
        {
              wfs.CancelAsync();
        }
        #endregion

        #region Export

        /// <summary>
        /// Supplies the worksheet name from the main form's labels for the current element type.
        /// Any other type gets an empty string.
        /// </summary>
        private string GetStringByType()
        {
            switch (vxoElementType)
            {
                case ElementType.Device:
                    return StaticHelpers.Application.MainForm.str_Devices;
                case ElementType.Geofence:
                    return StaticHelpers.Application.MainForm.str_GeoFences;
                case ElementType.Driver:
                    return StaticHelpers.Application.MainForm.str_Drivers;
                case ElementType.Implement:
                    return StaticHelpers.Application.MainForm.str_Implements;
                case ElementType.Task:
                    return StaticHelpers.Application.MainForm.str_Tasks;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only these six property types become export columns. Properties of any other type are
        /// left out of the sheet.
        /// </summary>
        private static bool IsValidType(PropType propType)
        {
            if (propType == PropType.pfFloat ||
                propType == PropType.pfInt ||
                propType == PropType.pfString ||
                propType == PropType.pfEnum ||
                propType == PropType.pfTime ||
                propType == PropType.pfBool)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks whether to keep the hierarchy, builds the column map from every exported node,
        /// writes the header and data rows, styles the sheet, then saves and opens the file. Only
        /// the save and open steps are inside the try.
        /// </summary>
        void ExportCollectionToExcel(string filename)
        {
            bool downlevelHierarchy = MessageBox.Show(str_ExportWithHierarhy, str_Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            bool isDevices = vxoElementType == ElementType.Device;
            bool isImplement = vxoElementType == ElementType.Implement;

            List<ImplementPropertySet> AGPropsSets = null;
            if (isImplement)
            {
                // For implements, takes the first installed workstation module that has a shell
                // provider and is licensed or unlicensed. Its module properties are read through
                // the callback into AGPropsSets. If no module is found, AGPropsSets stays null and
                // no additional-parameter columns are added.
                InstalledModule _module = StaticHelpers.Application.installedModules.FirstOrDefault(m => m.ShellProvider != null && m.Type == ModuleType.Workstation && (m.Status == ModuleStatus.Licenced || m.Status == ModuleStatus.NotLicenced));
                if (_module != null)
                {
                    object getPropsSetsResult = GlobalSettingsExtensions.GetResult(_module.ShellProvider, p => AGPropsSets = p.ModuleProps as List<ImplementPropertySet>, _module.GUID);
                }
            }

            var wb = new XLWorkbook();
            var ws = wb.Worksheets.Add(GetStringByType());

            // Maps a header text to its 1-based column number. Columns 1 to 4 hold internal id,
            // external id, type and description, and column 5 holds the serial number for devices
            // only. Every later column takes Count + 1, so columns stay contiguous in insertion
            // order: the first custom property lands in column 6 for devices and in column 5
            // otherwise.
            Dictionary<string, int> dictColumns = new Dictionary<string, int>();
            dictColumns.Add(Terms.Terms.str_Devices_Export_CreationView_Common, 1);
            dictColumns.Add(Terms.Terms.str_Devices_Export_CreationView_GTA1000, 2);
            dictColumns.Add(Terms.Terms.str_Devices_Export_CreationView_GTA750, 3);
            dictColumns.Add(Terms.Terms.str_Devices_Export_CreationView_AGShell, 4);
            if (isDevices)
            {
                dictColumns.Add(DevicesString.str_Drivers_Export_CreationView_Ud713, 5);
            }

            List<ElementTreeViewNode> nodes;
            if (downlevelHierarchy)
            {
                // With hierarchy, containers are kept so that they can head their groups. Without
                // it, containers are dropped and only leaf elements are listed.
                nodes = wdx.ToList();
            }
            else
            {
                nodes = wdx.Where(node => node.Type != GroupNodeType.Container).ToList();
            }

            List<RegistryProperty> customProperties = new List<RegistryProperty>();
            Dictionary<Guid, Unit[]> trackerPropsCalcsResult = new Dictionary<Guid, Unit[]>();
            foreach (ElementTreeViewNode node in nodes)
            {
                Dictionary<string, PropType> dictionary = DevicesFunctions.GetPropDefs(StaticHelpers.Application, vxoElementType, node.InternalId, vxoElementType, false);
                if (dictionary != null)
                {
                    IEnumerator<KeyValuePair<string, PropType>> enumerator2 = dictionary.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            KeyValuePair<string, PropType> item = enumerator2.Current;
                            // A property name is added once across all nodes, and the type it has
                            // on the first node where it appears decides whether it qualifies.
                            if (dictColumns.ContainsKey(item.Key) == false && IsValidType(item.Value))
                            {
                                dictColumns.Add(item.Key, dictColumns.Count + 1);
                                // customProperties holds one entry per custom column name, so
                                // every name in lRet later has a column in dictColumns.
                                customProperties.Add(new RegistryProperty(item.Key));
                            }
                        }
                    }
                    finally
                    {
                        enumerator2.Dispose();
                    }
                    if (isImplement && AGPropsSets != null)
                    {
                        // Each unit gets four columns: value, parameter name, short unit and unit.
                        // For example, a node with 2 units adds eight columns for [1] and [2]. A
                        // later node with 3 units adds only the four columns for [3].
                        Unit[] array = AGPropsSets.GetUnits(node.InternalId);
                        if (array != null && array.Length != 0)
                        {
                            trackerPropsCalcsResult.Add(node.InternalId, array);
                            for (int i = 1; i <= array.Length; i++)
                            {
                                string text = $"{Terms.Terms.str_Implements_UdAgSetAdditionalParameters} [{i}]";
                                string key = text + $" | {Terms.Terms.str_Common}";
                                if (dictColumns.ContainsKey(key) == false)
                                {
                                    dictColumns.Add(key, dictColumns.Count + 1);
                                }
                                string key1 = text + $" ({Terms.Terms.str_Common})";
                                if (dictColumns.ContainsKey(key1) == false)
                                {
                                    dictColumns.Add(key1, dictColumns.Count + 1);
                                }
                                string key2 = text + $" ({Terms.Terms.str_Implements_ComponentConstruct_ShortageMF})";
                                if (dictColumns.ContainsKey(key2) == false)
                                {
                                    dictColumns.Add(key2, dictColumns.Count + 1);
                                }
                                string key3 = text + $" ({Terms.Terms.str_Implements_ComponentConstruct_MF})";
                                if (dictColumns.ContainsKey(key3) == false)
                                {
                                    dictColumns.Add(key3, dictColumns.Count + 1);
                                }
                            }
                        }
                    }
                }
            }

            int pRowIndex = 1;
            // Writes the header row. Data rows therefore start at row 2.
            foreach (KeyValuePair<string, int> column in dictColumns)
            {
                ws.Cell(pRowIndex, column.Value).Value = column.Key;
            }
            pRowIndex++;

            // The same property array is refilled by GetPropValues for each node in turn, so its
            // values reflect only the node currently being written.
            RegistryProperty[] lRet = customProperties.ToArray();
            int counterSetParametersMax = 0;
            if (downlevelHierarchy)
            {
                // Starts from the roots (Parent == null) in sorted order. Containers expand into
                // grouped subtrees and other roots take one row each.
                foreach (ElementTreeViewNode root in Nodesort(nodes.Where(n => n.Parent == null).ToList()))
                {
                    if (root.Type == GroupNodeType.Container)
                    {
                        ExportChildNodesRecursive(ws, ref pRowIndex, root, dictColumns, lRet, trackerPropsCalcsResult, isDevices, 0, ref counterSetParametersMax);
                    }
                    else
                    {
                        ExportNode(ws, ref pRowIndex, root, dictColumns, lRet, trackerPropsCalcsResult, isDevices, 0);
                    }
                }
            }
            else
            {
                ExportNodes(ws, ref pRowIndex, nodes, dictColumns, lRet, trackerPropsCalcsResult, isDevices);
            }

            // Widens the description column by the deepest indent counter to leave room for the
            // indentation. Columns 1 to 3 stay in the file but are hidden.
            IXLColumns columns = ws.Columns(1, dictColumns.Count + 1).AdjustToContents();
            ws.Column(4).Width = ws.Column(4).Width + counterSetParametersMax;
            ws.Columns(1, 3).Hide();
            // The header styling applies only to cells of the first used row that hold a value.
            IXLCells headerCells = ws.FirstRowUsed().CellsUsed();
            headerCells.Style.Fill.BackgroundColor = XLColor.AliceBlue;
            headerCells.Style.Font.Bold = true;
            headerCells.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            ws.SheetView.FreezeRows(1);
            IXLRange range = ws.RangeUsed();
            range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
            range.Style.Border.TopBorder = XLBorderStyleValues.Thin;
            range.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
            range.Style.Border.TopBorder = XLBorderStyleValues.Thin;
            range.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
            range.Style.Border.RightBorder = XLBorderStyleValues.Thin;

            try
            {
                wb.SaveAs(filename);
                // Hands the saved path to the shell so that it opens in the associated program.
                Process.Start(filename);
            }
            catch(Exception ex)
            {
                // Failures here are both logged and shown to the user. Exceptions raised while
                // building the sheet are not caught by this method.
                GlobalSettings.WriteEntryToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(string.Format(str_ExportToFileError, Environment.NewLine, ex.Message), str_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the container as a bold row tinted with the header color, then writes its
        /// children from the whole wdx collection, recursing into sub-containers. Finally it groups
        /// every row written below the container into one outline level.
        /// </summary>
        void ExportChildNodesRecursive(IXLWorksheet ws, ref int rowIndex, ElementTreeViewNode parent,
                                       Dictionary<string, int> columnFieldsQuantities, RegistryProperty[] lRet,
                                       Dictionary<Guid, Unit[]> trackerPropsCalcsResult,
                                       bool isDevices, int level, ref int CounterParameters)
        {
            ws.Row(rowIndex).Cells(1, columnFieldsQuantities.Count).Style.Font.Bold = true;
            ws.Row(rowIndex).Cells(1, columnFieldsQuantities.Count).Style.Fill.BackgroundColor = XLColor.AliceBlue;
            ExportNode(ws, ref rowIndex, parent, columnFieldsQuantities, lRet, trackerPropsCalcsResult, isDevices, level);
            // rowStart is the row just after the container's own row, so the container stays
            // visible when the group is collapsed.
            int rowStart = rowIndex;
            // Traced: at level 0 with the counter at 0 the counter stays 0. At level 1 it becomes
            // 2, at level 2 it stays 2, and at level 3 it becomes 4. The final value is added to
            // column 4's width.
            if (CounterParameters < level)
            {
                CounterParameters = level + 1;
            }

            // Children are matched by reference to the parent node and sorted with the same rules
            // as the roots.
            foreach (ElementTreeViewNode item in Nodesort(wdx.Where(node => node.Parent == parent).ToList()))
            {
                if (item.Type == GroupNodeType.Container)
                {
                    ExportChildNodesRecursive(ws, ref rowIndex, item, columnFieldsQuantities, lRet, trackerPropsCalcsResult, isDevices, level + 1, ref CounterParameters);
                }
                else
                {
                    ExportNode(ws, ref rowIndex, item, columnFieldsQuantities, lRet, trackerPropsCalcsResult, isDevices, level + 1);
                }
            }

            // An empty container writes no child rows (rowIndex equals rowStart), so no group is
            // created for it.
            if (rowIndex - 1 >= rowStart)
            {
                ws.Rows(rowStart, rowIndex - 1).Group();
            }
        }

        /// <summary>
        /// Flat export: sorts the given list in place and writes each node at indent level 0.
        /// </summary>
        void ExportNodes(IXLWorksheet ws, ref int rowIndex, List<ElementTreeViewNode> nodes,
                         Dictionary<string, int> columnFieldsQuantities, RegistryProperty[] lRet,
                         Dictionary<Guid, Unit[]> trackerPropsCalcsResult, bool isDevices)
        {
            foreach (ElementTreeViewNode node in Nodesort(nodes))
            {
                ExportNode(ws, ref rowIndex, node, columnFieldsQuantities, lRet, trackerPropsCalcsResult, isDevices, 0);
            }
        }

        /// <summary>
        /// Writes exactly one row for the node and then advances rowIndex, which is what keeps the
        /// callers' row bookkeeping consistent.
        /// </summary>
        void ExportNode(IXLWorksheet ws, ref int rowIndex, ElementTreeViewNode parent,
                        Dictionary<string, int> columnFieldsQuantities, RegistryProperty[] lRet,
                        Dictionary<Guid, Unit[]> trackerPropsCalcsResult,
                        bool isDevices, int level = 0)
        {
            // The id, type and description cells get an apostrophe prefix and built-in format 49,
            // the text format, so that they are not read as numbers or dates.
            ws.Cell(rowIndex, 1).Value = "'" + parent.InternalId.ToString();
            ws.Cell(rowIndex, 1).Style.NumberFormat.SetNumberFormatId(49);
            ws.Cell(rowIndex, 2).Value = "'" + parent.ExternalId.ToString();
            ws.Cell(rowIndex, 2).Style.NumberFormat.SetNumberFormatId(49);
            ws.Cell(rowIndex, 3).Value = "'" + parent.Type.ToString();
            ws.Cell(rowIndex, 3).Style.NumberFormat.SetNumberFormatId(49);
            ws.Cell(rowIndex, 4).Value = "'" + parent.Description;
            // The Excel indent level equals the tree depth, which shows nesting in the description
            // column.
            ws.Cell(rowIndex, 4).Style.Alignment.Indent = level;
            ws.Cell(rowIndex, 4).Style.NumberFormat.SetNumberFormatId(49);

            if (isDevices)
            {
                IXLCell serialCell = ws.Cell(rowIndex, 5);
                int? serialNumber = parent.SerialNumber;
                // A device without a serial number leaves column 5 empty. Format 3 shows the
                // number with thousands separators and no decimals.
                if (serialNumber.HasValue)
                {
                    serialCell.Value = serialNumber.Value;
                    serialCell.Style.NumberFormat.SetNumberFormatId(3);
                }
            }

            // Loads this node's property values into lRet. Null values are skipped, which leaves
            // their cells blank.
            DevicesFunctions.GetPropValues(StaticHelpers.Application, vxoElementType, parent.InternalId, vxoElementType, false, lRet, default(DateTime));

            foreach (RegistryProperty prop in lRet.Where(p => p.Value != null))
            {
                IXLCell cell = ws.Cell(rowIndex, columnFieldsQuantities[prop.Name]);
                if (prop.PropType == PropType.pfTime)
                {
                    // Time properties are cast to DateTime and only the time of day is written,
                    // shown with format 21.
                    DateTime value = (DateTime)prop.Value;
                    cell.Value = value.TimeOfDay;
                    cell.Style.DateFormat.SetNumberFormatId(21);
                }
                else if (prop.PropType == PropType.pfString || prop.PropType == PropType.pfEnum)
                {
                    cell.Value = "'" + prop.Value;
                    cell.Style.NumberFormat.SetNumberFormatId(49);
                }
                else
                {
                    // Other qualifying types (float, int, bool) go through FromObject. Numbers get
                    // format 2, two decimals, so an int 5 shows as 5.00, and dates get format 14.
                    cell.Value = XLCellValue.FromObject(prop.Value);
                    XLDataType dataType = cell.DataType;
                    if (dataType == XLDataType.Number)
                    {
                        cell.Style.NumberFormat.SetNumberFormatId(2);
                    }
                    else if (dataType == XLDataType.DateTime)
                    {
                        cell.Style.NumberFormat.SetNumberFormatId(14);
                    }
                }
            }

            // The lookup is skipped entirely when no unit data was collected, as for
            // non-implements.
            if (trackerPropsCalcsResult.Count > 0)
            {
                Unit[] units;
                if (trackerPropsCalcsResult.TryGetValue(parent.InternalId, out units))
                {
                    for (int c = 1; c <= units.Length; c++)
                    {
                        Unit unit = units[c - 1];
                        string text = $"{Terms.Terms.str_Implements_UdAgSetAdditionalParameters} [{c}]";

                        var key = text + $" | {Terms.Terms.str_Common}";
                        // All four keys exist because the column pass created them from the same
                        // unit arrays.
                        ws.Cell(rowIndex, columnFieldsQuantities[key]).Value = unit.Value;

                        var key1 = text + $" ({Terms.Terms.str_Common})";
                        ws.Cell(rowIndex, columnFieldsQuantities[key1]).Value = unit.FizicParameterName;

                        var key2 = text + $" ({Terms.Terms.str_Implements_ComponentConstruct_ShortageMF})";
                        ws.Cell(rowIndex, columnFieldsQuantities[key2]).Value = unit.ShortageMF;

                        var key3 = text + $" ({Terms.Terms.str_Implements_ComponentConstruct_MF})";
                        ws.Cell(rowIndex, columnFieldsQuantities[key3]).Value = unit.MF;
                    }
                }
            }

            rowIndex++;
        }

        /// <summary>
        /// Strings and decimals are written as-is. A DateTime with a nonzero time is written as its
        /// time of day, while one at midnight is written as the full date. Bools are written as
        /// such, and any other type leaves the cell untouched.
        /// </summary>
        private static void SetCellValue(IXLCell cell, object value)
        {
            if (value is string)
            {
                cell.Value = value;
                return;
            }
            if (value is decimal)
            {
                string format = "";
                string[] parts = value.ToString().Split(new char[] { '.', ',' });
                if (parts.Length == 2)
                {
                    int decimals = parts[1].Trim().Length;
                    format = string.Format(format, "", new string('0', decimals));
                }
                cell.Style.NumberFormat.Format = format;
                cell.Value = (decimal)value;
                return;
            }
            if (value is DateTime)
            {
                DateTime dateTime = (DateTime)value;
                if (dateTime.TimeOfDay != TimeSpan.Zero)
                {
                    cell.Style.DateFormat.Format = "";
                    cell.Value = dateTime.TimeOfDay;
                    return;
                }
                cell.Value = dateTime;
                return;
            }
            if (value is bool)
            {
                cell.Value = (bool)value;
            }
        }
        #endregion

        #region Sorting nodes & Comparison
        /// <summary>
        /// Sorts the caller's list in place and returns that same list instance.
        /// </summary>
        List<ElementTreeViewNode> Nodesort(List<ElementTreeViewNode> nodes)
        {
            nodes.Sort(Compare);
            return nodes;
        }

        /// <summary>
        /// Orders first by node type, so containers and other elements never mix, whatever the sort
        /// direction. Within a type it uses the comparer for the first tree-list column that has a
        /// sort order, or comparer 0 if no column is sorted.
        /// </summary>
        int Compare(ElementTreeViewNode x, ElementTreeViewNode y)
        {
            var column = wgn.Columns.FirstOrDefault(f => f.SortOrder != SortOrder.None);
            // The column's AbsoluteIndex must be a valid index into
            // ElementTreeViewNode.CompareNodes, or the lookup below throws.
            int index = column == null ? 0 : column.AbsoluteIndex;
            int num = x.Type.CompareTo(y.Type);
            if (num == 0)
            {
                num = ElementTreeViewNode.CompareNodes[index](x, y);
                if (num == 0)
                {
                    // Ties are broken by every other comparer in array order, skipping the one
                    // already used.
                    for (int i = 0; i < ElementTreeViewNode.CompareNodes.Length; i++)
                    {
                        if (i == index)
                        {
                            continue;
                        }
                        num = ElementTreeViewNode.CompareNodes[i](x, y);
                        if (num != 0)
                        {
                            break;
                        }
                    }
                }
                // Only the within-type result is negated. For example, with descending order a
                // comparer result of -1 becomes 1, while the type comparison keeps its own
                // direction.
                if (column != null && column.SortOrder == SortOrder.Descending)
                {
                    num = -num;
                }
            }
            return num;
        }
        #endregion
    }
}

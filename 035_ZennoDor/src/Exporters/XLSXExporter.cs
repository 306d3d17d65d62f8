/*
 * Builds an Excel workbook in memory from a tree of groups and elements and returns its bytes. The
 * public Export reduces the selected GUIDs to their topmost selected nodes. CreateColums then
 * walks those subtrees to fix the column layout: four fixed columns, an optional serial column,
 * one column per exportable property and four columns per unit. One of two
 * ConvertGroupElementListToWorksheet overloads then writes the rows, either as an indented,
 * outline-grouped hierarchy or as a flat list of elements. _settings is set only by the public
 * Export and is read by column building, row writing and sorting, so that call has to come first.
 * Exceptions while building the workbook are logged and turn into a null result.
 */
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using ClosedXML.Excel;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.Exporters
{
    public class XLSXExporter : IObjectExporter, IObjectExporterXLSX
    {
        /// <summary>
        /// Element kind being exported; it picks the settings lookups, the sheet name, the serial
        /// column (monitoring objects) and the unit columns (implements).
        /// </summary>
        protected ElementType _elementType;
        /// <summary>
        /// Stays Undefined in this class and is passed unchanged to every settings lookup.
        /// </summary>
        protected ElementType _setupMode;

        protected GlobalSettings _settings;
        /// <summary>
        /// False until SetFlagExportWithHierarchy is called; read on each Export to choose the
        /// row-writing overload.
        /// </summary>
        protected bool _exportWithHierarchy;
        ILogger logger;
        public XLSXExporter(ElementType elementType, ILogger logger)
        {
            _setupMode = ElementType.Undefined;
            _elementType = elementType;
            _exportWithHierarchy = false;
            this.logger = logger;
        }

        /// <summary>
        /// Returns null when settings has no Elements for this type. A node for which filter
        /// returns true is skipped together with its whole subtree, in both modes.
        /// </summary>
        public byte[] Export(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool> filter = null)
        {
            _settings = settings;
            Elements element = _settings.GetElements(_elementType, false);

            if (element is null)
                return null;

            // May be null when no element sources exist; the protected Export then returns null. A
            // GUID missing from the tree throws here, outside the logging try block.
            IEnumerable<GroupOrElementInfo> exportList = CreateExportList(settings, pelrimex);

            return Export(exportList, filter);
        }

        protected byte[] Export(IEnumerable<GroupOrElementInfo> exportList, Func<GroupOrElementInfo, bool> filter = null)
        {
            try
            {
                // The export list is a lazy query, so Any and the later passes each re-run it
                // against the id tree.
                if (exportList is null || !exportList.Any())
                    return null;

                XLWorkbook wb = null;
                IXLWorksheet ws = null;
                int currentRow = 1;

                // columns maps header text to a 1-based column index. exportOrder holds one
                // RegistryProperty per exportable property column, in the order first seen.
                // allUnits holds the units of each implement that has any.
                Dictionary<string, int> columns = CreateColums(exportList, out List<RegistryProperty> exportOrder, out Dictionary<Guid, Unit[]> allUnits);

                {
                    wb = new XLWorkbook();
                    ws = wb.Worksheets.Add(LocalizedWorkSheetName());

                    // Row 1 is the header; data rows start at row 2.
                    foreach (KeyValuePair<string, int> column in columns)
                        ws.Cell(currentRow, column.Value).Value = column.Key;

                    currentRow++;

                    {
                        // Raised during the hierarchical walk as deeper levels are reached and
                        // added to the name column's width. For example, a tree with levels 0 and
                        // 1 leaves it at 2.
                        int flag = 0;
                        bool monitorMode = _elementType == ElementType.MonitoringObjects;

                        // This one array is handed to GetProps for every row and its values are
                        // read afterwards, so it is shared state across all rows.
                        RegistryProperty[] Exportable = exportOrder.ToArray();

                        if (_exportWithHierarchy)
                            ConvertGroupElementListToWorksheet(ws, ref currentRow, exportList, columns, Exportable, allUnits, monitorMode, 0, filter, ref flag);
                        else
                            ConvertGroupElementListToWorksheet(ws,  ref currentRow, exportList, columns, Exportable, allUnits, monitorMode, filter);

                        // Widths are fitted before column 4 is widened. The extra width makes room
                        // for the indentation that AdjustToContents does not account for.
                        ws.Columns(1, columns.Count + 1).AdjustToContents();
                        ws.Column(4).Width += flag;
                        ws.SheetView.FreezeRows(1);

                        // Styles only the cells of row 1 that hold header text.
                        IXLCells headerCell = ws.FirstRowUsed().CellsUsed();
                        headerCell.Style.Fill.BackgroundColor = XLColor.LightGray;
                        headerCell.Style.Font.Bold = true;
                        headerCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                        // Borders and top alignment cover the whole used range, header included.
                        IXLRange dataRange = ws.RangeUsed();
                        dataRange.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                        dataRange.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                        dataRange.Style.Border.TopBorder = XLBorderStyleValues.Thin;
                        dataRange.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                        dataRange.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
                        dataRange.Style.Border.RightBorder = XLBorderStyleValues.Thin;

                        // Node GUID, parent GUID and node type stay in the file but are hidden;
                        // only the name and data columns show.
                        ws.Columns(1, 3).Hide();

                        // The workbook is serialized into memory and returned as a byte array;
                        // nothing is written to disk.
                        using (MemoryStream outMem = new MemoryStream())
                        {
                            wb.SaveAs(outMem);
                            return outMem.ToArray();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // After logging, control falls through to the null return below.
                logger.Error(GlobalSettings.logMessage("Ошибка", err));
            }
            return null;
        }

        /// <summary>
        /// Keeps only the selected GUIDs whose ancestors are all unselected, so each selected
        /// subtree is exported once, from its top. Example: with {G, E} selected and E a child of
        /// G, only G remains, and E is written later as one of G's children.
        /// </summary>
        IEnumerable<GroupOrElementInfo> CreateExportList(GlobalSettings settings, HashSet<Guid> initialPelriMex)
        {
            ElementSources elementSources = settings.CreateElementSources(_elementType, settings);
            if (elementSources is null)
                return null;

            IReadOnlyDictionary<Guid, GroupOrElementInfo> idTree = elementSources.ElementGuids;

            HashSet<Guid> endList = new HashSet<Guid>();

            foreach (Guid item in initialPelriMex)
            {
                // Starts from the parent, because the item itself is always in the set.
                GroupOrElementInfo cursor = idTree[item].Parent;

                while (cursor != null && !initialPelriMex.Contains(cursor.GUID))
                    cursor = cursor.Parent;

                if (cursor == null)
                    endList.Add(item);
            }

            // Lazy projection; each enumeration looks the GUIDs up in idTree again. Order follows
            // the HashSet, but rows are re-sorted later.
            return endList.Select(id => idTree[id]);
        }

        /// <summary>
        /// Generates a dictionary with all colomn names and their position in the source table.
        /// </summary>
        /// <param name="exportList">The export list.</param>
        /// <param name="exportOrder">Registry properties that can be exported</param>
        /// <param name="allUnits">Unit configurations for all exported elements, if entry exists</param>
        Dictionary<string, int> CreateColums(IEnumerable<GroupOrElementInfo> exportList, out List<RegistryProperty> exportOrder, out Dictionary<Guid, Unit[]> allUnits)
        {
            Dictionary<string, int> columns = new Dictionary<string, int>();

            int ColumnIndex = 1;
            {
                // The fixed columns 1 to 4 must match the hard-coded cell positions used in
                // ConvertGroupElementInfoToWorksheet.
                columns.Add("nodeGUID", ColumnIndex);
            } ;

            int ParentIndex = 2;

            {
                columns.Add("parentGUID", ParentIndex);
            } ;

            int TypeIndex = 3;
            {
                columns.Add("nodeType", TypeIndex);
            } ;

            int ElementNameIndex = 4;
            {
                columns.Add("nodeName", ElementNameIndex);
            }
            ;

            // Column 5 is reserved only for monitoring objects; for other types the first property
            // column takes index 5.
            int SerialIndex = 5;

            bool showInSerialColumn = _elementType == ElementType.MonitoringObjects;
            if (showInSerialColumn)
            {
                columns.Add("nodeSerial", SerialIndex);
            }

            bool NeedUnit = _elementType == ElementType.Implements;

            Func<Guid, Unit[]> getUnits = null;
            if (NeedUnit)
            {
                // Uses the first installed module that implements IProcessedAreaCalculation. Its
                // GetUnits is captured inside the provider callback, so with no such module no
                // unit columns appear.
                InstalledModule module = _settings.installedModules.FirstOrDefault(installed => installed.Module is IProcessedAreaCalculation);
                if (module is not null)
                    module.ShellProvider.ExecuteByAnotherProvider(shell =>
                    {
                        IProcessedAreaCalculation processedAreaCalculation = (IProcessedAreaCalculation)shell.module;
                        getUnits = processedAreaCalculation.GetUnits;
                        return null;
                    }, module.GUID);
            }

            // Collects every node that Flatten yields for each top item, so columns cover the
            // nodes at every depth.
            List<GroupOrElementInfo> Filtered = new List<GroupOrElementInfo>();
            foreach (GroupOrElementInfo item in exportList)
                Filtered.AddRange(item.Flatten(null));

            Dictionary<string, PropType> types;

            exportOrder = new List<RegistryProperty>();
            allUnits = new Dictionary<Guid, Unit[]>();
            foreach (GroupOrElementInfo item in Filtered)
            {
                // A node with no property types adds no columns. The continue also skips its unit
                // lookup.
                types = _settings.GetPropTypes(_elementType, item.GUID, _setupMode, false);
                if (types is null)
                    continue;

                // Only the first occurrence of a key adds a column. Later nodes with the same key
                // reuse it, and non-exportable types never get one.
                foreach (KeyValuePair<string, PropType> column in types)
                    if (!columns.ContainsKey(column.Key) && Exportable(column.Value))
                    {
                        // Count + 1 is the next free index, because indices are assigned
                        // consecutively from 1. For monitoring objects the first property column
                        // lands at 6.
                        columns.Add(column.Key, columns.Count + 1);
                        exportOrder.Add(new RegistryProperty(column.Key));
                    }

                if (NeedUnit && getUnits is not null)
                {
                    Unit[] units = getUnits(item.GUID);
                    if (units is not null && units.Length > 0)
                    {
                        allUnits[item.GUID] = units;
                        // Adds four columns per unit position, 1-based. Example: an implement with
                        // 2 units adds unit1.name through unit2.sensor. An implement with 1 unit
                        // reuses the unit1 columns, so the column count follows the element with
                        // the most units.
                        for (int i = 1; i <= units.Length; i++)
                        {
                            string unitIndexBase = string.Format("unit{0:0}", i);
                            string nameTag = unitIndexBase + ".name";
                            if (!columns.ContainsKey(nameTag))
                                columns.Add(nameTag, columns.Count + 1);

                            string widthTag = unitIndexBase + ".width";
                            if (!columns.ContainsKey(widthTag))
                                columns.Add(widthTag, columns.Count + 1);

                            string offsetTag = unitIndexBase + ".offset";
                            if (!columns.ContainsKey(offsetTag))
                                columns.Add(offsetTag, columns.Count + 1);

                            string sensorTag = unitIndexBase + ".sensor";
                            if (!columns.ContainsKey(sensorTag))
                                columns.Add(sensorTag, columns.Count + 1);
                        }
                    }
                }
            }

            return columns;
        }

        /// <summary>
        /// Any type not listed gets an empty sheet name.
        /// </summary>
        string LocalizedWorkSheetName()
        {
            switch (_elementType)
            {
                case ElementType.MonitoringObjects:
                    return GlobalSettings.CommonFields.str_MonitoringObjects;
                case ElementType.GeoFences:
                    return GlobalSettings.CommonFields.str_GeoFences;
                case ElementType.Drivers:
                    return GlobalSettings.CommonFields.str_Drivers;
                case ElementType.Implements:
                    return GlobalSettings.CommonFields.str_Implements;
                case ElementType.Tasks:
                    return GlobalSettings.CommonFields.str_Tasks;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only these six property types become columns. Check has no case of its own in the row
        /// writer and falls to its text default.
        /// </summary>
        static bool Exportable(PropType type) => type == PropType.File ||
                type == PropType.String ||
                type == PropType.Number ||
                type == PropType.Time ||
                type == PropType.Check ||
                type == PropType.TimeSpan;

        /// <summary>
        /// Hierarchical writer that emits a row for every node, subgroups included, with the name
        /// indented by depth. The rows of a node's descendants are grouped into an outline under
        /// the node's own row.
        /// </summary>
        void ConvertGroupElementListToWorksheet(IXLWorksheet ws, ref int currentRow, IEnumerable<GroupOrElementInfo> nodes, Dictionary<string, int> columnIndicies, RegistryProperty[] exportable, Dictionary<Guid, Unit[]> allUnits, bool monitorMode, int currentLevel, Func<GroupOrElementInfo, bool> filter, ref int maxLevel)
        {
            foreach (GroupOrElementInfo item in Sort(nodes))
            {
                if (filter is not null && filter(item))
                    continue;

                if (item.Type == GroupNodeType.SubGroup)
                {
                    // Bold and fill span columns 1 to columns.Count, so unit columns beyond that
                    // range are not styled.
                    ws.Row(currentRow).Cells(1, columnIndicies.Count).Style.Font.Bold = true;
                    ws.Row(currentRow).Cells(1, columnIndicies.Count).Style.Fill.BackgroundColor = XLColor.LightGray;
                }

                ConvertGroupElementInfoToWorksheet(ws, ref currentRow, item, columnIndicies, exportable, allUnits, monitorMode, currentLevel);

                // Taken after the node's own row is written, so the group holds only descendant
                // rows. Example: a parent at row 5 with three child rows ends with currentRow 9
                // and groups rows 6 to 8.
                int groupStartRow = currentRow;

                if (maxLevel < currentLevel)
                    maxLevel = currentLevel + 1;

                if (item.Children is not null && item.Children.Length > 0)
                    ConvertGroupElementListToWorksheet(ws, ref currentRow, item.Children, columnIndicies, exportable, allUnits, monitorMode, currentLevel + 1, filter, ref maxLevel);

                // When no descendant row was written, currentRow - 1 is below groupStartRow and no
                // outline group is made.
                if (currentRow - 1 >= groupStartRow)
                    ws.Rows(groupStartRow, currentRow - 1).Group();
            }
        }

        /// <summary>
        /// Flat writer that emits rows only for Element nodes. SubGroup nodes write no row but
        /// their children are visited, and nodes of any other type are neither written nor visited.
        /// </summary>
        void ConvertGroupElementListToWorksheet(IXLWorksheet ws, ref int currentRow, IEnumerable<GroupOrElementInfo> nodes, Dictionary<string, int> columnIndicies, RegistryProperty[] exportable, Dictionary<Guid, Unit[]> allUnits, bool monitorMode, Func<GroupOrElementInfo, bool> filter)
        {
            foreach (GroupOrElementInfo item in Sort(nodes))
            {
                if (filter is not null && filter(item))
                    continue;

            if (item.Type == GroupNodeType.Element)
                ConvertGroupElementInfoToWorksheet(ws, ref currentRow, item, columnIndicies, exportable, allUnits, monitorMode);

                if (item.Type == GroupNodeType.SubGroup)
                    if (item.Children is not null && item.Children.Length > 0)
                        ConvertGroupElementListToWorksheet(ws, ref currentRow, item.Children, columnIndicies, exportable, allUnits, monitorMode, filter);
            }
        }

        /// <summary>
        /// Writes one node into currentRow and then advances it. Number format IDs are the standard
        /// built-in ones: 49 text, 3 "#,##0", 2 "0.00", 21 "h:mm:ss" and 14 short date.
        /// </summary>
        void ConvertGroupElementInfoToWorksheet(IXLWorksheet ws, ref int currentRow, GroupOrElementInfo item, Dictionary<string, int> columnIndicies, RegistryProperty[] exportable, Dictionary<Guid, Unit[]> allUnits, bool monitorMode, int level = 0)
        {
            // The "GUID:" prefix together with the text format keeps each identifier as a text
            // cell.
            ws.Cell(currentRow, 1).Value = (XLCellValue)("GUID:" + item.GUID.ToString());
            ws.Cell(currentRow, 1).Style.NumberFormat.SetNumberFormatId(49);

            // A top-level node has no parent, so the empty GUID is written in its place.
            ws.Cell(currentRow, 2).Value = (XLCellValue)("GUID:" + (item.Parent != null ? item.Parent.GUID.ToString() : Guid.Empty.ToString()));

            ws.Cell(currentRow, 3).Value = (XLCellValue)item.Type.ToString();

            // The flat writer passes the default level 0, so its names are not indented.
            ws.Cell(currentRow, 4).Style.Alignment.Indent = level;
            ws.Cell(currentRow, 4).Value = (XLCellValue)item.Name;

            ws.Cell(currentRow, 2).Style.NumberFormat.SetNumberFormatId(49);
            ws.Cell(currentRow, 3).Style.NumberFormat.SetNumberFormatId(49);
            ws.Cell(currentRow, 4).Style.NumberFormat.SetNumberFormatId(49);

            if (monitorMode)
            {
                IXLCell snCell = ws.Cell(currentRow, 5);
                // The serial cell stays blank when no serial number exists.
                int? sn = _settings.GetSerialNumber(item.GUID, _setupMode);
                if (sn is not null)
                {
                    snCell.Value = (XLCellValue)sn;
                    snCell.Style.NumberFormat.SetNumberFormatId(3);
                }
            }

            _settings.GetProps(_elementType, item.GUID, _setupMode, false, exportable);
            // Only properties that received a non-null value are written, each into the column
            // found by its name.
            foreach (RegistryProperty value in exportable.Where(a => a.value is not null))
                switch (value.type)
                {
                    case PropType.String:
                    case PropType.File:
                        ws.Cell(currentRow, columnIndicies[value.name]).Value = (XLCellValue)value.value?.ToString();
                        ws.Cell(currentRow, columnIndicies[value.name]).Style.NumberFormat.SetNumberFormatId(49);
                        break;
                    case PropType.Number:
                        // Only decimal, double, float and int are kept; any other numeric type is
                        // written as 0.
                        ws.Cell(currentRow, columnIndicies[value.name]).Value = value.value is decimal ? (XLCellValue)(decimal)value.value : value.value is double ? (double)value.value : value.value is float ? (float)value.value : value.value is int ? (int)value.value : 0;
                        ws.Cell(currentRow, columnIndicies[value.name]).Style.DateFormat.SetNumberFormatId(2);
                        break;
                    case PropType.Time:
                        // The value must be a DateTime. Only its time of day is kept, and any
                        // other runtime type throws, which the outer catch turns into a null
                        // export.
                        ws.Cell(currentRow, columnIndicies[value.name]).Value = (XLCellValue)((DateTime)value.value).TimeOfDay;
                        ws.Cell(currentRow, columnIndicies[value.name]).Style.DateFormat.SetNumberFormatId(21);
                        break;
                    case PropType.TimeSpan:
                        // The value is cast to DateTime and shown with the built-in short-date
                        // format.
                        ws.Cell(currentRow, columnIndicies[value.name]).Value = (XLCellValue)(DateTime)value.value;
                        ws.Cell(currentRow, columnIndicies[value.name]).Style.DateFormat.SetNumberFormatId(14);
                        break;
                    default:
                        // Reached by Check and any other type, and written as text.
                        ws.Cell(currentRow, columnIndicies[value.name]).Value = (XLCellValue)value.value.ToString();
                        ws.Cell(currentRow, columnIndicies[value.name]).Style.NumberFormat.SetNumberFormatId(49);
                        break;
                }

            // Unit i goes to the unitN columns created for it in CreateColums; the name lookups
            // throw if that column is absent.
            if (allUnits.Count > 0 && allUnits.TryGetValue(item.GUID, out Unit[] units))
                for (int i = 1; i <= units.Length; i++)
                {
                    Unit unit = units[i - 1];

                    string unitIndexBase = string.Format("unit{0:0}", i);

                    string nameTag = unitIndexBase + ".name";
                    ws.Cell(currentRow, columnIndicies[nameTag]).Value = (XLCellValue)unit.Name;

                    string widthTag = unitIndexBase + ".width";
                    ws.Cell(currentRow, columnIndicies[widthTag]).Value = (XLCellValue)unit.Width;

                    string offsetTag = unitIndexBase + ".offset";
                    ws.Cell(currentRow, columnIndicies[offsetTag]).Value = (XLCellValue)unit.Offset;

                    string sensorTag = unitIndexBase + ".sensor";
                    ws.Cell(currentRow, columnIndicies[sensorTag]).Value = (XLCellValue)unit.Sensor;
                }

            currentRow++;
        }

        IEnumerable<GroupOrElementInfo> Sort(IEnumerable<GroupOrElementInfo> nodes)
        {
            // The list is copied first, so the caller's sequence keeps its order. List.Sort is not
            // stable, so nodes that compare equal may swap.
            List<GroupOrElementInfo> outList = nodes.ToList();
            outList.Sort(Compare);
            return outList;
        }

        /// <summary>
        /// Orders nodes first by type enum value, then by NumCompare of their names. Elements that
        /// still tie are compared by their "name" and then "device" properties, and monitoring
        /// objects finally by serial number.
        /// </summary>
        int Compare(GroupOrElementInfo a, GroupOrElementInfo b)
        {
            int outVal = a.Type.CompareTo(b.Type);
            if (outVal != 0)
                return outVal;

            outVal = StringExtenders.NumCompare(a.Name, b.Name);
            if (outVal != 0)
                return outVal;

            // Reached with outVal 0. If either node is not an Element, the two nodes are treated
            // as equal.
            if (a.Type != GroupNodeType.Element || b.Type != GroupNodeType.Element)
                return outVal;

            {
                RegistryProperty
                    aName = new RegistryProperty("name"),
                    aDevice = new RegistryProperty("device"),
                    bName = new RegistryProperty("name"),
                    bDevice = new RegistryProperty("device");

                RegistryProperty[]
                    aData = { aName, aDevice },
                    bData = { bName, bDevice };

                // Runs two property lookups on every comparison of same-named elements, so sorting
                // many such elements repeats them often.
                _settings.GetProps(_elementType, a.GUID, _setupMode, false, aData);
                _settings.GetProps(_elementType, b.GUID, _setupMode, false, bData);

                // Culture-sensitive comparison, in which a null or non-string value sorts before
                // any string.
                outVal = string.Compare(aName.value as string, bName.value as string);
                if (outVal != 0)
                    return outVal;

                outVal = string.Compare(aDevice.value as string, bDevice.value as string);
                if (outVal != 0)
                    return outVal;

            }

            if (_elementType == ElementType.MonitoringObjects)
                outVal = Nullable.Compare(_settings.GetSerialNumber(a.GUID, _setupMode), _settings.GetSerialNumber(b.GUID, _setupMode));
            return outVal;
        }

        /// <summary>
        /// Takes effect on the next Export call.
        /// </summary>
        public void SetFlagExportWithHierarchy(bool flag)
        {
            _exportWithHierarchy = flag;
        }
    }
}

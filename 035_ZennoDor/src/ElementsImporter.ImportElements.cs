/*
 * Imports the rows of one uploaded spreadsheet into the element registry, one registry node per
 * data row. The workbook is opened from the in-memory file content, and the header row of the
 * first sheet is matched against known column titles to choose a layout. In main-node mode, rows
 * can be tied to existing main nodes through their vkord values. If no known layout fits, zones
 * are taken from a second sheet instead. Each row becomes a dictionary of values passed to
 * AddNodeToRegistry, with ProgressChanged raised as the percentage grows and cancellation checked
 * after every row.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ClosedXML.Excel;
using KML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor
{
    /// <summary>
    /// Класс реализующий импорт элементов из загруженных файлов
    /// </summary>
    public partial class ElementsImporter
    {
        /// <summary>
        /// progressPct is the last percentage reported, and currentIdx and filesCount place this
        /// file among all files being imported. Progress is currentIdx*rowsCount plus rows done,
        /// over filesCount*rowsCount, using integer division. For example, with currentIdx 1,
        /// filesCount 4 and 50 rows, the count starts at 50 of 200, and the first row reports
        /// 100*51/200 = 25.
        /// </summary>
        private void ImportElements(ImportFileItem data, int progressPct, int currentIdx, int filesCount)
        {
            // The lower-cased extension is only used in log messages and passed on to
            // AddNodeToRegistry.
            string ext = Path.GetExtension(data.FileName).ToLower();
            bool isMainGroup = ImportMode == ElementType.MainNode;
            bool IsParking = ImportMode == ElementType.ParkingNode;
            bool IsGroup = ImportMode == ElementType.GroupNode;
            // Columns with these canonical titles are stored as trimmed plain text; every other
            // column goes through SerializeSettings.
            string[] strKeys = new string[] { "НомерВКОРД", "НомерРодительскойЗоны", "НомерРодительскойГруппы", "НомерПарковки", "НомерГлавной" };
            object? registryViewer = null;

            // The registry viewer is only looked up for parking imports, and the Unit columns are
            // only read when it was obtained.
            if (IsParking)
            {
                var installProviders = _globalSettings.installedModules.FirstOrDefault(x => x.ProviderType == ModuleProviderType.ElementsRegistryViewer);
                if (installProviders != null)
                {
                    // The lambda captures the ReinitRegistry(true) result into registryViewer and
                    // returns null to the provider.
                    installProviders.ShellProvider.ExecuteByAnotherProvider((shell) => { registryViewer = shell.ReinitRegistry(true); return null; }, installProviders.GUID);
                }
            }

            XLWorkbook? workbook = null;
            // A failure to parse the content is logged, and the method then returns because
            // workbook stays null.
            try
            {
                using var stream = new MemoryStream(data.Content);
                workbook = new XLWorkbook(stream);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError($"Не удалось открыть файл {ext} для импорта", ex);
            }

            if (workbook is null)
                return;

            IXLWorksheet? ws;

            // A workbook with no sheets is dropped without a log entry.
            if (!workbook.Worksheets.Any())
                return;

            ws = workbook.Worksheet(1);

            if (ws is null)
                return;

            // This count includes the header row.
            int rowsCount = ws.RowsUsed().Count();
            int factPct = currentIdx * rowsCount;
            int wholePct = filesCount * rowsCount;
            // Maps each header title to its 1-based column number; when two headers share a title,
            // the first one is kept.
            Dictionary<string, int> importTitles = new Dictionary<string, int>();

            var headers = ws.FirstRowUsed();

            // Zero means the column was not found, since ClosedXML column numbers start at 1.
            int groupImpColIndex = 0,
                parkingImpColIndex = 0,
                zoneImpColIndex = 0,
                vmsImpColIndex = 0,
                idImpColIndex = 0,
                nameImpColIndex = 0,
                masterIdImpColIndex = 0,
                vkordImpColIndex = 0,
                latImpColIndex = 0,
                lonImpColIndex = 0;

            foreach (var cell in headers.Cells())
            {
                var headerValue = cell.Value;
                string headerText = headerValue.ToString();
                if (string.IsNullOrWhiteSpace(headerText)) continue;
                int headerIndex = cell.WorksheetColumn().ColumnNumber();

                // Titles are compared ignoring case and then rewritten to the canonical spelling,
                // so importTitles keys match strKeys and the later key lookups.
                if (string.Compare(headerText, "НомерРодительскойГруппы", true) == 0)
                {
                    groupImpColIndex = headerIndex;
                    headerText = "НомерРодительскойГруппы";
                }
                else if (string.Compare(headerText, "НомерПарковки", true) == 0)
                {
                    parkingImpColIndex = headerIndex;
                    headerText = "НомерПарковки";
                }
                else if (string.Compare(headerText, "НомерРодительскойЗоны", true) == 0)
                {
                    zoneImpColIndex = headerIndex;
                    headerText = "НомерРодительскойЗоны";
                }
                else if (string.Compare(headerText, "НомерВКОРД", true) == 0 || string.Compare(headerText, "НомерГлавной", true) == 0)
                {
                    // "НомерГлавной" is treated as an alias, so its values are stored under the
                    // "НомерВКОРД" key.
                    vmsImpColIndex = headerIndex;
                    headerText = "НомерВКОРД";
                }
                else if (string.Compare(headerText, "НазваниеЭлемента", true) == 0)
                {
                    nameImpColIndex = headerIndex;
                    headerText = "НазваниеЭлемента";
                }
                else
                {
                    // These extra columns are only recognised in main-node mode; like any other
                    // unrecognised header, they are still added to importTitles under their own
                    // text.
                    if (isMainGroup)
                    {
                        if (string.Compare(headerText, "OBJECTID", true) == 0)
                        {
                            idImpColIndex = headerIndex;
                        }
                        if (string.Compare(headerText, "Направление", true) == 0)
                        {
                            masterIdImpColIndex = headerIndex;
                        }
                        if (string.Compare(headerText, "vkord", true) == 0)
                        {
                            vkordImpColIndex = headerIndex;
                        }
                        if (string.Compare(headerText, "Широта", true) == 0)
                        {
                            latImpColIndex = headerIndex;
                        }
                        if (string.Compare(headerText, "Долгота", true) == 0)
                        {
                            lonImpColIndex = headerIndex;
                        }
                    }
                }
                if (!importTitles.ContainsKey(headerText))
                {
                    importTitles.Add(headerText, headerIndex);
                }
            }
            // Master-node matching needs all four of these columns, and they can only be found in
            // main-node mode.
            bool IsMasterNode = masterIdImpColIndex != 0
                            && vkordImpColIndex != 0
                            && latImpColIndex != 0
                            && lonImpColIndex != 0;
            Dictionary<int, Guid> masterExists = new Dictionary<int, Guid>();

            if (IsMasterNode)
            {
                // The "Направление" column becomes the id column, so the number later parsed into
                // vkordVal comes from it and the column is left out of the row data.
                idImpColIndex = masterIdImpColIndex;
                // The same RegistryProperty is passed to GetProps for every main node and its
                // value is read after each call; only values that parse as long are indexed.
                RegistryProperty reg = new RegistryProperty("vkord");
                var regs = new RegistryProperty[1] { reg };
                var mainNodes = new Dictionary<long, Guid>();
                var settNodes = AGTreeRoot.Where(x => x is ElementTreeViewNode);
                foreach (var mainNode in settNodes)
                {
                    _globalSettings.GetProps(ElementType.MainNode, mainNode.ID, ElementType.MainNode, false, regs);
                    if (long.TryParse(reg.value as string, out var vkord))
                    {
                        mainNodes.Add(vkord, mainNode.ID);
                    }
                }
                // Results are keyed by sheet row number so the row loop can find them with
                // RowNumber(); the header row's text does not parse as a number and is never
                // matched.
                var rows = ws.RowsUsed().Where(x => !x.IsEmpty());
                foreach (var row in rows)
                {
                    var cel = row.Cell(vkordImpColIndex);
                    var v = cel.Value;
                    if (long.TryParse(v.ToString(), out var vkordval))
                    {
                        if (mainNodes.TryGetValue(vkordval, out var mainID))
                        {
                            masterExists[row.RowNumber()] = mainID;
                        }
                    }
                }
            }
            // true means the full layout: the per-row object type is read from the zone column.
            // false means the short layout, with only the vms column plus the id column in
            // main-node mode or the name column otherwise, where every row is a group.
            bool mainGroupCondition;
            if (groupImpColIndex != 0 && parkingImpColIndex != 0 && zoneImpColIndex != 0 && vmsImpColIndex != 0
                    && (isMainGroup && idImpColIndex != 0 || !isMainGroup))
            {
                mainGroupCondition = true;
            }
            else if (groupImpColIndex == 0 && parkingImpColIndex == 0 && zoneImpColIndex == 0 && vmsImpColIndex != 0
                    && (isMainGroup && idImpColIndex != 0 || !isMainGroup && nameImpColIndex != 0))
            {
                mainGroupCondition = false;
            }
            else
            {
                // When neither layout fits, a second sheet is read as a zone list: column 1 holds
                // the number, 2 the name, 3 the note, and 5 and 6 the latitude and longitude;
                // column 4 is not read.
                if (workbook is not null && workbook.Worksheets.Count >= 2)
                {
                    ws = workbook.Worksheet(2);
                    string groupName = Path.GetFileNameWithoutExtension(data.FileName);
                    Dictionary<string, ElementImportData> rootGroup = new Dictionary<string, ElementImportData>();
                    Dictionary<string, Dictionary<string, ElementImportData>> elementData = new Dictionary<string, Dictionary<string, ElementImportData>>()
                    {
                        { "Элементы", rootGroup }
                    };
                    Dictionary<string, KMLStyle> styles = new Dictionary<string, KMLStyle>();

                    // Progress is recounted from the second sheet's non-empty rows and keeps
                    // counting up through the row loop below.
                    rowsCount = ws.RowsUsed().Where(x => !x.IsEmpty()).Count();
                    factPct = currentIdx * rowsCount;
                    wholePct = filesCount * rowsCount;

                    var zoneRows = ws.RowsUsed().Where(x => !x.IsEmpty());
                    foreach (var zoneRow in zoneRows)
                    {
                        string numberText = zoneRow.Cell(1).Value.ToString().Trim();
                        string zoneName = zoneRow.Cell(2).Value.ToString().Trim();
                        string noteText = zoneRow.Cell(3).Value.ToString().Trim();
                        string latText = zoneRow.Cell(5).Value.ToString().Trim();
                        string lonText = zoneRow.Cell(6).Value.ToString().Trim();
                        // A row is only added when it has a name, an integer number and both
                        // coordinates parse as double, and when CanAddZone accepts it.
                        if (!string.IsNullOrEmpty(zoneName)
                            && int.TryParse(numberText, out _)
                            && double.TryParse(latText, out var lat)
                            && double.TryParse(lonText, out var lon)
                            && CanAddZone(zoneName, lat, lon, 100d, null, null))
                        {
                            // rootGroup is refilled for each zone and cleared after the call, so
                            // the next zone's Add calls do not hit duplicate keys.
                            rootGroup.Add("НомерГлавной", new ElementImportData(zoneName));
                            rootGroup.Add("Высота", new ElementImportData(numberText));
                            rootGroup.Add("Примечание", new ElementImportData(noteText));
                            // Each zone is added as a group named after the file, with the zone
                            // name stored under the "НомерГлавной" key.
                            AddNodeToRegistry(groupName, GroupNodeType.group, "НомерГлавной", 0, elementData, null, null, null, null, lat, lon, 20d, null, null, -1, styles, ext);
                            rootGroup.Clear();
                        }
                        // The pre-increment counts this row before dividing; the event is only
                        // raised when the integer percentage changes.
                        var zoneProgress = 100 * ++factPct / wholePct;
                        if (progressPct != zoneProgress)
                        {
                            progressPct = zoneProgress;
                            ProgressChanged.Invoke(zoneProgress);
                        }
                    }
                }
                else if (!IsMasterNode)
                {
                    GlobalSettings.LogError($"Не удалось открыть файл {ext}: не найдены обязательные столбцы");
                    return;
                }
                mainGroupCondition = false;
            }

            // Skip(1) drops the header row, which is the first non-empty used row.
            var impRows = ws.RowsUsed().Where((x) => !x.IsEmpty()).Skip(1);
            foreach (var row in impRows)
            {
                try
                {
                    // vkordVal stays 0 outside main-node mode and when the id cell is blank or
                    // invalid.
                    int vkordVal = 0;
                    if (isMainGroup)
                    {
                        XLCellValue vkord = row.Cell(idImpColIndex).Value;
                        if (!vkord.Equals(string.Empty))
                        {
                            // Only values from 0 to 999999999 are accepted; anything else is
                            // logged, reset to 0, and the row is still imported.
                            if (!int.TryParse(vkord.ToString(), out vkordVal) || vkordVal < 0 || vkordVal > 999999999)
                            {
                                var log = $"Не удалось открыть файл {ext}: недопустимый номер ВКОРД {vkord}";
                                GlobalSettings.LogError(log);
                                vkordVal = 0;
                            }
                        }
                    }

                    // Enum.GetName gives the member name, so the default type is "group". In the
                    // full layout the zone column must match "zone" or "group" exactly, with case
                    // checked, or the row is typed "Parking".
                    string objectType = Enum.GetName(typeof(GroupNodeType), GroupNodeType.group);
                    if (mainGroupCondition)
                    {
                        objectType = row.Cell(zoneImpColIndex).GetString();
                        if (string.Compare(objectType, Enum.GetName(typeof(GroupNodeType), GroupNodeType.zone)) != 0
                            && string.Compare(objectType, Enum.GetName(typeof(GroupNodeType), GroupNodeType.group)) != 0)
                        {
                            objectType = "Parking";
                        }
                    }

                    // Both dictionaries are sized from importTitles.Count - 1.
                    Dictionary<int, Unit> units = new Dictionary<int, Unit>(importTitles.Count - 1);

                    Dictionary<string, ElementImportData> rootGroup = new Dictionary<string, ElementImportData>(importTitles.Count - 1);
                    Dictionary<string, Dictionary<string, ElementImportData>> elementData = new Dictionary<string, Dictionary<string, ElementImportData>>()
                        {
                            { "Элементы", rootGroup }
                        };

                    // In master-node mode a row without a matched main node is skipped; a matched
                    // row gets that node's Guid as its parent group.
                    if (IsMasterNode)
                    {
                        if (masterExists.TryGetValue(row.RowNumber(), out var masterID))
                        {
                            rootGroup.Add("НомерРодительскойГруппы", new ElementImportData(masterID.ToString()));
                        }
                        else
                        {
                            continue;
                        }
                    }

                    foreach (var key in importTitles)
                    {
                        // The id column is skipped because its value is already carried by
                        // vkordVal.
                        if (isMainGroup && key.Value == idImpColIndex)
                            continue;
                        var cell = row.Cell(key.Value);
                        object? curVal;
                        string cellText;
                        switch (cell.DataType)
                        {
                            case XLDataType.Text:
                                curVal = cell.GetString();
                                break;
                            case XLDataType.Number:

                                // A number whose date format contains "d", or whose format id is
                                // 21, is read as a day count; for example, 1.5 becomes a TimeSpan
                                // of 1 day 12 hours.
                                if (cell.Style.DateFormat.Format.Contains("d")
                                        || cell.Style.DateFormat.NumberFormatId == 21)
                                {
                                    curVal = TimeSpan.FromDays(cell.GetDouble());
                                }
                                else
                                {
                                    curVal = cell.GetDouble();
                                }
                                break;
                            case XLDataType.DateTime:
                                var dt = cell.GetDateTime();
                                // A date with a time part keeps only the time, so 08:30 on any day
                                // becomes a TimeSpan of 08:30; a value at midnight stays a full
                                // DateTime.
                                if (dt.TimeOfDay > TimeSpan.Zero)
                                {
                                    curVal = dt.TimeOfDay;
                                }
                                else
                                {
                                    curVal = dt;
                                }
                                break;
                            case XLDataType.TimeSpan:
                                curVal = cell.GetTimeSpan();
                                break;
                            case XLDataType.Boolean:
                                curVal = cell.GetBoolean();
                                break;
                            default:
                                curVal = cell.Value;
                                break;
                        }
                        if (strKeys.Contains(key.Key))
                        {
                            cellText = curVal.ToString().Trim();
                        }
                        else
                        {
                            cellText = curVal.SerializeSettings();
                        }

                        // Titles without a space go straight into rootGroup. Titles with a space
                        // are only used as parking unit fields of the form "UnitN Field", and any
                        // others are dropped.
                        if (!key.Key.Contains(' '))
                        {
                            rootGroup.Add(key.Key, new ElementImportData(cellText));
                        }
                        else if (IsParking
                                    && registryViewer != null
                                    && key.Key.StartsWith("Unit"))
                        {
                            // For example, "Unit3 Width" gives index 3 and field Width. Fields of
                            // the same index from different columns fill one Unit, and unknown
                            // field names are ignored.
                            var splitted = key.Key.Split(' ');
                            if (splitted.Length == 2)
                            {
                                if (int.TryParse(splitted[0].Remove(0, "Unit".Length), out var unitIndex))
                                {
                                    if (!units.ContainsKey(unitIndex))
                                    {
                                        units.Add(unitIndex, new Unit());
                                    }
                                    var unit = units[unitIndex];
                                    switch (splitted[1].Trim())
                                    {
                                        case var val when val == "Name":
                                            unit.Name = curVal.ToString();
                                            break;
                                        case var val when val == "Width":
                                            // A Width or Offset value that does not parse as
                                            // double leaves the unit's value unchanged.
                                            if (double.TryParse(curVal.ToString(), out var res))
                                            {
                                                unit.Width = res;
                                            }
                                            break;
                                        case var val when val == "Offset":
                                            if (double.TryParse(curVal.ToString(), out var res1))
                                            {
                                                unit.Offset = res1;
                                            }
                                            break;
                                        case var val when val == "Sensor":
                                            unit.Sensor = curVal.ToString();
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // In group mode, group rows must name an existing tree node by Guid in
                    // "НомерРодительскойГруппы", or they are skipped. Without that column the
                    // indexer throws, which the catch below logs.
                    if (IsGroup && objectType == "group")
                    {
                        Guid.TryParse(rootGroup["НомерРодительскойГруппы"].Value, out var insertTo);
                        if (insertTo == Guid.Empty || !TryGetTreeNode(insertTo, out var parentNode)) continue;
                    }

                    if (IsParking && registryViewer != null)
                    {
                        if (units.Any())
                        {
                            // Non-empty units are renumbered from 1 in enumeration order, so Unit2
                            // and Unit5 become entries "1" and "2"; the "Unit" group is only added
                            // when at least one such unit remains.
                            int i = 1;
                            Dictionary<string, ElementImportData> unitsGroup = new Dictionary<string, ElementImportData>();
                            foreach (var unit in units.Values.Where(x => !x.IsEmpty))
                            {
                                unitsGroup[(i++).ToString()] = new ElementImportData(string.Format("Name={0}, Width={1}, Offset={2}, Sensor={3}", unit.Name, unit.Width, unit.Offset, unit.Sensor));
                            }
                            if (unitsGroup.Any())
                            {
                                elementData.Add("Unit", unitsGroup);
                            }
                        }
                    }

                    // Only the exact type "zone" makes a zone node; "group" and "Parking" rows
                    // both become groups. Unlike the second-sheet zones, no coordinates are
                    // passed.
                    AddNodeToRegistry(null, objectType == Enum.GetName(typeof(GroupNodeType), GroupNodeType.zone) ? GroupNodeType.zone : GroupNodeType.group, "НомерВКОРД", vkordVal, elementData, null, null, null, null, 0d, 0d, 0d, null, null, -1, null, ext);
                }
                catch (Exception ex)
                {
                    // A failing row is logged and the loop continues with the next row.
                    GlobalSettings.LogError($"Не удалось открыть файл {ext} для импорта", ex);
                }
                var newProgress = 100 * ++factPct / wholePct;
                if (progressPct != newProgress)
                {
                    progressPct = newProgress;
                    ProgressChanged.Invoke(newProgress);
                }
                // Cancellation is checked after each row's progress update, and a cancelled import
                // stops without a log entry.
                if (cancellation.IsCancellationRequested) return;
            }
        }
    }
}

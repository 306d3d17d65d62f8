/*
 * Imports monitoring objects and geofences from a list of files into a flat list of group and
 * element nodes, and returns that list as an array. The public importFromFiles sorts the files and
 * picks a parser by element type and extension. Objects come from sectioned .kml files and from
 * ".ini" lines of the form "id:key=value;...". Geofences come from .wkt blocks that each start
 * with a Name line. Each parsed record goes through a private overload chain: find or create the
 * named group, create the element, attach a KML shape when a style table is given, then let every
 * installed module import its settings. The file also makes element GUIDs, deep-clones settings
 * through a SharpSerializer round trip, converts settings to and from XML text, and runs post-copy
 * update hooks.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Drawing;
using System.Security.Cryptography;

using Polenter.Serialization;

using KML;

using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;

namespace ZennoDor.Extenders
{
    public static partial class GlobalSettingsExtenders
    {
        /// <summary>
        /// Passed as the GUID factory only for .kml and .ini object records; geofence imports do
        /// not pass it. When it is null, new nodes keep the GUID their constructor gives them.
        /// </summary>
        public static Func<GlobalSettings, int, ElementNode, Guid> elementIDGenerator;

        static readonly char[] charData;

        static readonly string stringData;

#pragma warning disable CA5351
        /// <summary>
        /// Used only by HashElementIDGenerator. MD5 yields 16 bytes, exactly the length the
        /// Guid(byte[]) constructor requires.
        /// </summary>
        static readonly MD5 md5;
#pragma warning restore CA5351

        /// <summary>
        /// Has two modes. A serial number of 0 gives a hash of the node's name path. Any other
        /// value gives the current scheme GUID with its last bytes replaced by the serial number.
        /// The signature matches elementIDGenerator so it can be assigned to it.
        /// </summary>
        public static Guid HashElementIDGenerator(GlobalSettings settings, int serialNo, ElementNode node)
        {
            if (serialNo == 0)
            {
                System.Text.StringBuilder strBuf = new System.Text.StringBuilder();

                // Walks from the node up through its Parent links, so the path is built leaf
                // first. For example, element "car_1" in group "Fleet" gives "CAR1>FLEET".
                // Removing underscores and uppercasing make names that differ only in those map to
                // the same GUID.
                GroupOrElementInfo gInfo = node;
                while (gInfo != null)
                {
                    strBuf.Append(gInfo.Name.Replace("_", "").ToUpper());

                    // The separator is added only when another ancestor follows, so the path never
                    // ends with ">".
                    if (gInfo.Parent != null)
                        strBuf.Append(">");

                    gInfo = gInfo.Parent;
                }

                // The text is first encoded in the system default code page and then converted to
                // UTF-8. The hash input is therefore the UTF-8 form of whatever the default code
                // page could represent.
                byte[] srcBytes = Encoding.Default.GetBytes(strBuf.ToString());

                byte[] dstBytes = Encoding.Convert(Encoding.Default, Encoding.UTF8, srcBytes);

                return new Guid(md5.ComputeHash(dstBytes));
            }

            Guid guid = settings.CurrentScheme.GUID;

            // The first 12 bytes stay those of the scheme GUID, so IDs from one scheme share that
            // prefix and differ by serial.
            byte[] arrayFinal = guid.ToByteArray();
            byte[] serial = BitConverter.GetBytes(serialNo);

            // BitConverter gives 4 bytes in machine byte order, which are copied over bytes 12 to
            // 15. On a little-endian machine, serial 5 ends the GUID with 05 00 00 00.
            Array.Copy(serial, 0, arrayFinal, arrayFinal.Length - serial.Length, serial.Length);

            return new Guid(arrayFinal);
        }

        /// <summary>
        /// Sorts fileItems in place, so the caller's list order changes. Returns every node in
        /// nodesList, including the root group if this call created one. Progress is reported as a
        /// percentage, which is why reportMax receives 100.
        /// </summary>
        public static ElementNode[] importFromFiles(this GlobalSettings globalSettings, ElementType elementType, List<ImportFileItem> fileItems, string rootGroupName = null, Action<int> reportMax = null, Action<int> reportProgress = null, Func<bool> cancellationToken = null, List<ElementNode> nodesList = null, ElementNode parentNode = null)
        {
            // A null token is replaced with one that never cancels, so the rest of the method can
            // call it without null checks.
            if (cancellationToken == null)
                cancellationToken = () => false;

            if (nodesList == null)
                nodesList = new List<ElementNode>();

            // Without a given parent, a new root group named rootGroupName (possibly null) becomes
            // the first list entry. A parent passed in by the caller is not added to the list.
            if (parentNode == null)
            {
                parentNode = new ElementNode(rootGroupName) { Type = GroupNodeType.Group };
                nodesList.Add(parentNode);
            }

            // Files are ordered by extension descending, then by name ascending, both
            // case-insensitive. All .wkt files therefore come before .kml files, and those before
            // .ini files.
            fileItems.Sort(compareImportFiles);

            // lastCnt spans all files so a percentage is reported only when it changes.
            // iFileCounter counts finished files and is the base for each file's progress.
            int lastCnt = 0;
            int iFileCounter = 0;

            int cntFiles = fileItems.Count;

            reportMax?.Invoke(100);

            foreach (ImportFileItem fileItem in fileItems)
            {
                // Files whose extension matches no branch are skipped silently, but they still
                // count in cntFiles.
                string strExt = Path.GetExtension(fileItem.FileName).ToLower();

                switch (elementType)
                {
                    // The do/while(false) lets each extension branch leave with break once
                    // handled; the break after while then leaves the switch.
                    case ElementType.Object: do
                    {
                        // The .kml branch reads the file as INI-style text. Lines matching
                        // ini_lineRx open a section; every other line is a key=value pair
                        // belonging to the current section.
                        if (strExt == ".kml")
                        {
                            try
                            {
                                //kml объект
                                string[] strArr = fileItem.ReadAllLines(Encoding.GetEncoding(1251));

                                #region Parse KML Placemarks
                                // mainAttrs gathers one object's attributes from a nested section
                                // (non-zero depth). containerAttrs holds group-level attributes
                                // taken from a depth-0 section.
                                Dictionary<string, string> mainAttrs = new Dictionary<string, string>();
                                Dictionary<string, string> containerAttrs = new Dictionary<string, string>();

                                string name = string.Empty;
                                int sectionDeep = 0;
                                // Starts as true so lines before the first accepted section header
                                // are ignored.
                                bool skipSection = true;

                                // Progress assumes every file has as many lines as this one. With
                                // 4 files, the second file (iFileCounter 1) and 200 lines,
                                // totalCount is 800 and readCount starts at 200, so the first line
                                // reports 25%. An empty file skips the loop, so the zero total is
                                // never divided by.
                                int totalCount = cntFiles * strArr.Length;
                                int readCount = iFileCounter * strArr.Length;

                                for (int k = 0; k < strArr.Length; k++)
                                {
                                    string strData = strArr[k];

                                    bool cancelled = false;

                                    var match = const_dataloader.ini_lineRx.Match(strData);

                                    // No match, or a blank group 1, means a data line rather than
                                    // a section header.
                                    string iniSection = match.Success ? match.Groups[1].Value : null;

                                    if (string.IsNullOrWhiteSpace(iniSection))
                                    {
                                        if (!skipSection)
                                        {
                                            //Разбираем входную строку
                                            string[] attr = strData.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);

                                            if (attr.Length >= 2)
                                            {
                                                string attrName = attr[0].Trim();

                                                if (sectionDeep != 0)
                                                {
                                                    // Within an object section, the first value of a
                                                    // repeated key wins.
                                                    if (!mainAttrs.ContainsKey(attrName))
                                                        mainAttrs.Add(attrName, attr[1].Trim());
                                                }
                                                else if (attrName == const_dataloader.ini_attr_Name)
                                                {
                                                    // A Name line at depth 0 starts a new group.
                                                    // containerAttrs is reset and seeded with the file
                                                    // name, so only that group's own attributes travel
                                                    // with it.
                                                    name = attr[1].Trim();

                                                    //При обработке в группе Об-в не должно быть лишних атрибутов
                                                    containerAttrs.Clear();

                                                    containerAttrs.Add(const_dataloader.ini_filterObj_FileName, Path.GetFileName(fileItem.FileName));
                                                }
                                                else if (attrName == const_dataloader.ini_attr_Color || attrName == const_dataloader.ini_attr_FillTransparency)
                                                {
                                                    if (!containerAttrs.ContainsKey(attrName))
                                                        containerAttrs.Add(attrName, attr[1].Trim());
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //Все что было в предыдущей секции сохраняем в фильтры и создаем соответствующие объекты
                                        if (sectionDeep != 0 && !skipSection)
                                            importFromFiles(globalSettings, elementType, nodesList, parentNode, mainAttrs, name, containerAttrs, const_dataloader.ini_section_ObjectSettings, null, sectionDeep, 0, 0, 0, null, null, null, strExt, elementIDGenerator);

                                        mainAttrs.Clear();

                                        //Новая секция
                                        if (cancellationToken())
                                            cancelled = skipSection = true;
                                        else
                                            skipSection = !StringExtenders.testIniSection(iniSection, ref sectionDeep);
                                    }

                                    int curCnt = (100 * ++readCount) / totalCount;
                                    if (lastCnt != curCnt) { lastCnt = curCnt; reportProgress?.Invoke(curCnt); }

                                    if (cancelled) break;
                                }

                                // The last section has no following header to trigger its import,
                                // so it is flushed here.
                                if (sectionDeep != 0 && !skipSection)
                                    importFromFiles(globalSettings, elementType, nodesList, parentNode, mainAttrs, name, containerAttrs, const_dataloader.ini_section_ObjectSettings, null, sectionDeep, 0, 0, 0, null, null, null, strExt, elementIDGenerator);
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                GlobalSettings.LogError(Const.Symbols.msg_Err_ImportObj, ex, null, ex.Message);
                                System.Diagnostics.Trace.WriteLine(Const.Symbols.msg_Err_ImportObj + ex.Message);
                            }
                            break;
                        }

                        if (strExt == ".ini")
                        {
                            //ini объект
                            try
                            {
                                // Each accepted line is "id:key=value;key=value". Lines without an
                                // id from 1 to 9999999 are skipped.
                                string[] strArr = fileItem.ReadAllLines(Encoding.GetEncoding(1251)).ToArray();

                                //Парсим INI-файл
                                int totalCount = cntFiles * strArr.Length;
                                int readCount = iFileCounter * strArr.Length;

                                for (int k = 0; k < strArr.Length; k++)
                                {
                                    // A split count of 2 keeps any later ':' inside the key/value
                                    // text.
                                    string[] sectionKVs = strArr[k].Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);

                                    if (sectionKVs.Length >= 2 && Int32.TryParse(sectionKVs[0], out Int32 id) && id > 0 && id < 10000000)
                                    {
                                        string[] sectionItems = sectionKVs[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                        var sectionDict = new Dictionary<string, string>(sectionItems.Length);

                                        foreach (var sectionKV in sectionItems)
                                        {
                                            var kv = sectionKV.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                                            if (kv.Length >= 2)
                                            {
                                                string key = kv[0].Trim();
                                                // Items without '=' are dropped, and the first value
                                                // of a repeated key wins.
                                                if (!sectionDict.ContainsKey(key))
                                                    sectionDict.Add(key, kv[1].Trim());
                                            }
                                        }

                                        // Each line becomes an element directly under parentNode,
                                        // because the group name is null. It is named through
                                        // ini_section_ZM and uses the line id as xmlID. Container
                                        // attributes are null, so no group settings are loaded.
                                        importFromFiles(globalSettings, elementType, nodesList, parentNode, sectionDict, null, null, const_dataloader.ini_section_ZM, null, id, 0, 0, 0, null, null, null, strExt, elementIDGenerator);
                                    }

                                    int curCnt = (100 * ++readCount) / totalCount;
                                    if (lastCnt != curCnt) { lastCnt = curCnt; reportProgress?.Invoke(curCnt); }

                                    // Cancellation is checked after every line, once its progress
                                    // has been counted.
                                    if (cancellationToken()) break;
                                }
                            }
                            catch (Exception ex)
                            {
                                GlobalSettings.LogError(Const.Symbols.msg_Err_ImportZM, ex, null, ex.Message);
                                System.Diagnostics.Trace.WriteLine(Const.Symbols.msg_Err_ImportZM + ex.Message);
                            }
                            break;
                        }
                    } while (false); break;

                    case ElementType.GeoFence: do
                    {
                        if (strExt == ".wkt")
                        {
                            try
                            {
                                // A .wkt file holds blocks that each begin with a Name line.
                                // Geometry lines set a circle or polygon, and other lines become
                                // attributes. The current block's state lives in the locals below
                                // until the next Name line or the end of the file.
                                string[] strArr = fileItem.ReadAllLines(Encoding.GetEncoding(1251)).ToArray();

                                // Every geofence from the file goes into one group named after the
                                // file without its extension.
                                string name = Path.GetFileNameWithoutExtension(fileItem.FileName);

                                Dictionary<string, string> containerAttrs = new Dictionary<string, string>();
                                containerAttrs.Add(const_dataloader.ini_filterObj_FileName, Path.GetFileName(fileItem.FileName));

                                Dictionary<string, string> mainAttrs = new Dictionary<string, string>();

                                double left = 0;
                                double top = 0;
                                double radius = 0;

                                List<List<KMLSinglePoint>> multiPoints = null;
                                List<List<KMLSinglePoint>> multiHoles = null;
                                // Shared by all geofences in the file, so equal colours reuse one
                                // KMLStyle. Being non-null also makes the creation overload attach
                                // a shape.
                                SortedDictionary<int, KMLStyle> kmlStyles = new SortedDictionary<int, KMLStyle>();

                                //Парсим WKT-файл
                                int totalCount = cntFiles * strArr.Length;
                                int readCount = iFileCounter * strArr.Length;

                                // Non-null while a Name has been read and the import was not
                                // cancelled; it decides whether the block is flushed.
                                string curIniSection = null;

                                bool loadComplite = false;

                                for (int k = 0; k < strArr.Length; k++)
                                {
                                    string strData = strArr[k];

                                    // Reset on every line; only cancellation at a Name line sets
                                    // it.
                                    loadComplite = false;

                                    //Разбираем входную строку
                                    string[] attr = strData.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);

                                    if (attr.Length >= 2)
                                    {
                                        string attrName = attr[0].Trim();

                                        if (attrName == const_dataloader.ini_attr_Name)
                                        {
                                            //Сохраняем текущий объект перед переходом к новому
                                            if (curIniSection != null && (radius != 0 || multiPoints != null))
                                                importFromFiles(globalSettings, elementType, nodesList, parentNode, mainAttrs, name, containerAttrs, const_dataloader.ini_attr_Name, const_dataloader.wkt_attr_Color, 0, left, top, radius, multiPoints, multiHoles, kmlStyles, strExt);

                                            //Новый объект
                                            mainAttrs.Clear();
                                            // The Name value is stored in mainAttrs because
                                            // ini_attr_Name is the name key used to read the
                                            // element's name back.
                                            mainAttrs.Add(attrName, attr[1].Trim());

                                            // On cancellation the new block is not opened, and
                                            // clearing curIniSection stops the final flush. The
                                            // previous block was already imported above.
                                            if (cancellationToken())
                                            {
                                                loadComplite = true;
                                                curIniSection = null;
                                            }
                                            else
                                            {
                                                curIniSection = attr[1].Trim();

                                                // Only radius and the polygon lists are reset. left
                                                // and top keep old values until a circle line parses
                                                // again.
                                                radius = 0;

                                                multiHoles = null;
                                                multiPoints = null;
                                            }
                                        }
                                        else if (attrName == const_dataloader.wkt_attrValue_Circle)
                                        {
                                            //Загружаем информацию по кругу
                                            radius = 0;

                                            // The regex captures x, y and radius. Each ScanNumber
                                            // runs only if the previous one succeeded, so any
                                            // failure leaves radius at 0.
                                            Match match = const_dataloader.wkt_parseCircle_rx.Match(attr[1]);

                                            if (match.Success)
                                            {
                                                GroupCollection wktArgs = match.Groups;

                                                if (GarraTix.Extenders.StringExtenders.ScanNumber(wktArgs[1].Value, 0, ref left))
                                                {
                                                    if (GarraTix.Extenders.StringExtenders.ScanNumber(wktArgs[2].Value, 0, ref top))
                                                        GarraTix.Extenders.StringExtenders.ScanNumber(wktArgs[3].Value, 0, ref radius);
                                                }
                                            }

                                            // When no radius was read, the same value is read as
                                            // polygon rings instead.
                                            multiPoints = radius == 0 ? StringExtenders.loadPolygonsFromString(attr[1]) : null;
                                        }
                                        else if (attrName == const_dataloader.wkt_attrValue_Polygon)
                                        {
                                            //Загружаем информацию по полигону
                                            multiHoles = multiPoints != null ? StringExtenders.loadPolygonsFromString(attr[1]) : null;
                                        }
                                        else if (!mainAttrs.ContainsKey(attrName))
                                            mainAttrs.Add(attrName, attr[1].Trim());
                                    }

                                    int curCnt = (100 * ++readCount) / totalCount;
                                    if (lastCnt != curCnt) { lastCnt = curCnt; reportProgress?.Invoke(curCnt); }

                                    if (loadComplite) break;
                                }

                                // The last block has no following Name line, so it is flushed
                                // here.
                                if (curIniSection != null && (radius != 0 || multiPoints != null))
                                    importFromFiles(globalSettings, elementType, nodesList, parentNode, mainAttrs, name, containerAttrs, const_dataloader.ini_attr_Name, const_dataloader.wkt_attr_Color, 0, left, top, radius, multiPoints, multiHoles, kmlStyles, strExt);
                            }
                            catch (Exception ex)
                            {
                                GlobalSettings.LogError(Const.Symbols.msg_Err_ImportGeoFence, ex, null, ex.Message);
                                System.Diagnostics.Trace.WriteLine(Const.Symbols.msg_Err_ImportGeoFence + ex.Message);
                            }
                        }
                    } while (false); break;
                }

                // Cancellation is checked between files; a cancelled file does not advance
                // iFileCounter.
                if (cancellationToken()) break;

                iFileCounter++;
            }

            // After all files, the parent group gets any group settings it lacks for this element
            // type, keyed by its GUID.
            parentNode.GrpComSettings.addMissingSettings(globalSettings, SettingsType.GroupCommon, elementType, false, null, null, parentNode.GUID);
            parentNode.GrpIndSettings.addMissingSettings(globalSettings, SettingsType.GroupIndividual, elementType, false, null, null, parentNode.GUID);

            var nodesArray = nodesList.ToArray();

            // Runs on the whole array once every imported node exists.
            nodesArray.FillChildrens();

            return nodesArray;
        }

        /// <summary>
        /// Compares the second file's extension to the first's, so extensions sort descending; ties
        /// fall back to ascending names.
        /// </summary>
        static int compareImportFiles(ImportFileItem first, ImportFileItem second)
        {
            int flag = string.Compare(Path.GetExtension(second.FileName), Path.GetExtension(first.FileName), StringComparison.OrdinalIgnoreCase);

            if (flag == 0)
                flag = string.Compare(Path.GetFileNameWithoutExtension(first.FileName), Path.GetFileNameWithoutExtension(second.FileName), StringComparison.OrdinalIgnoreCase);

            return flag;
        }

        /// <summary>
        /// Handles one parsed record. It reads the element name and colour from mainAttrs, creates
        /// the node, then imports container settings into its group and mainAttrs into the element.
        /// </summary>
        static void importFromFiles(GlobalSettings settings, ElementType elementType, List<ElementNode> nodes, ElementNode parentNode, Dictionary<string, string> mainAttrs, string name, Dictionary<string, string> containerAttrs, string nameKey, string colorKey, int xmlID, double left, double top, double radius, List<List<KMLSinglePoint>> pointsList, List<List<KMLSinglePoint>> holesList, SortedDictionary<int, KMLStyle> kmlStyles, string fileName, Func<GlobalSettings, int, ElementNode, Guid> guidFactory = null)
        {
            // A missing key leaves childName null, so the creation overload generates a name.
            mainAttrs.TryGetValue(nameKey, out string childName);

            //Преобразуем строковые цвета
            Color valueColor = Color.FromArgb(253, 240, 191);

            // The default colour RGB(253, 240, 191) stays when there is no colour key or its value
            // is not a decimal integer.
            if (colorKey != null && mainAttrs.TryGetValue(colorKey, out string inputClr))
            {
                if (int.TryParse(inputClr, out Int32 hex))
                    valueColor = Color.FromArgb(hex & 255, hex >> 8 & 255, hex >> 16 & 255);
            }

            ElementNode node = importFromFiles(settings, elementType, nodes, parentNode, name, childName, valueColor, xmlID, left, top, radius, pointsList, holesList, kmlStyles, guidFactory);

            // Group settings go to the element's parent. That is the named group, or parentNode
            // itself when the group name is empty. They are imported again for every element of
            // that group, with enableState 0.
            if (containerAttrs != null)
                //Загружаем настройки группы
                importFromFiles(settings, elementType, (ElementNode)node.Parent, fileName, containerAttrs, 0);

            //Загружаем настройки объекта
            importFromFiles(settings, elementType, node, fileName, mainAttrs, xmlID);
        }

        /// <summary>
        /// Reuses or creates the group named groupName under parentNode, then adds a new element
        /// under it. A shape is attached only when kmlStyles is given.
        /// </summary>
        static ElementNode importFromFiles(GlobalSettings settings, ElementType elementType, List<ElementNode> nodes, ElementNode parentNode, string groupName, string childName, Color color, int xmlID, double left, double top, double radius, List<List<KMLSinglePoint>> pointsList, List<List<KMLSinglePoint>> holesList, SortedDictionary<int, KMLStyle> kmlStyles, Func<GlobalSettings, int, ElementNode, Guid> guidFactory = null)
        {
            //Перепривязка к директориям.
            if (!string.IsNullOrWhiteSpace(groupName))
            {
                // Matching is by exact, case-sensitive name among direct children of parentNode.
                // Repeated group names, even across files, share one group.
                ElementNode node = nodes.Where(n => n.Parent == parentNode).FirstOrDefault(n => n.Type == GroupNodeType.Group && n.Name == groupName);

                if (node == null)
                {
                    node = new ElementNode(groupName) { Type = GroupNodeType.Group, Parent = parentNode };
                    nodes.Add(node);
                }

                parentNode = node;
            }

            string nodeTypeName;

            switch (elementType)
            {
                case ElementType.Object: { nodeTypeName = GlobalSettings.CommonFields.str_MonitoringObject; break; }
                case ElementType.GeoFence: { nodeTypeName = GlobalSettings.CommonFields.str_GeoFence; break; }
                case ElementType.Driver: { nodeTypeName = GlobalSettings.CommonFields.str_Driver; break; }
                case ElementType.Implement: { nodeTypeName = GlobalSettings.CommonFields.str_Implement; break; }
                case ElementType.Task: { nodeTypeName = GlobalSettings.CommonFields.str_Task; break; }
                default: { nodeTypeName = GlobalSettings.CommonFields.str_MonitoringObject; break; }
            }

            // An empty child name falls back to getNewElementName with the localized type name
            // chosen above.
            ElementNode newNode = new ElementNode(string.IsNullOrWhiteSpace(childName) ? getNewElementName(nodes, parentNode, nodeTypeName) : childName) { Type = GroupNodeType.Element, Parent = parentNode };

            // The GUID is assigned after Parent is set, so the hash generator can walk the full
            // name path including the new group.
            if (guidFactory != null)
                newNode.GUID = guidFactory(settings, xmlID, newNode);

            nodes.Add(newNode);

            //Список цветов для стилей, если объект будет импортирован
            if (kmlStyles != null)
            {
                // Styles are keyed by the ARGB value of the colour.
                var fillHtmlColor = color.ToArgb();

                if (!(kmlStyles.TryGetValue(fillHtmlColor, out KMLStyle style)))
                {
                    // The first style argument is the same colour with alpha 50.
                    style = new KMLStyle(Color.FromArgb(50, color), color);

                    kmlStyles.Add(fillHtmlColor, style);
                }

                // A positive radius makes a circle with left as latitude, top as longitude and the
                // radius truncated to int (150.7 becomes 150). Otherwise the first ring of
                // pointsList is the outline, which the flush condition ensures exists, and the
                // Polygon line's rings are the holes.
                if (radius > 0)
                    //Это круг (одна точка с радиусом)
                    newNode.SetKMLObject(new KMLPoint { Lat = left, Lng = top, Radius = (int)radius }, style, settings, default(ElementType));
                else
                    newNode.SetKMLObject(new KMLPolygon { Points = pointsList[0], Holes = holesList }, style, settings, default(ElementType));
            }

            return newNode;
        }

        /// <summary>
        /// For each installed module, this lets the module read filterAttrs into copies of the
        /// node's settings and writes back only the copies that changed.
        /// </summary>
        static void importFromFiles(GlobalSettings settings, ElementType elementType, ElementNode curNode, string fileName, Dictionary<string, string> filterAttrs, int enableState)
        {
            void loadModuleSettings(InstalledModule mod)
            {
                try
                {
                    object comObjSettings = curNode.GrpComSettings.getSettings(mod);
                    object indObjSettings = curNode.GrpIndSettings.getSettings(mod);

                    object elmComSettings = curNode.ElmComSettings.getSettings(mod);
                    object elmSettings = curNode.ElmIndSettings.getSettings(mod);

                    // The module edits clones, so comparing each original with its clone shows
                    // whether anything was imported.
                    object impComModInfo = comObjSettings.CloneObject();
                    object impIndModInfo = indObjSettings.CloneObject();
                    object impComElmInfo = elmComSettings.CloneObject();
                    object impElmModInfo = elmSettings.CloneObject();

                    //Загружаем настройки из файла
                    mod.Module.ImportSettings(elementType, fileName, filterAttrs, mod.CommonSettings, mod.IndividualSettings, ref impComModInfo, ref impIndModInfo, ref impComElmInfo, ref impElmModInfo, enableState);

                    if (!(comObjSettings.settingsEquals(impComModInfo)))
                        curNode.GrpComSettings.updateSettings(mod, impComModInfo);

                    if (!(indObjSettings.settingsEquals(impIndModInfo)))
                        curNode.GrpIndSettings.updateSettings(mod, impIndModInfo);

                    // Element settings are written back only for element nodes; for groups the
                    // element clones are discarded.
                    if (curNode.Type == GroupNodeType.Element)
                    {
                        if (!(elmComSettings.settingsEquals(impComElmInfo)))
                            curNode.ElmComSettings.updateSettings(mod, impComElmInfo);

                        if (!(elmSettings.settingsEquals(impElmModInfo)))
                            curNode.ElmIndSettings.updateSettings(mod, impElmModInfo);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("Error when updating module (\"" + mod.Name + "\"): " + ex.Message);
                }

                // Element nodes then get this module's element settings through addNewSettings,
                // even when the import above failed.
                if (curNode.Type == GroupNodeType.Element)
                {
                    curNode.ElmComSettings.addNewSettings(mod, SettingsType.ElementCommon, elementType, false);
                    curNode.ElmIndSettings.addNewSettings(mod, SettingsType.ElementIndividual, elementType, false);
                }
            }

            //Загружаем настройки модулей
            foreach (InstalledModule mod in settings.installedModules)
                loadModuleSettings(mod);
        }

        /// <summary>
        /// Deep copy by serializing to a binary stream and reading it back. A null reference is
        /// returned as is. On failure it logs a warning with the type name and rethrows.
        /// </summary>
        public static T CloneObject<T>(this T settings)
        {
            if (settings != null)
                try
                {
                    using (MemoryStream stm = new MemoryStream())
                    {
                        var xmlSerializer = new SharpSerializer(GlobalSettings.getSerializerBinarySettings());

                        xmlSerializer.Serialize(settings, stm);

                        // The stream is rewound so deserialization reads from the start of what
                        // was just written.
                        stm.Position = 0;

                        settings = (T)xmlSerializer.Deserialize(stm);
                    }
                }
                catch (Exception ex)
                {
#pragma warning disable CA2254
                    GlobalSettings.LogWarn("Serialization/deserialization error while copying the " + settings.GetType().FullName + " message:\r\n" + ex.Message);
#pragma warning restore CA2254
                    throw;
                }

            return settings;
        }

        /// <summary>
        /// Returns the settings as XML text produced with serializerXmlSettings. The StreamReader
        /// detects the encoding from a byte-order mark or else uses UTF-8. Any exception yields
        /// null.
        /// </summary>
        public static string SerializeSettings(this Object settings)
        {
            try
            {
                using (MemoryStream stm = new MemoryStream())
                {
                    var xmlSerializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);

                    xmlSerializer.Serialize(settings, stm);

                    stm.Position = 0;

                    using (var srdr = new StreamReader(stm))
                        return srdr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes the text with the serializer's configured encoding and deserializes it using
        /// OwnTypesBinder's XML settings. Any failure, including a null string, returns null.
        /// </summary>
        public static object DeserializeSettings(this string settingsXml)
        {
            try
            {
                using (MemoryStream stm = new MemoryStream(GlobalSettings.serializerXmlSettings.Encoding.GetBytes(settingsXml)))
                {
                    var xmlSerializer = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings());

                    return xmlSerializer.Deserialize(stm);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Only settings implementing ICopySettingsHandler get Update; anything else, including
        /// null, is a no-op.
        /// </summary>
        public static void UpdateAfterCopy(this IAutoGRAPHSettings settings)
        {
            if (settings is ICopySettingsHandler)
                ((ICopySettingsHandler)settings).Update();
        }

        /// <summary>
        /// A null array is a no-op. Null items are passed to the single-item overload, whose type
        /// test treats them as a no-op.
        /// </summary>
        public static void UpdateAfterCopy(this IAutoGRAPHSettings[] settingsArr)
        {
            if (settingsArr != null)
            {
                var sourceNodes = settingsArr;

                for (int i = 0; i < sourceNodes.Length; i++)
                    sourceNodes[i].UpdateAfterCopy();
            }
        }
    }
}

/*
 * Turns parsed KML objects and semicolon-separated screen files into regions through SaveRegion,
 * and reports import progress. SaveKMLObject chooses the SaveRegion arguments by the element's
 * runtime type, after checking coordinates with the PointsValid and PointValid helpers; geometry
 * that fails the check is not saved. SaveDatasFromScreenItem decodes an in-memory file and calls
 * SaveRegion once per usable line, reusing one import dictionary. It then calls AddImportProgress,
 * which turns the file position into a percentage.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using KML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZennoDor
{
    /// <summary>
    /// Класс для работы с импортом данных в схему
    /// </summary>
    public partial class ElementsImporter
    {
        /// <summary>
        /// Сохраняет объект КМЛ
        /// </summary>
        /// <param name="element"></param>
        /// <param name="parentGroupName"></param>
        /// <param name="importData"></param>
        /// <param name="specificStyles"></param>
        /// <param name="sourceType"></param>
        private Guid SaveKMLObject(KMLBaseObject element, string parentGroupName, Dictionary<string, Dictionary<string, ElementImportData>> importData, Dictionary<string, KMLStyle> specificStyles, string sourceType)
        {
            // Checks run in the order polygon, polyline, point, folder; an element of any other
            // type, or one whose coordinates fail validation, falls through to Guid.Empty.
            if (element is KMLPolygon)
            {
                KMLPolygon polygon = element as KMLPolygon;

                // Null holes count as valid. The outer ring is wrapped as the only ring of a list,
                // and -1 fills the slot where the polyline branch passes its Exterior value.
                if (PointsValid(polygon.Points) && PointsValid(polygon.Holes))
                    return SaveRegion(parentGroupName, GroupNodeType.Group, "", null, importData, null, "", "", "", 0, 0, 0, new List<List<KMLSinglePoint>> { polygon.Points }, polygon.Holes, -1, specificStyles, sourceType);
            }
            else if (element is KMLPolyline)
            {
                KMLPolyline polyline = (KMLPolyline)element;

                if (PointsValid(polyline.Points))
                    return SaveRegion(parentGroupName, GroupNodeType.Group, "", null, importData, null, "", "", "", 0, 0, 0, new List<List<KMLSinglePoint>> { polyline.Points }, null, polyline.Exterior, specificStyles, sourceType);
            }
            else if (element is KMLPoint)
            {
                KMLPoint point = (KMLPoint)element;

                // A zero radius is replaced by 100, so a point with Radius 0 is saved with radius
                // 100, while Radius 25 stays 25.
                if (PointValid(point))
                    return SaveRegion(parentGroupName, GroupNodeType.Group, "", null, importData, null, "", "", "", point.Lat, point.Lng, point.Radius == 0 ? 100 : point.Radius, null, null, -1, specificStyles, sourceType);
            }
            else if (element is KMLFolder)
            {
                _ = (KMLFolder)element;
                // Folders are saved as Default group nodes with no coordinates, radius 100 and no
                // specific styles; the cast result is discarded.
                return SaveRegion(parentGroupName, GroupNodeType.Default, "", null, importData, null, null, null, null, 0, 0, 100, null, null, -1, null, sourceType);
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Проверяет коллекцию КМЛ точек
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private bool PointsValid(List<List<KMLSinglePoint>> points)
        {
            // A null or empty list is valid; checking stops at the first ring that fails.
            if (points != null)
            {
                for (int i = 0; i < points.Count; i++)
                    if (!PointsValid(points[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// Проверяет коллекцию КМЛ точек
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private bool PointsValid(List<KMLSinglePoint> points)
        {
            // Each point is checked with PointValid; a null or empty list passes.
            if (points != null)
            {
                for (int i = 0; i < points.Count; i++)
                    if (!PointValid(points[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// Проверяет координаты точки
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lng"></param>
        /// <returns></returns>
        private bool PointsValid(double lat, double lng)
        {
            // Bounds are inclusive: lat 90 and lng -180 pass, lat 90.5 fails.
            if (lng < -180 || lat < -90 || lng > 180 || lat > 90)
                return false;

            return true;
        }

        /// <summary>
        /// Сохраняет данные с экрана в файл из zip архива
        /// </summary>
        /// <param name="importFileItem"></param>
        /// <param name="screenStratumId"></param>
        /// <param name="fileIndex"></param>
        /// <param name="fileCount"></param>
        private void SaveDatasFromScreenItem(ImportFileItem importFileItem, int screenStratumId, int fileIndex, int fileCount)
        {
            // GetExtension keeps the leading dot, so Data.CSV gives .csv, which is later passed to
            // SaveRegion as the source type.
            string extension = Path.GetExtension(importFileItem.FileName).ToLower();

            try
            {
                StreamReader streamReader = new StreamReader(new MemoryStream(importFileItem.Content), Encoding.GetEncoding(1251)); // cp1251

                try
                {
                    List<string> lines = new List<string>();

                    while (!streamReader.EndOfStream)
                        lines.Add(streamReader.ReadLine());

                    // This one dictionary is registered under ScreenTypeName and cleared for every
                    // line, so each SaveRegion call sees only the current line's entries.
                    Dictionary<string, ElementImportData> importData = new Dictionary<string, ElementImportData>();
                    Dictionary<string, Dictionary<string, ElementImportData>> resultImportData = new Dictionary<string, Dictionary<string, ElementImportData>>();

                    resultImportData.Add(GlobalSettings.ScreenTypeName, importData);

                    foreach (string line in lines)
                    {
                        string[] splitLine = line.Split(';');

                        // Lines with fewer than two fields are skipped; fields after the second
                        // are ignored.
                        if (splitLine != null && splitLine.Length >= 2)
                        {
                            importData.Clear();

                            importData[GlobalSettings.ScreenImportDataHandle] = new ElementImportData(splitLine[0]);

                            string imageValue = splitLine[1];

                            // When the second field is blank, the element entry stays absent
                            // because the dictionary was cleared.
                            if (!string.IsNullOrWhiteSpace(imageValue))
                            {
                                string result = null;

                                // Inserts a separator after every fourth character except at the
                                // end: ABCDEFGHIJ becomes ABCD|EFGH|IJ, and ABCDEFGH becomes
                                // ABCD|EFGH with no trailing separator.
                                for (int i = 1; i <= imageValue.Length; i++)
                                {
                                    result += imageValue[i - 1];

                                    if (i % 4 == 0 && i != imageValue.Length)
                                        result += "|";
                                }

                                importData[GlobalSettings.ScreenImportDataElement] = new ElementImportData(result);
                            }

                            SaveRegion(null, GroupNodeType.Group, GlobalSettings.ScreenImportDataHandle, null, resultImportData, null, null, null, null,
                                0, 0, 0, null, null, -1, null, extension);
                        }
                    }
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while reading or saving, including one thrown by SaveRegion, stops
                // the remaining lines and is logged here; progress is still reported afterwards.
                GlobalSettings.LogError($"{extension} file import error. Missing import plugin.", e);
            }

            AddImportProgress(null, screenStratumId, fileIndex, fileCount);
        }


        /// <summary>
        /// Добавляет очередное значение в строку прогресса импорта
        /// </summary>
        /// <param name="importFileItem"></param>
        /// <param name="stratumId"></param>
        private void AddImportProgress(ImportFileItem importFileItem, int stratumId, int fileIndex, int fileCount)
        {
            // fileIndex is zero-based: the third of four files (index 2) gives 100 * 3 / 4 = 75,
            // and integer division truncates any fraction.
            int curProgress = 100 * (fileIndex + 1) / fileCount;

            // aqh is invoked only when the computed percentage differs from the passed stratumId.
            if (stratumId != curProgress)
            {
                aqh.Invoke(curProgress);
            }
        }
    }
}

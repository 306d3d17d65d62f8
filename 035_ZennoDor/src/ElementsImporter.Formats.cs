/*
 * Imports the contents of several file formats as elements by building nested property
 * dictionaries and passing them to Add_Element or Import_Folder. The outer dictionary key names a
 * property group and the inner one maps property names to ElementImportData. Parsed WLP trailer
 * data gives one element per trailer. Text formats are decoded as Windows-1251 lines, and for the
 * line-based format the element geometry is built while scanning. Exceptions in the file-based
 * imports are caught and logged through GlobalSettings.LogError rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GarraTix;
using System.Drawing;
using KML;
using GarraTix.Wlp;
using static GarraTix.MyGeometryManager;
using System.Text.RegularExpressions;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Classes.Import;
using ZennoDor.SchemeStorage;

namespace ZennoDor
{
	public partial class ElementsImporter
	{
        /// <summary>
        /// Turns each trailer into one element; a null trailer list imports nothing.
        /// </summary>
        private void Import_WLP(DrvAndImplRoot file_data)
        {
            if (file_data.trailers == null) return;
            foreach (Trailer trailer in file_data.trailers)
            {
                Dictionary<string, Dictionary<string, ElementImportData>> dict = new Dictionary<string, Dictionary<string, ElementImportData>>();
                Dictionary<string, ElementImportData> dict_props = new Dictionary<string, ElementImportData>();

                // The name is always added, even when blank, while the other properties are added
                // only when they hold non-whitespace text.
                dict_props.Add("name", new ElementImportData(trailer.n));
                if (!string.IsNullOrWhiteSpace(trailer.c))
                    dict_props.Add(EL_TRAILER.PROP_STATE_NUM, new ElementImportData(trailer.c));

                if (!string.IsNullOrWhiteSpace(trailer.ds))
                    dict_props.Add(EL_TRAILER.PROP_IMEI, new ElementImportData(trailer.ds));
                if (!string.IsNullOrWhiteSpace(trailer.p))
                    dict_props.Add(EL_TRAILER.PROP_SIM, new ElementImportData(trailer.p));
                if (!string.IsNullOrWhiteSpace(trailer.pwd))
                    dict_props.Add(EL_TRAILER.PROP_PWD, new ElementImportData(trailer.pwd));

                dict.Add("christie.manager.element.web.server.logistics.cars.trailer", dict_props);

                if (trailer.jp != null)
                {
                    // Every jp pair is copied into a separate untyped group, which is added only
                    // if it has at least one entry.
                    var unt_props = trailer.jp.ToDictionary(p => p.Key, p => new ElementImportData(p.Value));
                    if (unt_props.Any())
                        dict.Add("christie.manager.element.web.server.logistics.cars.trailer.untyped", unt_props);
                }

                Add_Element(null, GroupNodeType.NONE, "name", null, dict, null, null, null, null, 0, 0, 0, null, null, -1, null, "");
            }
        }

		/// <summary>
		/// Scans key=value lines where a Name line starts a new object, and the object built so far
		/// is emitted when the next Name line arrives or when the file ends.
		/// </summary>
		private void Import_Kml(ImportFileItem item, int step, int pass, int max)
		{

			string ext = Path.GetExtension(item.FileName).ToLower();
			try
			{
				StreamReader myFile = new StreamReader(new MemoryStream(item.Content),Encoding.GetEncoding(1251));
				List<string> fileContent = new List<string>();
				while (!myFile.EndOfStream)
				{
					fileContent.Add(myFile.ReadLine());
				}
				// Matches two unsigned decimal numbers with an optional third, separated by
				// commas; a minus sign is not part of any group.
				Regex MyRe = new Regex(@"\x20?(\d+(?:\.\d+)?)\,(\d+(?:\.\d+)?)\,?(\d+(?:\.\d+)?)?\x20?");

				string name = Path.GetFileNameWithoutExtension(item.FileName);
				Dictionary<string, ElementImportData> root_dict_props = new Dictionary<string, ElementImportData>()
				{
					{ "name", new ElementImportData(Path.GetFileName(item.FileName)) }
				};
				Dictionary<string, ElementImportData> dict_props = new Dictionary<string, ElementImportData>();
				Dictionary<string, Dictionary<string, ElementImportData>> root_dict = new Dictionary<string, Dictionary<string, ElementImportData>>()
				{
					{ "christie.manager.element.web.server.logistics.cars.trailer", root_dict_props }
				};
				Dictionary<string, Dictionary<string, ElementImportData>> dict = new Dictionary<string, Dictionary<string, ElementImportData>>()
				{
					{ "christie.manager.element.web.server.logistics.cars.trailer", dict_props }
				};
				// These hold the current object's point and height; x and y are not reset on a new
				// Name, only h and the polygon lists are.
				double x = 0, y = 0, h = 0;
				List<List<KMLSinglePoint>> objectPolygonList = null;
				List<List<KMLSinglePoint>> objectHoleList = null;

				Dictionary<string, KMLStyle> style_dict = new Dictionary<string, KMLStyle>();
				// Progress is measured across all files of the run: count starts after the lines
				// of the earlier passes, and total covers max files of this size.
				int count = pass * fileContent.Count;
				int total = max * fileContent.Count;
				string objectName = null;

				foreach (string l in fileContent)
				{

					bool isCanceled = false;
					// Splitting at the first "=" only lets the value contain "="; empty parts are
					// dropped, so a line without both a key and a value is ignored.
					string[] row = l.Split(new string[] { "=" }, 2, StringSplitOptions.RemoveEmptyEntries);

					if (row.Length >= 2)
					{
						string key = row[0].Trim();

						if (key == "Name")
						{
							// An object is emitted only if it got a non-zero height or a polygon,
							// and only if CheckGeometry accepts it.
							if (objectName != null && (h != 0 || objectPolygonList != null))
							{
								if (CheckGeometry(objectName, x, y, h, objectPolygonList, objectHoleList))
									Add_Element(name, GroupNodeType.NONE, "Name", 0, dict, root_dict, "Color", null, null, x, y, h, objectPolygonList, objectHoleList == null ? new List<List<KMLSinglePoint>>() : objectHoleList, -1, style_dict, ext);
							}

							// Clearing must follow the emit because dict refers to this same
							// dictionary.
							dict_props.Clear();
							dict_props.Add(key, new ElementImportData(row[1].Trim()));

							// On cancellation objectName becomes null, so the final emit after the
							// loop is skipped and the loop breaks after this line's progress
							// report.
							if (aqi.IsCancellationRequested)
							{
								isCanceled = true;
								objectName = null;
							}
							else
							{
								objectName = row[1].Trim();
								h = 0;
								objectHoleList = null;
								objectPolygonList = null;
							}
						}
						else if (key == "LatLon")
						{
							h = 0;


							Match m = MyRe.Match(row[1]);

							if (m.Success)
							{
								GroupCollection gc = m.Groups;

								// Each number is scanned only if the previous one succeeded, so h
								// stays 0 unless x and y were both read.
								if (GarraTix.Extenders.StringExtenders.ScanNumber(gc[1].Value, 0, ref x))
									if (GarraTix.Extenders.StringExtenders.ScanNumber(gc[2].Value, 0, ref y))
										GarraTix.Extenders.StringExtenders.ScanNumber(gc[3].Value, 0, ref h);
							}

							// A zero height means the value is read as polygon coordinates; for
							// "55.7,37.6,120" a parsed non-zero h keeps it a point with no
							// polygon.
							objectPolygonList = h == 0 ? StringExtenders.loadPolygonsFromString(row[1]) : null;
						}
						else if (key == "Geometry")
						{
							// Holes are loaded only when a polygon already exists, so Geometry
							// must come after LatLon within an object.
							objectHoleList = objectPolygonList != null ? StringExtenders.loadPolygonsFromString(row[1]) : null;

						}
						else
						{
							// For a repeated key, the first value is kept.
							if (!dict_props.ContainsKey(key))
								dict_props.Add(key, new ElementImportData(row[1].Trim()));
						}
					}

					// Example: with max 3, pass 1 and 100 lines, count starts at 100, and the
					// first line gives 100*101/300 = 33.
					int percent = 100 * ++count / total;

					// step is this call's own copy, so aqh is called only when the whole percent
					// changes.
					if (step != percent)
					{
						step = percent;
						aqh(percent);
					}
					if (isCanceled) break;
				}

				if (objectName != null && (h != 0 || objectPolygonList != null))
				{
					if (CheckGeometry(objectName, x, y, h, objectPolygonList, objectHoleList))
						Add_Element(name, GroupNodeType.NONE, "Name", 0, dict, root_dict, "Color", null, null, x, y, h, objectPolygonList, objectHoleList == null ? new List<List<KMLSinglePoint>>() : objectHoleList, -1, style_dict, ext);
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Ошибка распознавания файла контента:" + ext + " ! Возможно повреждён текстовый формат.", ex);
			}
		}

		/// <summary>
		/// Imports one element from a file parsed by PLTFile, with outer rings from PExt and holes
		/// from PInt.
		/// </summary>
		private void Import_Plt(ImportFileItem item, int step, int pass, int max)
		{

			string ext = Path.GetExtension(item.FileName).ToLower();
			try
			{
				StreamReader myFile = new StreamReader(new MemoryStream(item.Content),Encoding.GetEncoding(1251));
				List<string> fileContent = new List<string>();
				while (!myFile.EndOfStream)
				{
					fileContent.Add(myFile.ReadLine());
				}

				PLTFile objectRec = new PLTFile(fileContent.ToArray());
				// A file with no outer ring is skipped silently, without logging.
				if (!objectRec.PExt.Any())
					return;

				// This group, named after the file, is passed as the second dictionary set, next
				// to the element's own properties.
				Dictionary<string, Dictionary<string, ElementImportData>> props = new Dictionary<string, Dictionary<string, ElementImportData>>()
				{
					{
					"christie.manager.element.web.server.logistics.cars.trailer", new Dictionary<string, ElementImportData>()
					{
						{ "name", new ElementImportData(Path.GetFileName(item.FileName)) }
					}
					}
				};
				Dictionary<string, KMLStyle> style_dict = new Dictionary<string, KMLStyle>();

				var polygonList = objectRec.PExt.Select(ToKml).ToList();
				var holeList = objectRec.PInt.Select(ToKml).ToList();
				// Import happens only when the first outer ring and the hole list both pass
				// isClockwise; otherwise the caption is logged as an error.
				if (polygonList != null && polygonList.Count > 0 && isClockwise(polygonList[0]) && isClockwise(holeList))
				{
					Add_Element(null, GroupNodeType.NONE, "name", 0, new Dictionary<string, Dictionary<string, ElementImportData>>()
					{
					{ "christie.manager.element.web.server.logistics.cars.trailer", new Dictionary<string, ElementImportData>(){
						   { "name", new ElementImportData(objectRec.Caption==""?Path.GetFileNameWithoutExtension(item.FileName):objectRec.Caption) },
						   { "justFillColor", new ElementImportData(objectRec.FillColor.ToArgb().ToString()) },
						   { "justLineColor", new ElementImportData(objectRec.LineColor.ToArgb().ToString()) },
						   { "justLineWidth", new ElementImportData(objectRec.LineWidth.ToString()) }
					       }
					} }, props, "justFillColor", "justLineColor", "justLineWidth", 0, 0, 0, polygonList, holeList, objectRec.ObjectType == 10 ? -1 : 50, style_dict, ext);
					return;
				}
				// Reached only when the isClockwise check fails.
				GlobalSettings.LogError("Ошибка распознавания файла контента:" + ext + " объекта геометрии " + objectRec.Caption);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Ошибка распознавания файла контента:" + ext + " ! Возможно повреждён текстовый формат.", ex);
			}
		}

		private void Import_SxF(ImportFileItem item, int step, int pass, int max)
		{

			Dictionary<string, KMLStyle> style_dict = null;
			string ext = Path.GetExtension(item.FileName).ToLower();

			try
			{
				using (MemoryStream contentStream = new MemoryStream(item.Content))
				{
					// The KMLFile is built from its own new stream over the content, and its third
					// argument is true only for the .sxf extension.
					KML.KMLFile elementObject = new KML.KMLFile(new MemoryStream(item.Content), 100, (ext == ".sxf") ? true : false, false);

					style_dict = new Dictionary<string, KMLStyle>();

					// The parsed file is passed as both arguments ahead of aqe.ID, along with a
					// new style dictionary and the extension.
					Import_Folder(elementObject, elementObject, aqe.ID, "", style_dict, ext);
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Ошибка распознавания файла контента:" + ext + " объекта геометрии ", ex);
			}
		}
	}
}

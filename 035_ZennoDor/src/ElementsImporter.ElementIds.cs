/*
 * Finds or creates the tree node for one imported record, fills in its name, parent, serial
 * number, geometry style and settings, and returns its ID. It reads the record's field map for the
 * given file type and derives the colours and size from it. The parent comes from PGUID, from a
 * named group (which may be created), or from aqe. The element is matched by GUID, or by serial
 * number and cache string, and is created if none matches. Counters on aqj are updated and change
 * notifications raised before the ID is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.MainImageSelector;
using KML;

namespace ZennoDor
{
	public partial class ElementsImporter
	{
		private Guid getElementIDByGUID(string groupName, GroupNodeType newElmType, string nameKey, int? serialNo, Dictionary<string, Dictionary<string, ElementImportData>> byIdentifier, Dictionary<string, Dictionary<string, ElementImportData>> groups, string hexLineColor, string hexOutlineColor, string sizeKey, double lat, double lng, double rad, List<List<KMLSinglePoint>> points, List<List<KMLSinglePoint>> holes, int exterior, Dictionary<string, KMLStyle> kmlStyles, string fileType)
		{
			ElementTreeViewNode element, parentElm;
			string elmName, cacheStr;
			Dictionary<string, ElementImportData> values;

			var isNew = false;
			var settingsUpdated = false;
			var groupCreated = false;
			var nodeChanged = false;

			Guid sGUID = Guid.Empty, PGUID = Guid.Empty;
			// With no entry for this file type, values stays empty, so every later lookup misses
			// and the defaults apply.
			if (!byIdentifier.TryGetValue(fileType, out values))
			{
				values = new Dictionary<string, ElementImportData>();
			}

			if (fileType == "eas")
			{
				if (values.ContainsKey("GUID"))
				{
					// A failed parse leaves sGUID as Guid.Empty, which later means "match by
					// serial number and cache string instead".
					Guid.TryParse(values["GUID"].Value, out sGUID);
				}
			}

			if (fileType == "eas" || fileType == "excE")
			{
				if (values.ContainsKey("PGUID"))
				{
					Guid.TryParse(values["PGUID"].Value, out PGUID);
				}
			}

			elmName = null;
			if (values.ContainsKey(nameKey))
			{
				elmName = values[nameKey].Value;
			}

			cacheStr = null;
			if (values.ContainsKey("GeoCache"))
			{
				cacheStr = values["GeoCache"].Value;

				if (fileType == "eas")
				{
					// For "eas" the GeoCache text is deserialized and turned back into a string
					// before use.
					cacheStr = GlobalSettingsExtenders.DeserializeSettings(cacheStr).ToString();
				}
			}
			else if (values.ContainsKey("KMLSettings"))
			{
				cacheStr = values["KMLSettings"].Value;

				// KMLSettings is moved to the GeoCache key in the caller's dictionary, so the
				// later UpdateElmSettings call sees it under GeoCache.
				values.Remove("KMLSettings");
				values["GeoCache"] = new ElementImportData(cacheStr);
			}

			Color lineColor = Color.FromArgb(253, 240, 191);
			if (hexLineColor != null && values.TryGetValue(hexLineColor, out var hexLineColorData) && int.TryParse(hexLineColorData.Value, out int hlc))
			{
				// The integer is read with red in the low byte. For "excE" the alpha comes from
				// the top byte: 0x80FF0000 gives A=0x80, R=0, G=0, B=0xFF. Other file types ignore
				// the top byte and are opaque: 255 gives pure red.
				lineColor = (fileType == "excE" ? Color.FromArgb((hlc >> 24) & 0xFF, hlc & 0xFF, (hlc >> 8) & 0xFF, (hlc >> 16) & 0xFF) : Color.FromArgb(hlc & 0xFF, (hlc >> 8) & 0xFF, (hlc >> 16) & 0xFF));
			}

			Color outlineColor = Color.FromArgb(253, 240, 191);
			if (hexOutlineColor != null && values.TryGetValue(hexOutlineColor, out var hexOutlineColorData) && int.TryParse(hexOutlineColorData.Value, out int outlineColorData))
			{
				outlineColor = Color.FromArgb(outlineColorData);
				// Red and blue are swapped, and a zero alpha becomes 255. For example, 0x000000FF
				// first reads as blue 255 and ends as opaque red.
				outlineColor = Color.FromArgb((outlineColor.A != 0 ? outlineColor.A : 255), outlineColor.B, outlineColor.G, outlineColor.R);	//invert it
			}

			var size = 1D;
			if (sizeKey != null && values.TryGetValue(sizeKey, out var sizeData) && double.TryParse(sizeData.Value, out var polySize))
			{
				size = polySize;
			}

			if (PGUID != Guid.Empty)
			{
				// A PGUID that matches no node falls back to aqe as the parent.
				if (!getElementByID(PGUID, out parentElm))
				{
					parentElm = aqe;
				}
			}
			else if (aqg && !string.IsNullOrWhiteSpace(groupName))// Find or Create the parent.
			{
				// Groups are matched by name, and the first match wins.
				parentElm = aqf.FirstOrDefault(sElm => sElm.Name == groupName);

				if (parentElm == null)
				{
					groupCreated = true;
					parentElm = new ElementTreeViewNode()
					{
						Name = groupName,
						Type = GroupNodeType.group,
						ParentID = aqe.ID
					};

					if (aqk != null)
					{
						parentElm.ID = aqk(_globalSettings, null, parentElm);
					}
					else
					{
						parentElm.ID = Guid.NewGuid();
					}

					// The group is inserted before the notifications so that listeners can find it
					// by ID.
					this.InsertNodeWithRange(parentElm);
					NotifyNodeChanges(parentElm);
					OnElementUpdated(parentElm.ID);
				}
			}else
			{
				parentElm = aqe;
			}

			// A non-empty sGUID that matches no node creates a new node with that GUID. Only an
			// empty sGUID allows the serial number and cache-string lookup.
			if (!getElementByID(sGUID, out element))
			{
				if (sGUID != Guid.Empty || !getElementByID(serialNo, cacheStr, out element))
				{
					// Create New ElementTreeViewNode
					element = new ElementTreeViewNode();
					isNew = true;

					if (sGUID == Guid.Empty)
					{
						if (aqk == null)
							element.ID = Guid.NewGuid();
						else
							element.ID = aqk(_globalSettings, serialNo, element);
					}
					else
					{
						element.ID = sGUID;
					}

					element.ParentID = parentElm.ID;
					this.InsertNodeWithRange(element);
				}
			}

			if (!isNew)
			{
				element.copySettings();
				// Update element properties.
				if (!string.IsNullOrWhiteSpace(elmName) && element.Name != elmName)
				{
					settingsUpdated = true;
					element.Name = elmName;
				}

				if (PGUID != Guid.Empty)
				{
					// Try to find the parent by the idef PGUID number.
					if (element.ParentID != parentElm.ID)
					{
						// Nodes with an empty ParentID are left where they are.
						if (element.ParentID != Guid.Empty)
						{
							var iParElm = parentElm;

							// The loop climbs from the proposed parent through its ancestors.
							// Reaching the element itself means the move would put it under its
							// own descendant, so the element is moved only when the chain ends in
							// null.
							while (iParElm != null && iParElm.ID != element.ID)
								iParElm = aqf.FirstOrDefault(sElm => sElm.ID == iParElm.ParentID);

							if (iParElm == null)
							{
								settingsUpdated = true;
								element.ParentID = parentElm.ID;
							}
						}
					}
				}

				// Only element nodes with a positive serial number that differs from the stored
				// one are renumbered.
				if (newElmType == GroupNodeType.element && (serialNo.HasValue && serialNo.Value > 0) && (serialNo != element.SerialNo))
				{
					settingsUpdated = true;
					SetSerialNumber(element, serialNo.Value);
				}
			}
			else
			{
				element.Name = (string.IsNullOrWhiteSpace(elmName) ? this.GetDefaultElementName(parentElm, GroupNodeType.element) : elmName);
				element.SerialNo = newElmType == GroupNodeType.group ? null : serialNo;
				element.ParentID = parentElm.ID;
				element.Type = newElmType;
				// Elements get image index 2 and groups get index 0.
				element.ImageIndex = (newElmType == GroupNodeType.element ? 2 : 0);

				if (!string.IsNullOrWhiteSpace(cacheStr))
				{
					element.Identifier = cacheStr;
				}

				if (fileType == "excE")
				{
					element.fixedLength = true;
				}
			}

			if (kmlStyles != null)
			{
				// The default colours and size give the key "fffdf0bf/fffdf0bf/1". Records with
				// equal colours and size share one style object.
				var styleID = lineColor.ToArgb().ToString("x8") + "/" + outlineColor.ToArgb().ToString("x8") + "/" + size;
				if (!kmlStyles.TryGetValue(styleID, out var kmlStyle))
				{
					// Outside "excE", the line colour is stored with alpha 50.
					kmlStyle = (fileType == "excE") ? new KMLStyle(lineColor, outlineColor, size) : new KMLStyle(Color.FromArgb(50, lineColor), outlineColor, size);
					kmlStyles.Add(styleID, kmlStyle);
				}

				KMLBaseObject kobj;
				// A non-negative exterior makes a polyline, a positive radius makes a point
				// (radius truncated to int), and anything else makes a polygon. The polyline and
				// polygon cases read points[0], so points must hold at least one ring.
				if (exterior >= 0)
				{
					kobj = new KMLPolyline
					{
						Points = points[0],
						Exterior = exterior,
					};
				}
				else if (rad > 0)
				{
					kobj = new KMLPoint
					{
						Lat = lat,
						Lng = lng,
						Radius = (int)rad,
					};
				}
				else
				{
					kobj = new KMLPolygon
					{
						Points = points[0],
						Holes = holes,
					};
				}

				element.SetKMLObject(kobj, kmlStyle, _globalSettings, aqd);
			}

			if (groups != null && this.UpdateElmSettings(parentElm, fileType, groups, 0, out nodeChanged))
				settingsUpdated = true;

			// A null serial number is passed on as 0.
			if (this.UpdateElmSettings(element, fileType, byIdentifier, serialNo == null ? 0 : serialNo.Value, out nodeChanged))
				settingsUpdated = true;

			// When styles are supplied, nodeChanged takes the result of kmlSet, replacing the
			// value from the settings updates.
			if (kmlStyles != null)
				nodeChanged = element.kmlSet(_globalSettings, element.GeoCache?.GetKMLObject("Selected", null, default));

			if (fileType == "excE" || fileType == "kmlExte")
			{
				// Try to find a main image.
				if (values.TryGetValue("Other1", out var other1))
				{
					if (!string.IsNullOrEmpty(other1.Value))
					{
						var impComModule = _globalSettings.mainImageSelectorModule;
						var impComSetting = element.GrpComSettings.getSettings(impComModule);

						if (!(impComSetting is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[])impComSetting).Length < 1)
							impComSetting = new IAutoGRAPHSettings[] { new GrpElmComSettings() };

						var imageSettings = (GrpElmComSettings)((IAutoGRAPHSettings[])impComSetting)[0];

						// The "location:" prefix and then the "resource:" prefix are stripped from
						// the record's own Other1 value, in that order.
						if (other1.Value.StartsWith("location:"))
							other1.Value = other1.Value.Substring("location:".Length);

						if (other1.Value.StartsWith("resource:"))
							other1.Value = other1.Value.Substring("resource:".Length);

						((ElementImageProps)imageSettings.mainImage).image = other1.Value;

						if (values.TryGetValue("Colour", out var colourData) && int.TryParse(colourData.Value, out var colour))
						{
							// A colour of -1 is stored as hue 0.
							if (colour == -1)
								colour = 0;

							imageSettings.mainImage.hue = colour;
						}

						// Modified settings are fixed only when updateSettings reports a change.
						if (element.GrpComSettings.updateSettings(impComModule, impComSetting))
							element.fixModifiedSettings(SettingsType.main, impComModule);
					}
				}

				if (values.ContainsKey("Properties"))
				{
					var xDoc = values["Properties"].Value;
					if (!string.IsNullOrWhiteSpace(xDoc))
					{
						try
						{
							var prpModule = _globalSettings.propertiesRegistryModule;
							var oldSetting = element.GrpComSettings.getSettings(prpModule);
							// The settings are cloned so that the comparison below can tell
							// whether anything differs from oldSetting.
							var prpSetting = GlobalSettingsExtenders.CloneObject<object>(oldSetting);

							if (!(prpSetting is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[])prpSetting).Length < 1)
								prpSetting = new IAutoGRAPHSettings[] { new Modules.PropertiesRegistry.GrpComSettings() };

							var prpSettings = (Modules.PropertiesRegistry.GrpComSettings)((IAutoGRAPHSettings[])prpSetting)[0];
							var oldProps = (prpSettings.properties == null) ? new List<RegistryProperty>() : prpSettings.properties.ToList();
							var xProp = new RegistryProperty()
							{
								name = "Properties",
								type = PropType.xml_document,
								value = xDoc
							};

							// An existing property named "Properties" is kept, and the new XML is
							// then not added.
							if (oldProps.FirstOrDefault(oProp => oProp.name == xProp.name) == null)
								oldProps.Add(xProp);

							// Properties are sorted by name before the equality check.
							prpSettings.properties = oldProps.OrderBy(p => p.name).ToArray();

							if (!InstalledModuleExtenders.settingsEquals(oldSetting, prpSetting))
							{
								if (element.GrpComSettings.updateSettings(prpModule, prpSetting))
								{
									element.fixModifiedSettings(SettingsType.main, prpModule);
									nodeChanged = true;
								}
							}
						}
						catch (Exception ex)
						{
							// A failure here is logged, and the import of this record continues.
							GlobalSettings.LogError("Importing Properties for " + element.Name, ex);
						}
					}
				}
			}

			if (settingsUpdated)
				aqj.settingsUpdatesCount++;

			// A created group also enters this branch. For example, an existing element placed
			// under a new group adds one to newElementsCount here and one to newGroupsCount below.
			if (isNew || groupCreated)
			{
				if (element.Type == GroupNodeType.element)
					aqj.newElementsCount++;
				else
					aqj.newGroupsCount++;
			}
			if (groupCreated)
				aqj.newGroupsCount++;

			// Listeners are told only when something was updated or created.
			if (settingsUpdated || isNew || groupCreated)
			{
				NotifyNodeChanges(element);
				OnElementUpdated(element.ID);
			}

			return element.ID;
		}
	}
}

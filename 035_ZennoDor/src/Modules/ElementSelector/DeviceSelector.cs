/*
 * Acts as the host's module for selecting monitoring objects. It hands the host fresh settings
 * objects, converts and clamps settings when they are validated, and builds the view properties of
 * a device or group: colour, blink flag, image layers, description, coordinates, geopos value and
 * time zone. getGroupOrDeviceProps reads the element's own Coloring settings, with image settings
 * expected at index 0 and cursor colouring at index 1, and passes them to a delegate that builds
 * the image list. getGroupProps runs it for each folder node and, on request, merges geofence
 * figure flags across those folders. The selection, grouping, online-data and route members are
 * virtual defaults that return empty values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.TimeSpanSelector;
using AGNodeType = GarraTix.GroupNodeType;

namespace ZennoDor.Modules.ElementSelector
{
	[ModuleInfo("Monitoring objects", "", "Selecting a monitoring objects", "DeviceSelector", false)]
    public class DeviceSelector : IDeviceSelector, IAutoGRAPHModule, ISettingsValidators
	{
		public DeviceSelector()
		{

		}

		#region IAutoGRAPHModule Members

		void IAutoGRAPHModule.Initialize(IZennoDor mainProvider)
		{

		}

		/// <summary>
		/// Gives a pair with an empty first item and a message for IDeviceDataHandler and
		/// ITripsSelector; any other interface gets null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type interfaseType)
		{
			if (interfaseType == typeof(IDeviceDataHandler))
			{
				return new Tuple<string, string>(String.Empty, "Устройство не поддерживает ну та, что выбрали");
			}
			if (interfaseType == typeof(ITripsSelector))
			{
				return new Tuple<string, string>(String.Empty, "Устройство не поддерживает ну та, что выбрали");
			}
			return null;
		}

		/// <summary>
		/// The view settings, and the module's common and individual settings, as the host asks them (Common, Individual at Module).
		/// </summary>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
		{
			switch (types)
			{
				case SettingsType.View:
					return new IAutoGRAPHSettings[] { new ViewDevSettings() };
				case SettingsType.Common:
					if (element == ElementType.Module)
						return new IAutoGRAPHSettings[] { new ModDevComSettings() };
					return null;
				case SettingsType.Individual:
					if (element == ElementType.Module)
						return new IAutoGRAPHSettings[] { new ModDevIndSettings() };
					return null;
				// a device's group settings as the host asks them (035 fillSettingsLists), in the order the cursor coloring and
				// the cursor images read them: the images, the cursor colouring (the validator's GrpElmComSettings conversion)
				case SettingsType.CommonSettings:
					return element == ElementType.Device ? new GrpElmComSettings().createNewSettings() : null;
			}
			return null;
		}

		/// <summary>
		/// Works in three passes over obj, in order: it expands a lone GrpElmComSettings, rebuilds
		/// ModDevComSettings sources, then clamps ModIndSettings numbers in place.
		/// </summary>
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object obj,
			List<string> errors, Guid senderGuid)
		{
			bool created = false;
			IAutoGRAPHSettings set;
			// Only a one-element array is expanded; obj then becomes the array that
			// createNewSettings returns, so the later checks look at that new array's first item.
			if (obj is IAutoGRAPHSettings[] sets && sets.Length == 1)
			{
				set = sets[0];
				if (set is GrpElmComSettings)
				{
					obj = ((GrpElmComSettings)set).createNewSettings();
					created = true;
				}
			}
			if (obj is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])obj).Length >= 1)
			{
				if (((IAutoGRAPHSettings[])obj)[0] is ModDevComSettings)
				{
					var sdata = ((IAutoGRAPHSettings[])obj)[0] as ModDevComSettings;
					// The source list is replaced by what createItemFormatsList builds from the
					// current list, so the stored value is always the rebuilt one.
					sdata.sourcesParams = ModDevComSettings.createItemFormatsList(sdata.sourcesParams);
				}
			}
			if (obj is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])obj).Length >= 1)
			{
				if (((IAutoGRAPHSettings[])obj)[0] is ModIndSettings)
				{
					var sper = ((IAutoGRAPHSettings[])obj)[0] as ModIndSettings;
					// Square decimals are kept in 0..4 and perimeter decimals in 0..3; for example
					// 7 becomes 4 and -2 becomes 0.
					if (sper.squareDecPlacesNum < 0)
						sper.squareDecPlacesNum = 0;
					else if (sper.squareDecPlacesNum > 4)
						sper.squareDecPlacesNum = 4;
					if (sper.perimeterDecPlacesNum < 0)
						sper.perimeterDecPlacesNum = 0;
					else if (sper.perimeterDecPlacesNum > 3)
						sper.perimeterDecPlacesNum = 3;
					// Only device-individual settings get the further limits: hide time in 1..5
					// and each of the four actuality times in 1..10000, so 0 becomes 1 and 20000
					// becomes 10000.
					if (sper is ModDevIndSettings)
					{
						var sdat = sper as ModDevIndSettings;
						if (sdat.hideFilesTime < 1)
							sdat.hideFilesTime = 1;
						else if (sdat.hideFilesTime > 5)
							sdat.hideFilesTime = 5;
						if (sdat.dataActualityAncientTime < 1)
							sdat.dataActualityAncientTime = 1;
						else if (sdat.dataActualityAncientTime > 10000)
							sdat.dataActualityAncientTime = 10000;
						if (sdat.dataActualityOutdatedTime < 1)
							sdat.dataActualityOutdatedTime = 1;
						else if (sdat.dataActualityOutdatedTime > 10000)
							sdat.dataActualityOutdatedTime = 10000;
						if (sdat.coordsActualityAncientTime < 1)
							sdat.coordsActualityAncientTime = 1;
						else if (sdat.coordsActualityAncientTime > 10000)
							sdat.coordsActualityAncientTime = 10000;
						if (sdat.coordsActualityOutdatedTime < 1)
							sdat.coordsActualityOutdatedTime = 1;
						else if (sdat.coordsActualityOutdatedTime > 10000)
							sdat.coordsActualityOutdatedTime = 10000;
					}
				}
			}
			// created is true only when obj was replaced by the expanded array, which tells the
			// host it gets back a new object and not the one it passed in.
			return new SettingsValidateResult(created, obj);
		}

		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element,
			PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string xmlString,
			Dictionary<string, string> subItems,
			object data1, object data2, ref object data4, ref object data5, ref object data6, ref object data7,
			int fileVersion)
		{
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string xmlString,
			Dictionary<string, Dictionary<string, ElementImportData>> subItemsDict,
			object data1,
			object data2, ref object data4, ref object data5, ref object data6, ref object data7, int fileVersion)
		{
		}

		public virtual void Close(IZennoDor shellProvider)
		{

		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid)
		{
			return null;
		}

		#endregion

		#region IDeviceSelector Members


		DevPrmsGroupInfo[] IDeviceSelector.GetDevPrmsGroupInfoArray(IZennoDor shellProvider, Guid guid,
			DevPrmsType devPrmsType, ImagesSize imagesSize)
		{

			// Both calls pass straight through to the host's DeviceSelector; this module adds
			// nothing to their results.
			return shellProvider.DeviceSelector.GetDevPrmsGroupInfoArray(guid, devPrmsType, imagesSize);
		}

		AGBandInfo[] IDeviceSelector.GetDevPrmBands(IZennoDor shellProvider, DevPrmsGroupInfo[] info, float scale)
		{
			return shellProvider.DeviceSelector.GetDevPrmBands(info, scale);
		}

		ViewProperties IDeviceSelector.GetGroupOrDeviceProps(IZennoDor shellProvider, Guid guid, OnlineInfo info)
		{
			// Passes this class's own virtual getImagePropertiesList as the builder, so an
			// override in a subclass takes effect here too.
			return getGroupOrDeviceProps(shellProvider, guid, info, getImagePropertiesList);
		}

		public ColoringSettings GetCursorColoring(IZennoDor shellProvider, Guid guid)
		{
			// Reads only this item's settings (InheritType.ThisItem); it returns null when there
			// are fewer than two entries or when the second is not CursorColouringSettings.
			var sets = shellProvider.GetMySettings(SettingsType.Coloring, ElementType.Device, guid, InheritType.ThisItem);
			switch (sets)
			{
			case null:
			case { Length: < 2 }:
				return null;
			}
			if (sets[1] is not CursorColouringSettings cursors)
				return null;
			return cursors.cursorColoring;
		}

		public virtual ImagingSettings GetCursorImaging(IZennoDor shellProvider, Guid guid,  ImagesSize imagesSize)
		{
			// The default imaging has both parts null.
			return new ImagingSettings(null, null);
		}

		/// <summary>
		/// Builds view properties for each folder in group. When fillGeoFenceInfo is set, it also
		/// ORs together the geofence table and figure flags of those folders and writes them back
		/// through the ref parameters.
		/// </summary>
		protected Dictionary<Guid, ViewProperties> getGroupProps(
			IZennoDor shellProvider, GroupOrElementInfo[] group,
			Dictionary<Guid, OnlineInfo> onlineInfoDict,
			HashSet<Guid> checkedChildren, ref Dictionary<GroupOrElementInfo, bool> geoFenceInfo, 
			ref Dictionary<PropertyTable, bool> visibleGFTables, bool fillGeoFenceInfo,
			Func<IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<ImageProperties>>
				getImgPropertiesListFunc)
		{
			// A null or empty group gives null and not an empty dictionary, the same as when no
			// folder produces an entry.
			if (group == null || group.Length == 0)
				return null;

			var devPrmProps = new Dictionary<Guid, ViewProperties>();

			Dictionary<GroupOrElementInfo, bool> geoFenceDictFigures;
			GroupOrElementInfo[] figures;

			Dictionary<Guid, GroupOrElementInfo> elements;

			// The figure lookups are made once, before the loop, and only when geofence data is
			// wanted.
			if (fillGeoFenceInfo)
			{
				geoFenceDictFigures = new Dictionary<GroupOrElementInfo, bool>();

				// The caller's visibleGFTables is replaced whenever geofence data is filled, so
				// values it held before are lost.
				visibleGFTables = new Dictionary<PropertyTable, bool>();

				elements = shellProvider.GetElementGuids(ElementType.ThematicFigure);

				figures = shellProvider.GetElementNodes(ElementType.ThematicFigure, default, true);
			}
			else
			{
				geoFenceDictFigures = null;
				figures = null;
				elements = null;
			}


			// Only folder nodes are used, and a non-null checkedChildren also limits them to the
			// listed GUIDs.
			foreach (var grp in group.Where(gr => gr.Type == AGNodeType.Folder))
			{
				if (checkedChildren != null && !checkedChildren.Contains(grp.GUID))
					continue;

				OnlineInfo grpInfo = null;
				// A folder with no online entry gets null info, which yields the default colour
				// and no blink.
				onlineInfoDict?.TryGetValue(grp.GUID, out grpInfo);

				// Dictionary.Add throws if the same folder GUID comes up twice.
				devPrmProps.Add(grp.GUID, getGroupOrDeviceProps(shellProvider, grp.GUID, grpInfo, getImgPropertiesListFunc));
				
				if (fillGeoFenceInfo)
				{
					var info = shellProvider.DeviceSelector.GetGFSettings(grp.GUID);
					if (info != null)
					{
						var guids = info.Item1;
						var values = info.Item2;
						foreach (var table in info.Item3)
						{
							// Table visibility is ORed across folders: a table visible in any
							// folder stays visible.
							if (visibleGFTables.ContainsKey(table.Key))
							{
								var vit = visibleGFTables;
								vit[table.Key] |= table.Value;
							}
							else
								visibleGFTables.Add(table.Key, table.Value);
						}

						// guids and values are parallel arrays. A GUID that is not among the
						// figure elements falls back to the first figure node, the same node later
						// checked as the whole-set entry.
						for (int i = 0; i < guids.Length; ++i)
						{
							if (!elements.TryGetValue(guids[i], out GroupOrElementInfo curInfo))
								curInfo = figures[0];
							var curValue = values[i];
							if (geoFenceDictFigures.ContainsKey(curInfo))
								geoFenceDictFigures[curInfo] |= curValue;
							else
								geoFenceDictFigures.Add(curInfo, curValue);
						}
					}
				}
			}

			if (fillGeoFenceInfo)
			{
				var resultFigures = new Dictionary<GroupOrElementInfo, bool>();
				bool allFigures = false;

				// When the first figure node is flagged true, it alone becomes the result and the
				// walk stops.
				var groupInfo = figures[0];

				var devBoolTab = new Dictionary<Guid, int>(figures.Length);

				foreach (var flabel in geoFenceDictFigures)
				{
					if (flabel.Key.GUID == groupInfo.GUID && flabel.Value)
					{
						allFigures = true;
						resultFigures.Add(flabel.Key, flabel.Value);
						break;
					}

					// Counts how often each figure is reached, by itself or as a descendant of
					// another entry.
					checkChildren(flabel.Key, flabel.Value, ref devBoolTab);
				}

				// Only figures reached exactly once are kept. For example, if both A and its
				// direct child B are entries, B is counted once under A and once by itself, so B
				// reaches 2 and is dropped while A stays at 1.
				if (!allFigures)
					resultFigures = geoFenceDictFigures
						.Where(a => devBoolTab.ContainsKey(a.Key.GUID) && devBoolTab[a.Key.GUID] == 1)
						.ToDictionary(a => a.Key, a => a.Value);

				// When nothing remains, geoFenceInfo is left as the caller passed it.
				if (resultFigures.Any())
				{
					geoFenceInfo = resultFigures;

				}
			}

			return devPrmProps.Count > 0 ? devPrmProps : null;
		}
		/// <summary>
		/// Counts the node, then always hands its direct children to the array overload, whatever
		/// curValue is.
		/// </summary>
		private void checkChildren(GroupOrElementInfo curInfo, bool curValue, ref Dictionary<Guid, int> devBoolTab)
		{
			if (devBoolTab.ContainsKey(curInfo.GUID))
				devBoolTab[curInfo.GUID]++;
			else
				devBoolTab.Add(curInfo.GUID, 1);
			
			if (curInfo.Children != null)
				checkChildren(curInfo.Children, curValue, ref devBoolTab);
		}
		/// <summary>
		/// Each child is counted, but the walk goes deeper only for a true value, so a false entry
		/// covers just its direct children.
		/// </summary>
		private void checkChildren(GroupOrElementInfo[] curInfo, bool curValue, ref Dictionary<Guid, int> devBoolTab)
		{
			for (int j = 0; j < curInfo.Length; ++j)
			{
				var curChild = curInfo[j];

				if (devBoolTab.ContainsKey(curChild.GUID))
					devBoolTab[curChild.GUID]++;
				else
					devBoolTab.Add(curChild.GUID, 1);

				if (!curValue)
					continue;

				if (curChild.Children != null)
					checkChildren(curChild.Children, curValue, ref devBoolTab);
			}
		}


		/// <summary>
		/// Expects grpComSettings[0] to be BackForeImagesSettings and stacks the layers in this
		/// order: background images, main image, foreground images.
		/// </summary>
		public virtual List<ImageProperties> getImagePropertiesList(IZennoDor shellProvider,
			IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
		{
			var colSets = (BackForeImagesSettings) grpComSettings[0];
			var finalParams = onlineInfo?.finalParams;
			bool simulation;
			List<ImageProperties> imagesPropsArray = new List<ImageProperties>();
			// With no online info the layers are built in simulation mode; the main image is
			// always passed with true.
			simulation = onlineInfo == null;

			if (colSets.backgroundImages !=null)
				foreach (var backgroundImage in colSets.backgroundImages)
					imagesPropsArray.addImageProperties(backgroundImage, finalParams, simulation);

			imagesPropsArray.addImageProperties(mainImage, finalParams,true);

			if (colSets.foregroundImages != null)
				foreach (var foregroundImage in colSets.foregroundImages)
					imagesPropsArray.addImageProperties(foregroundImage, finalParams, simulation);

			// If no layer was added, one placeholder is returned instead: an empty path, false,
			// 100 and a fully transparent colour.
			if (imagesPropsArray.Count == 0)
				imagesPropsArray.Add(new ImageProperties(string.Empty, false, 100, Color.FromArgb(0)));

			return imagesPropsArray;
		}

		/// <summary>
		/// Returns null when the coloring settings have fewer than two entries or the host has no
		/// image properties for the GUID. Otherwise the result combines the image layers, the
		/// computed colour, the blink result and the registry values.
		/// </summary>
		public ViewProperties getGroupOrDeviceProps(IZennoDor shellProvider, Guid guid,
			OnlineInfo onlineInfo, Func<IZennoDor, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<ImageProperties>> getImgPropertiesListFunc)
		{
			var sets = shellProvider.GetMySettings(SettingsType.Coloring, ElementType.Device, guid, InheritType.ThisItem);
			switch (sets)
			{
			case null:
			case { Length: < 2 }:
				return null;
			}
			var imageInfo = shellProvider.GetImageProps(ElementType.Device, guid);
			if (imageInfo == null)
				return null;
			
			var cursors = (CursorColouringSettings) sets[1];
			// Without online parameters, neither the blink check nor the colour rules run, so the
			// colour stays at the default.
			var finalParams = onlineInfo?.finalParams != null
				? onlineInfo.finalParams
				: null;
			var imagesPropsArray = getImgPropertiesListFunc(shellProvider, sets, onlineInfo, imageInfo);
			var coloringSet = cursors.cursorColoring;
			var foundCondition = false;
			var color = Color.FromArgb(coloringSet.defaultColor);
			if (finalParams != null)
			{
				// A parameter value is looked up under its name plus the field separator plus
				// RawValue, then plus Value. DateTime and Image values are skipped, and the rest
				// are converted to double and compared using the operator's entry in the compare
				// table.
				var blinkParam = cursors.blinking;
				if (!string.IsNullOrWhiteSpace(blinkParam.parameter))
				{
					if (finalParams.TryGetValue(blinkParam.parameter + GarraTix.Constants.Controls.fieldSeparator +
					                            AddValueType.RawValue, out object currentValueTemp) ||
					    finalParams.TryGetValue(blinkParam.parameter + GarraTix.Constants.Controls.fieldSeparator +
					                            AddValueType.Value, out currentValueTemp))
						if (currentValueTemp is not DateTime)
							if (currentValueTemp is not Image)
								foundCondition = GarraTix.CompareOperations.compare[(int) blinkParam.oper]((
									ArrayOperations.convertValueToDouble(currentValueTemp)), blinkParam.value);
				}
				// definedBy picks one of three rules; any other value keeps the default colour.
				switch (coloringSet.definedBy)
				{
				case ColorDefinedBy.Condition:
					// Entries are tried in list order, and the first one whose condition holds
					// sets the colour; break leaves the foreach.
					if (coloringSet.fewColors != null)
						foreach (ColorConditionProps a in coloringSet.fewColors)
						{
							if (a != null)
							{
								if (!string.IsNullOrWhiteSpace(a.parameter))
								{
									if (finalParams.TryGetValue(a.parameter + GarraTix.Constants.Controls.fieldSeparator +
									                            AddValueType.RawValue, out object currentValueTemp) ||
									    finalParams.TryGetValue(a.parameter + GarraTix.Constants.Controls.fieldSeparator +
									                            AddValueType.Value, out currentValueTemp))
										if (currentValueTemp is not DateTime)
											if (currentValueTemp is not Image)
												if (GarraTix.CompareOperations.compare[(int) a.oper](
													    (ArrayOperations.convertValueToDouble(currentValueTemp)), a.value))
												{
													color = Color.FromArgb(a.color);
													break;
												}
								}
							}
						}

					break;
				// The colour comes from the status entry for the parameter, with the raw-value key
				// tried before the value key.
				case ColorDefinedBy.DeviceState:
					if (onlineInfo != null)
					{
						if (onlineInfo.finalStatuses != null)
						{
							if (coloringSet.parameter != null)
							{
								DevSwitchPrmStatusInfo info = null;
								if (onlineInfo.finalStatuses.TryGetValue(
									    coloringSet.parameter + GarraTix.Constants.Controls.fieldSeparator +
									    AddValueType.RawValue,
									    out info))
									color = Color.FromArgb(info.color);
								else if (onlineInfo.finalStatuses.TryGetValue(coloringSet.parameter +
								                                              GarraTix.Constants.Controls.fieldSeparator +
								                                              AddValueType.Value, out info))
									color = Color.FromArgb(info.color);
							}
						}
					}

					break;
				// Gradient stops are sorted by value in ascending order before interpolation; a
				// NaN or infinite value keeps the default colour.
				case ColorDefinedBy.ColorGradient:
					if (coloringSet.oneColors != null && coloringSet.oneColors.Length != 0)
					{
						if (finalParams.TryGetValue(coloringSet.parameter + GarraTix.Constants.Controls.fieldSeparator +
						                            AddValueType.RawValue, out object currentParamValue) ||
						    finalParams.TryGetValue(coloringSet.parameter + GarraTix.Constants.Controls.fieldSeparator +
						                            AddValueType.Value, out currentParamValue))
							if (currentParamValue is not DateTime)
								if (currentParamValue is not Image)
								{
									double value = ArrayOperations.convertValueToDouble(currentParamValue);
									if (!double.IsNaN(value))
										if (!double.IsInfinity(value))
										{
											double valueDouble = value;
											var arrayGradient = coloringSet.oneColors;
											color = ArrayOperations.gradient(valueDouble,
												arrayGradient.OrderBy(cc => cc.value).ToArray());
										}
								}
					}

					break;
				}
			}

			// Description and Prip_Coord are read with false and geopos with true; geopos is used
			// only when it is a decimal, otherwise it is 0.
			var groupDescrTemp = new RegistryProperty("Description");
			RegistryProperty pripCoordTemp;
			RegistryProperty geoPosTemp;
			shellProvider.PropertiesRegistry.GetProps(ElementType.Device, guid, false, new [] {groupDescrTemp, pripCoordTemp = new RegistryProperty("Prip_Coord")});
			shellProvider.PropertiesRegistry.GetProps(ElementType.Device, guid, true, new [] {geoPosTemp = new RegistryProperty("geopos")});
			return new ViewProperties(shellProvider.GetDeviceTimeZone(guid), groupDescrTemp.value,
				pripCoordTemp.value as string,
				geoPosTemp.value is decimal ? decimal.ToDouble((decimal) geoPosTemp.value) : 0, foundCondition, color, imagesPropsArray.ToArray());
		}

		public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType,
			Guid senderGuid)
		{
		}

		// What only the selector's panel knows (036's selector holds it): without it nothing is selected, grouped or routed.
		public virtual Guid GetCurrentGroupOrDevice(IZennoDor shellProvider) => Guid.Empty;

		/// <summary>
		/// The default sets no source info.
		/// </summary>
		public virtual Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo)
		{
			sourceInfo = null;
			return Guid.Empty;
		}

		public virtual bool IsDSGrouping(IZennoDor shellProvider) => false;

		/// <summary>
		/// These iterators give an empty sequence, never null.
		/// </summary>
		public virtual IEnumerable<Guid> GetGroupedDevices(IZennoDor shellProvider, bool includeSubGroups) { yield break; }

		public virtual IEnumerable<Guid> GetSelectedDevices(IZennoDor shellProvider, bool alphabetic) { yield break; }

		public virtual void SetCurrentGroupOrDevice(IZennoDor shellProvider, Guid guid, SourceType sourceType = SourceType.None) { }

		public virtual void SetGroupOfCurrentDevice(IZennoDor shellProvider, Guid deviceGuid) { }

		public virtual void SelectDevice(Guid guid) { }

		public virtual void Receiving(IZennoDor shellProvider) { }

		public virtual void NewMessage(IZennoDor shellProvider) { }

		/// <summary>
		/// The single-GUID defaults return empty arrays, but the dictionary overloads return null,
		/// so callers must handle both.
		/// </summary>
		public virtual OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid) => new OnlineInfo[0];

		public virtual Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids) => null;

		public virtual Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid) => null;

		public virtual DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider, Guid guid) => new DevPrmsRouteInfo[0];

		public virtual void SetDevPrmsRoutes(IZennoDor shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings) { }

		public virtual void DeleteDevPrmsRoutes(IZennoDor shellProvider, Guid guid, Guid[] routesGuids) { }

		public virtual Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues) => new Array[0];

		#endregion

		#region ISettingsValidators Members

		/// <summary>
		/// Devices get the colouring validator and then the images validator; every other element
		/// type gets an empty sequence.
		/// </summary>
		public System.Collections.Generic.IEnumerable<GarraTix.ISettingsValidator> GetValidators(
			GarraTix.ElementType elementType, GarraTix.SettingsValidatorParams validatorPrm)
		{
			if (elementType == GarraTix.ElementType.Device)
			{
				return new GarraTix.ISettingsValidator[]
				{
					new ColouringParamsValidator(validatorPrm), new ImagesParamsValidator(validatorPrm)
				};
			}

			return Enumerable.Empty<GarraTix.ISettingsValidator>();
		}

		#endregion
	}
}

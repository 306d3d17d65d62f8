/*
 * Checks the stored calculated-parameter settings of a group or element and returns warning and
 * error messages about them. Validate first decides whether the settings belong to the element
 * itself. When it has none of its own, it reads the inherited ones, and it returns nothing unless
 * the element has its own registry properties or its own trip splitters. It then walks each
 * designer expression and dispatches by parameter group to type-specific checks. Registry-property
 * references go through the PrepareMessagesCheckPropExisting overloads. Last, it adds one
 * compile-error message for each exception recorded on a device parameter. A single
 * SettingsValidatorMsgGenerator, created in the constructor, builds every message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using Maler;
using GeoClasses;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public sealed partial class CalcPrmsSettingsValidator: ISettingsValidator
	{
		/// <summary>
		/// Options supplied by the caller. Only OnlyActualPropValue is read: it chooses whether
		/// property checks look at the current value alone or at every dated entry.
		/// </summary>
		private SettingsValidatorParams validatorParams;
		/// <summary>
		/// Built once from GlobalSettings.CommonFields and shared by every check in this instance.
		/// </summary>
		private SettingsValidatorMsgGenerator validatorMsgGenerator;

		public string ValidatorName
		{
			get
			{
				return (yg.hwh("", 63556));
			}
		}

		public CalcPrmsSettingsValidator(SettingsValidatorParams validatorParams)
		{
			this.validatorParams = validatorParams;
			validatorMsgGenerator =	new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
		}

		/// <summary>
		/// Always returns a list, never null. It is empty when no settings are found, when the
		/// settings are inherited with nothing element-specific, or when the first stored item is
		/// not CalcPrmsSettings. Designer-expression messages come first, then compile errors.
		/// </summary>
		public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider,
			ElementType type, GroupOrElementInfo element)
		{
			List<SettingsValidatorMessage> messages = new List<SettingsValidatorMessage>();
			// Store settings attached directly to this element. Null means the element stores none
			// itself.
			IAutoGRAPHSettings[] agSettings = shellProvider.GetMySettings(SettingsType.Store, type, element.GUID);
			DeviceDataHandler moduleDDH = null;
			bool isInherited = false;

			if(agSettings == null)
			{
				// Falls back to settings found through the parents and marks the result as
				// inherited.
				agSettings = shellProvider.GetMySettings(SettingsType.Store, type, element.GUID, InheritType.ByParents);
				isInherited = true;
			}

			if(isInherited)
			{
				// Inherited settings are still checked when the element has its own registry
				// properties, because property lookups below use this element's GUID. First()
				// throws if no PropertiesRegistry module is registered.
				ModuleInfo registryModule = shellProvider.GetModuleInfo(
									shellProvider.GetModulesGuidArray(x => x is PropertiesRegistry.PropertiesRegistry).First());
				GrpComSettings ownProps = registryModule?.shellProvider.GetMySettings(SettingsType.Store, type, element.GUID)
					?.FirstOrDefault() as GrpComSettings;

				if(ownProps?.properties != null)
					isInherited = false;

				if(isInherited)
				{
					// Own trip splitters in the TripsSelector Share settings also make the element
					// worth checking. This First() likewise needs that module to be registered.
					ModuleInfo tripsModule = shellProvider.GetModuleInfo(
										shellProvider.GetModulesGuidArray(x => x is TripsSelector.TripsSelector).First());
					TripsSelector.GrpDevIndSettings ownTrips = tripsModule?.shellProvider.GetMySettings(SettingsType.Share, type, element.GUID)
						?.FirstOrDefault() as TripsSelector.GrpDevIndSettings;

					if(ownTrips?.splittersArray != null)
						isInherited = false;

					// Purely inherited settings with no element-specific properties or splitters
					// produce no messages.
					if(isInherited)
						return messages;
				}
			}

			// Also covers the parent lookup returning null or an empty array.
			if(agSettings == null || agSettings.Length == 0)
				return messages;

			// Only the first settings item is validated. Any later items are ignored.
			CalcPrmsSettings settings = agSettings[0] as CalcPrmsSettings;

			if(settings == null)
				return messages;

			if(settings.designerParamsList != null)
			{
				// OfType skips null entries and any designer params that are not expressions.
				foreach(DesignerParamExpression expr in settings.designerParamsList.OfType<DesignerParamExpression>())
				{
					if(expr.Settings == null)
						continue;

					// Cases ending in continue skip the shared check after the switch. Only
					// Odometer, Speed and Table break out to reach it.
					switch(expr.ParamGroupType)
					{
						case ParamGroupType.Basic:

							switch(expr.CommonChildType)
							{
								case CommonChildType.Fields:

									// Field computing needs a driver source. The source is either
									// a device parameter with the expected name whose list flags
									// share a bit with 19, or a Driver registry property.
									FieldsSettings fieldsSettings = expr.Settings as FieldsSettings;

									if(fieldsSettings == null || !fieldsSettings.EnableFieldsComputing)
										continue;

									DeviceParameter prmDriver = settings.parameters.OfType<DeviceParameter>()
										.FirstOrDefault(x => x.name == yg.hwh("", 59750) && ((int)x.list & 19) != 0);

									// Without such a parameter, the Driver-typed registry property
									// is looked up through the parents. The lookup requires both
									// the name and PropType.Driver to match.
									if(prmDriver == null)
									{
										RegistryProperty driversName = (shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(x => x is PropertiesRegistry.PropertiesRegistry).First())
											.shellProvider.GetMySettings(SettingsType.Store, type, element.GUID, InheritType.ByParents)
											?.FirstOrDefault() as GrpComSettings)
											?.properties
											?.FirstOrDefault(x => x.name == yg.hwh("", 60260) && x.type == PropType.Driver);

										// Neither a matching parameter nor a matching property
										// exists, so the user is warned.
										if(driversName == null)
											messages.Add(validatorMsgGenerator.MsgNotExistPrmOrProp(ValidatorMessageType.Warning, yg.hwh("", 59615), yg.hwh("", 63285)));

										else if(driversName.type != PropType.Driver)
											messages.Add(validatorMsgGenerator.MsgPropInvalidReturnType(ValidatorMessageType.Warning, yg.hwh("", 59615), driversName, PropType.Driver));
									}
									else if(prmDriver.returnType != ReturnType.TabularString)
										messages.Add(validatorMsgGenerator.MsgTabularPrmInvalidReturnType(ValidatorMessageType.Warning, yg.hwh("", 59615), yg.hwh("", 63285)));

									// Field computing also needs an area-based trip splitter in
									// the inherited TripsSelector settings. For example, a single
									// splitter group whose Splitters is null leaves the flag false
									// and produces the warning.
									bool hasTripSharerByArea = false;
									ModuleInfo shareModule = shellProvider.GetModuleInfo(
										shellProvider.GetModulesGuidArray(x => x is TripsSelector.TripsSelector).First());
									IAutoGRAPHSettings[] tripSharerSettings = shareModule?.shellProvider.GetMySettings(SettingsType.Share, type, element.GUID, InheritType.ByParents);
									TripsSelector.GrpDevIndSettings tripGrp = tripSharerSettings?.FirstOrDefault() as TripsSelector.GrpDevIndSettings;

									if(tripGrp?.splittersArray != null && tripGrp.splittersArray.Length > 0 && tripGrp.splittersArray.Any(x => x.Splitters != null && x.Splitters.Any(s => s.type == TripSharerType.ByAreas)))
										hasTripSharerByArea = true;

									if(!hasTripSharerByArea)
										messages.Add(validatorMsgGenerator.MsgNoTripSharerByArea(ValidatorMessageType.Warning, yg.hwh("", 59615)));

									// Field checks are complete, so the shared check below the
									// switch is skipped.
									continue;

								case CommonChildType.Speed:

									// Reading speed from an external base only triggers a warning
									// about a difficult calculation. The text is the expression
									// description plus a suffix.
									SpeedSettings speedSettings = expr.Settings as SpeedSettings;

									if(speedSettings == null || !speedSettings.UseExternalBase)
										continue;

									messages.Add(validatorMsgGenerator.MsgWarnDifficultCalculation(ValidatorMessageType.Warning,
										$"{expr.Description}{yg.hwh("", 59048)}"));
									continue;

								case CommonChildType.Table:

									// Each enabled option adds its own warning, so enabling both
									// streets and Platon gives two messages.
									TableParamsSettings tableSettings = (TableParamsSettings)expr.Settings;

									if(tableSettings.EnableStreets)
										messages.Add(validatorMsgGenerator.MsgWarnDifficultCalculation(ValidatorMessageType.Warning,
											$"{expr.Description}{yg.hwh("", 58094)}"));

									if(tableSettings.EnablePlaton)
										messages.Add(validatorMsgGenerator.MsgWarnDifficultCalculation(ValidatorMessageType.Warning,
											$"{expr.Description}{yg.hwh("", 61864)}"));

									continue;

								// Other child types of the Basic group are not checked.
								default:
									continue;
							}

						case ParamGroupType.GeoFence:

							// A geofence group is configured either through a registry property or
							// through an explicit list of geofence GUIDs.
							GeoFenceSettings geoFences = (GeoFenceSettings)expr.Settings;

							if(geoFences.ByProperty)
							{
								// An empty property name gets a not-set warning, and no registry
								// lookup is made.
								if(string.IsNullOrEmpty(geoFences.PropertyName))
								{
									messages.Add(validatorMsgGenerator.MsgNotSetProperty(ValidatorMessageType.Warning, string.Empty, expr.Description));
									continue;
								}

								// The named property must exist, be of type GeoZone, be non-empty,
								// and point at existing geofence elements.
								var checkPropMsgs = PrepareMessagesCheckPropExisting(shellProvider, element,
									expr, string.Empty, geoFences.PropertyName, PropType.GeoZone);
								messages.AddRange(checkPropMsgs);
							}
							else
							{
								// An empty explicit list is reported as an unset node.
								if(geoFences.GFGuidList.Count == 0)
								{
									messages.Add(validatorMsgGenerator.MsgNodeNotSet(ValidatorMessageType.Warning, expr.Description));
									continue;
								}

								// One existing geofence is enough. For example, with list {A, B}
								// where only B still exists, no message is added. The warning
								// appears only when every listed GUID is missing.
								var guidsGeoFences = shellProvider.GetElementGuids(ElementType.GeoFence);
								bool anyGuidExists = false;

								foreach(Guid gfGuid in geoFences.GFGuidList)
								{
									if(guidsGeoFences.ContainsKey(gfGuid))
									{
										anyGuidExists = true;
										break;
									}
								}

								if(anyGuidExists)
									continue;

								messages.Add(validatorMsgGenerator.MsgNodeNotSet(ValidatorMessageType.Warning, expr.Description));
							}
							continue;

						case ParamGroupType.Tags:

							// Tags are checked once against their Settings object.
							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.Levels:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));

							continue;

						case ParamGroupType.Consumption:

							// Consumption is passed to the common check under the Levels group.
							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, ParamGroupType.Levels,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.Temperature:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.Counters:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							// Counters get the second check only when the consumption main
							// settings are measured by flowmeter.
							ConsumptionMainSettings counterMainSettings = expr.MainSettings as ConsumptionMainSettings;

							if(counterMainSettings == null ||
							counterMainSettings.ConsumptionType != ConsumptionType.ByFlowmeter)
								continue;

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));

							continue;

						case ParamGroupType.MACKIndicators:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.AddressedPoint:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.Path:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						case ParamGroupType.Temperature2Tanks:

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.MainSettings));

							messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
								expr, settings.designerParamsList, expr.Settings));
							continue;

						// Odometer, Speed and Table break out of the switch so that the shared
						// check below runs for them.
						case ParamGroupType.Odometer:
							break;

						case ParamGroupType.Speed:
							break;

						case ParamGroupType.Table:
							break;

						// Any other group, Distances included, produces no messages.
						default:
							continue;
					}

					// Reached only by the three groups that break out of the switch.
					messages.AddRange(PrepareMessagesByCommonPrms(shellProvider, element, expr.ParamGroupType,
						expr, settings.designerParamsList, expr.Settings));
				}
			}

			// Compile errors are reported only when this validator runs inside a DeviceDataHandler
			// module.
			moduleDDH = shellProvider.module as DeviceDataHandler;

			if(moduleDDH != null)
			{
				if(settings.parameters != null && settings.parameters.Length > 0)
				{
					foreach(DeviceParameter exprBase in settings.parameters.OfType<DeviceParameter>())
					{
						if(exprBase.exceptions != null && exprBase.exceptions.Count > 0)
						{
							foreach(KeyValuePair<string, string> exceptionPair in exprBase.exceptions)
							{
								string prmErrorTxt;

								// exprDesc maps an exception key to readable text. A key it does
								// not contain is reported as is. Every exception pair yields
								// exactly one Error message.
								if(moduleDDH.exprDesc.TryGetValue(exceptionPair.Key, out prmErrorTxt))
								{
									messages.Add(validatorMsgGenerator.MsgPrmCompileError(ValidatorMessageType.Error, exprBase.name,
										prmErrorTxt, exceptionPair.Value));
								}
								else
								{
									messages.Add(validatorMsgGenerator.MsgPrmCompileError(ValidatorMessageType.Error, exprBase.name,
										exceptionPair.Key, exceptionPair.Value));
								}
							}
						}
					}
				}
			}

			return messages;
		}

		/// <summary>
		/// Returns the base-member list for a parameter group from BaseMemberStorage. Basic,
		/// GeoFence, Consumption, MACKIndicators and any unlisted group give null.
		/// </summary>
		private List<DesignerParam> GetCommonPrmsFromGroup(ParamGroupType paramGroup)
		{
			// The storage is resolved from the DryIoc container in its current scope on every
			// call.
			var storage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>();

			switch(paramGroup)
			{
				case ParamGroupType.Basic:
					return null;
				case ParamGroupType.GeoFence:
					return null;
				case ParamGroupType.Tags:
					return storage.TagsBaseMembersList;
				case ParamGroupType.Levels:
					return storage.LevelsBaseMembersList;
				case ParamGroupType.Consumption:
					return null;
				case ParamGroupType.Temperature:
					return storage.TemperatureBaseMembersList;
				case ParamGroupType.Counters:
					return storage.CountersBaseMembersList;
				case ParamGroupType.MACKIndicators:
					return null;
				case ParamGroupType.AddressedPoint:
					return storage.AdrPointsBaseMembersList;
				case ParamGroupType.Path:
					return storage.PathBaseMembersList;
				case ParamGroupType.Distances:
					return storage.DistancesBaseMembersList;
				case ParamGroupType.Temperature2Tanks:
					return storage.Temperature2BaseMembersList;
				case ParamGroupType.Odometer:
					return storage.OdometerBaseMembersList;
				case ParamGroupType.Speed:
					return storage.SpeedBaseMembersList;
				case ParamGroupType.Table:
					return storage.TableBaseMembersList;
				default:
					return null;
			}
		}

		/// <summary>
		/// Builds its result from expr.MainSettings alone. It checks the registry properties named
		/// in level, temperature and consumption main settings, and each referenced property must
		/// exist with the expected type and a non-empty value.
		/// </summary>
		private IEnumerable<SettingsValidatorMessage> PrepareMessagesByCommonPrms(IZennoDor shellProvider, GroupOrElementInfo element,
		ParamGroupType paramGroup, DesignerParamExpression expr, List<DesignerParam> commonPrms, object mainSettings)
		{
			List<SettingsValidatorMessage> messages = new List<SettingsValidatorMessage>();

			LevelMainSettings levelSettings = expr.MainSettings as LevelMainSettings;

			if(levelSettings != null)
			{
				// The tare registry is checked only for non-summary levels. An empty tare name is
				// skipped here, not reported.
				if(!levelSettings.IsSummaryLevel)
				{
					if(!string.IsNullOrEmpty(levelSettings.TareRegistryName))
						messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
							expr, yg.hwh("", 59920), levelSettings.TareRegistryName, PropType.Level));
				}
				// Min and max limits are checked only when they come from the registry. An empty
				// ParamName then produces a not-set warning in the called overload.
				if(levelSettings.MinValueVoRP.IsReestrUsed)
					messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
						expr, yg.hwh("", 61811), levelSettings.MinValueVoRP.ParamName, PropType.Double));

				if(levelSettings.MaxValueVoRP.IsReestrUsed)
					messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
						expr, yg.hwh("", 61811), levelSettings.MaxValueVoRP.ParamName, PropType.Double));
			}

			TemperatureMainSettings temperMainSettings = expr.MainSettings as TemperatureMainSettings;

			if(temperMainSettings != null)
			{
				if(temperMainSettings.MinValueVoRP.IsReestrUsed)
					messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
						expr, yg.hwh("", 61811), temperMainSettings.MinValueVoRP.ParamName, PropType.Double));

				if(temperMainSettings.MaxValueVoRP.IsReestrUsed)
					messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
						expr, yg.hwh("", 61811), temperMainSettings.MaxValueVoRP.ParamName, PropType.Double));
			}
			ConsumptionMainSettings consumptionSettings = expr.MainSettings as ConsumptionMainSettings;

			// The coefficient is checked only for fuel-calculation consumption whose coefficient
			// comes from the registry.
			if(consumptionSettings != null && consumptionSettings.ConsumptionType == ConsumptionType.ByFuelCalcs &&
			consumptionSettings.CoefficientVoRP.IsReestrUsed)

				messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element,
					expr, yg.hwh("", 60507), consumptionSettings.CoefficientVoRP.ParamName, PropType.Double));

			return messages;
		}

		/// <summary>
		/// Checks a value that is either a registry reference or a literal string. A registry
		/// reference is checked by name, and limitsProp is passed on. A string value is treated as
		/// a property name only when expr2 returns a TabularString, and its type is inferred from
		/// expr2's field prefix. Any other kind of value produces no messages.
		/// </summary>
		private List<SettingsValidatorMessage> PrepareMessagesCheckPropExisting(IZennoDor shellProvider, GroupOrElementInfo element,
			DesignerParamExpression expr, string propDescr, ValueOrReestrParam propParam, PropType propType, AGBaseMemberPrm limitsProp = null,
			DesignerParamExpression expr2 = null)
		{
			PropType? returnType = null;
			List<SettingsValidatorMessage> messages = new List<SettingsValidatorMessage>();

			if(propParam.IsReestrUsed)
			{
				messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element, expr,
						propDescr, propParam.ParamName, propType, limitsProp));
			}
			else if(propParam.IsStringValue)
			{
				if(expr2 == null)
					return messages;

				if(expr2.ReturnType != ReturnType.TabularString)
					return messages;

				// Prefixes are tested in order, and the first match wins: Trip, Driver, GeoZone,
				// Store, Area.
				if(expr2.ParamField.StartsWith(yg.hwh("", 62305)))
					returnType = PropType.Trip;

				else if(expr2.ParamField.StartsWith(yg.hwh("", 59281)))
					returnType = PropType.Driver;

				else if(expr2.ParamField.StartsWith(yg.hwh("", 60034)))
					returnType = PropType.GeoZone;

				else if(expr2.ParamField.StartsWith(yg.hwh("", 58882)))
					returnType = PropType.Store;

				else if(expr2.ParamField.StartsWith(yg.hwh("", 61952)))
					returnType = PropType.Area;

				// An unrecognised prefix leaves the type unknown, so nothing is checked.
				if(returnType == null)
					return messages;

				messages.AddRange(PrepareMessagesCheckPropExisting(shellProvider, element, expr,
					propDescr, propParam.valueStr, returnType.Value));
			}

			return messages;
		}


		/// <summary>
		/// Runs the checks in order and stops at the first failure: name set, property found, type
		/// matches, value non-empty. After that it checks referenced nodes and then the optional
		/// numeric limits.
		/// </summary>
		private List<SettingsValidatorMessage> PrepareMessagesCheckPropExisting(IZennoDor shellProvider,
		GroupOrElementInfo element, DesignerParamExpression expr, string propDescr, string propName, PropType propType, AGBaseMemberPrm limitsProp = null)
		{
			List<SettingsValidatorMessage> messages = new List<SettingsValidatorMessage>();

			if(string.IsNullOrEmpty(propName))
			{
				messages.Add(validatorMsgGenerator.MsgNotSetProperty(ValidatorMessageType.Warning, propDescr, expr.Description));
				return messages;
			}

			var regProps = new RegistryProperty(propName);
			var regPropsArray = new RegistryProperty[] { regProps };
			// GetPropsTable fills in the value and type of the requested property for this
			// element. A value that is not a PropertyTable is treated as a missing property.
			shellProvider.PropertiesRegistry.GetPropsTable(ElementType.Store, element.GUID, true, regPropsArray, false);
			PropertyTable propVal = regPropsArray[0].value as PropertyTable;

			if(propVal == null)
			{
				messages.Add(validatorMsgGenerator.MsgPropNotExist(ValidatorMessageType.Warning,
					propDescr, regProps, expr.Description, propType));
				return messages;
			}

			if(regProps.type != propType)
			{
				messages.Add(validatorMsgGenerator.MsgPropIncorrectType(ValidatorMessageType.Warning,
					propDescr, regPropsArray[0], expr.Description, propType));
				return messages;
			}

			// Because && binds tighter than ||, this is empty when there are no entries or exactly
			// one entry whose value is null. Two null entries pass.
			if(propVal.Entries.Length == 0 || propVal.Entries.Length == 1 && propVal.Entries[0].value == null)
			{
				messages.Add(validatorMsgGenerator.MsgPropEmptyValue(ValidatorMessageType.Warning, propDescr, regPropsArray[0],
					expr.Description, propType));
				return messages;
			}

			// These property types hold GUIDs of other elements. Each GUID is looked up among the
			// existing elements of the mapped element type.
			if(regProps.type == PropType.Store || regProps.type == PropType.Trip ||
			(regProps.type == PropType.GeoZone || regProps.type == PropType.Driver || regProps.type == PropType.Area))
			{
				var neededNodes = shellProvider.GetElementGuids(GetNodeType(regProps.type));

				if(neededNodes != null)
				{
					// With OnlyActualPropValue, only the current value is checked. Otherwise every
					// dated entry is checked, and each bad entry gives its own message.
					if(validatorParams.OnlyActualPropValue)
					{
						object propVoPValue = propVal.GetCurrentValue();

						if(propVoPValue is Guid)
						{
							Guid propNodeGuid = (Guid)propVoPValue;

							if(propNodeGuid == Guid.Empty)
							{
								messages.Add(validatorMsgGenerator.MsgPropEmptyValue(ValidatorMessageType.Warning,
									propDescr, regProps, expr.Description, regProps.type));
							}
							else if(!neededNodes.ContainsKey(propNodeGuid))
							{
								// The reported entry is the nearest one at or before the present
								// moment.
								int currIndex = propVal.GetNearestEntryIndex(DateTime.Now, PositionType.Previous);

								messages.Add(validatorMsgGenerator.MsgPropNodeNotExist(ValidatorMessageType.Warning, propDescr,
									expr.Description, regProps, propVal.Entries[currIndex]));
							}
						}
					}
					else
					{
						foreach(var currEntry in propVal.Entries)
						{
							object propVoPValue = currEntry.value;

							// Entries whose value is not a Guid are skipped silently.
							if(!(propVoPValue is Guid))
								continue;

							Guid propNodeGuid = (Guid)propVoPValue;

							if(propNodeGuid == Guid.Empty)
							{
								messages.Add(validatorMsgGenerator.MsgPropEmptyValue(ValidatorMessageType.Warning,
									propDescr, regProps, expr.Description, regProps.type));
							}
							else if(!neededNodes.ContainsKey(propNodeGuid))
								messages.Add(validatorMsgGenerator.MsgPropNodeNotExist(ValidatorMessageType.Warning, propDescr,
									expr.Description, regProps, currEntry));
						}
					}
				}
			}

			// Limits are optional. Without limits, or with neither bound set, the node checks are
			// the final result.
			if(limitsProp == null)
				return messages;

			if(limitsProp.maxValue == null && limitsProp.minValue == null)
				return messages;

			if(validatorParams.OnlyActualPropValue)
			{
				object propVoPValue = propVal.GetCurrentValue();

				if(!(propVoPValue is Decimal))
					return messages;

				Decimal decValue = (Decimal)propVoPValue;
				// Decimal.ToInt32 truncates toward zero. For example, 12.9 becomes 12, so a
				// maximum of 12 is not exceeded. A value outside the Int32 range throws
				// OverflowException.
				int propValueInt = Decimal.ToInt32(decValue);

				// The maximum is checked first. Exceeding it returns at once, so the minimum is
				// not checked for that value.
				if(limitsProp.maxValue.HasValue && limitsProp.maxValue.Value < propValueInt)
				{
					messages.Add(validatorMsgGenerator.MsgPropValueOutOfRange(ValidatorMessageType.Warning,
						propDescr, regProps, expr.Description, propValueInt, limitsProp, propVal.GetPrevOrCurrentEntry()));
					return messages;
				}

				if(limitsProp.minValue.HasValue && limitsProp.minValue.Value > propValueInt)
					messages.Add(validatorMsgGenerator.MsgPropValueOutOfRange(ValidatorMessageType.Warning,
						propDescr, regProps, expr.Description, propValueInt, limitsProp, propVal.GetPrevOrCurrentEntry()));

				return messages;
			}

			// Every Decimal entry is compared. Each out-of-range entry yields one message, and
			// non-Decimal entries are skipped.
			foreach(var currEntry in propVal.Entries)
			{
				object propVoPValue = currEntry.value;

				if(!(propVoPValue is Decimal))
					continue;

				Decimal decValue = (Decimal)propVoPValue;
				int propValueInt = Decimal.ToInt32(decValue);

				if(limitsProp.maxValue.HasValue && limitsProp.maxValue.Value < propValueInt)
				{
					messages.Add(validatorMsgGenerator.MsgPropValueOutOfRange(ValidatorMessageType.Warning,
						propDescr, regProps, expr.Description, propValueInt, limitsProp, currEntry));
					continue;
				}

				if(limitsProp.minValue.HasValue && limitsProp.minValue.Value > propValueInt)
					messages.Add(validatorMsgGenerator.MsgPropValueOutOfRange(ValidatorMessageType.Warning,
						propDescr, regProps, expr.Description, propValueInt, limitsProp, currEntry));
			}


			return messages;
		}

		/// <summary>
		/// Maps a node-reference property type to the element type whose GUIDs it holds. Any other
		/// property type gives ElementType.None.
		/// </summary>
		private ElementType GetNodeType(PropType propType)
		{
			switch(propType)
			{
				case PropType.Store:
					return ElementType.Store;
				case PropType.Trip:
					return ElementType.Trip;
				case PropType.GeoZone:
					return ElementType.GeoFence;
				case PropType.Driver:
					return ElementType.Driver;
				case PropType.Area:
					return ElementType.Area;
				default:
					return ElementType.None;
			}
		}

		/// <summary>
		/// Maps an expression return type to a registry property type: Bool to Boolean, the four
		/// numeric kinds to Double, the two integer kinds to Integer, and every other return type
		/// to Currency.
		/// </summary>
		private PropType GetPropType(ReturnType returnType)
		{
			switch(returnType)
			{
				case ReturnType.Bool:
					return PropType.Boolean;
				case ReturnType.DoubleVSL:
				case ReturnType.Number:
				case ReturnType.DoubleWL:
				case ReturnType.DoubleFuel:
					return PropType.Double;
				case ReturnType.IntSuffix:
				case ReturnType.IntVSL:
					return PropType.Integer;
				case ReturnType.UnixTime:
				case ReturnType.TimeSpanSec:
				case ReturnType.AddressOnMap:
				case ReturnType.DateTimeString:
				case ReturnType.LocationOnMap:
				case ReturnType.GpsMeshUnits:
					return PropType.Currency;
				case ReturnType.TabularString:
					return PropType.Currency;
				default:
					return PropType.Currency;
			}
		}

	}
}

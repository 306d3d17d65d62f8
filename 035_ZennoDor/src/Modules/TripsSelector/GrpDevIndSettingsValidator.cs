/*
 * Checks a group's or element's trips-selector settings against the device parameters, properties
 * and zones they refer to, and returns a list of warnings. Validate first loads the trips-selector
 * settings with group inheritance, then the calculated-parameter settings of the first
 * device-data-handler module; if either is absent or of the wrong type, it returns an empty list.
 * It then walks every splitter, sharer and trip item, checks each item according to its sharer
 * type, and then checks its optional start and end cut parameters. Every message carries the
 * splitter, sharer and item captions and is built by the one shared message generator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.PropertiesRegistry;


namespace ZennoDor.Modules.TripsSelector
{
	public sealed class GrpDevIndSettingsValidator : ISettingsValidator
	{
		SettingsValidatorParams _validatorParams;
		/// <summary>
		/// Builds every message that Validate returns; it is created once per validator from the
		/// global common fields.
		/// </summary>
		SettingsValidatorMsgGenerator _msgGenerator;

		public string ValidatorName { get => "[ZennoDor] TripsSelector Settings Validator"; }

		public GrpDevIndSettingsValidator(SettingsValidatorParams validatorParams)
		{
			_validatorParams = validatorParams;
			_msgGenerator = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
		}

		/// <summary>
		/// The result is never null: missing settings give an empty list. Messages accumulate in
		/// the order the items are visited, and one item can add several, from its type check plus
		/// both cut checks.
		/// </summary>
		public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
		{
			var messages = new List<SettingsValidatorMessage>();
			// AllGroupWithSelf lets these settings come from parent groups as well as the element
			// itself; only the first array entry is examined.
			var settingArr = shellProvider.GetMySettings(SettingsType.SDK_TripsSelector, type, element.GUID, InheritType.AllGroupWithSelf);
			// A missing or empty splitters array also ends validation with no messages.
			if (settingArr == null || settingArr.Length == 0 || !(settingArr[0] is GrpDevIndSettings settings) || settings.splittersArray == null || settings.splittersArray.Length == 0)
			{
				return messages;
			}

			// These settings are read with Self inheritance only, from the first module whose
			// object is an IDeviceDataHandler; First throws if no such module exists. Their
			// parameters list feeds every parameter lookup below.
			if (!(shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(obj => obj is IDeviceDataHandler).First()).shellProvider.GetMySettings(SettingsType.DeviceDataHandler_CalcPRM, type, element.GUID, InheritType.Self) is IAutoGRAPHSettings[] settingArr1) || settingArr1.Length == 0 || !(settingArr1[0] is CalcPrmsSettings settings1))
			{
				return messages;
			}

			foreach (var splitter in settings.splittersArray)
			{
				// Splitters with no sharer list, sharers whose settings are not an IList, and list
				// entries that are not TripSharerItem are all skipped without a message.
				if (splitter.Splitters == null)
				{
					continue;
				}

				foreach (var sharer in splitter.Splitters)
				{
					if (!(sharer.settings is IList sharerSettings))
					{
						continue;
					}

					foreach (var sharerSetting in sharerSettings)
					{
						if (!(sharerSetting is TripSharerItem tripSetting))
						{
							continue;
						}

						switch (tripSetting.type)
						{
							case TripSharerType.ByDrivers:
								// A parameter matches only if its name is equal and its list flags
								// include NUMERIC_LIST; every parameter lookup below uses the same
								// rule.
								var drivers = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == "VehicleCode" && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
								if (drivers != null)
								{
									if (drivers.returnType != ReturnType.wstr_type)
									{
										messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, "VehicleCode"));
									}

									// Once a parameter is found, the check ends here, so the
									// properties registry is consulted only when none exists. This
									// break leaves the switch only, so the cut checks still run.
									break;
								}

								// As a fallback, the property must exist in the PropertiesRegistry
								// settings of this element. Missing settings or properties give
								// the not-exist message, while a missing module makes First throw.
								if (!(shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(obj => obj is PropertiesRegistry.PropertiesRegistry).First()).shellProvider.GetMySettings(SettingsType.PropertiesRegistry, type, element.GUID, InheritType.Self) is IAutoGRAPHSettings[] settingArr2) || settingArr2.Length == 0 || !(settingArr2[0] is GrpComSettings settings2) ||
									settings2.properties == null || settings2.properties.FirstOrDefault(obj => obj.name == "VehicleCode") == null)
								{
									messages.Add(_msgGenerator.MsgNotExistPrmOrProp(splitter.caption, sharer.caption, tripSetting.caption, "VehicleCode"));
								}

								break;
							case TripSharerType.ByImplements:
								// This follows the drivers pattern, but the parameter is looked up
								// as impCode, while the messages and the property lookup use
								// ImplementCode.
								var imps = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == "impCode" && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
								if (imps != null)
								{
									if (imps.returnType != ReturnType.wstr_type)
									{
										messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, "ImplementCode"));
									}

									break;
								}

								if (!(shellProvider.GetModuleInfo(shellProvider.GetModulesGuidArray(obj => obj is PropertiesRegistry.PropertiesRegistry).First()).shellProvider.GetMySettings(SettingsType.PropertiesRegistry, type, element.GUID, InheritType.Self) is IAutoGRAPHSettings[] settingArr3) || settingArr3.Length == 0 || !(settingArr3[0] is GrpComSettings settings3) ||
									settings3.properties == null || settings3.properties.FirstOrDefault(obj => obj.name == "ImplementCode") == null)
								{
									messages.Add(_msgGenerator.MsgNotExistPrmOrProp(splitter.caption, sharer.caption, tripSetting.caption, "ImplementCode"));
								}
								break;
							case TripSharerType.ByGeoFence:
								if (!(tripSetting is TripSharerByGeoFence geoFenceSetting))
								{
									break;
								}

								var concatParam = "";
								var expList = settings1.designerParamsList.GetExpressionListByType(ParamGroupType.SdkLocal);
								// Only the node number is compared with the count of SdkLocal
								// expressions. For example, with 3 expressions, nodeNo 3 passes
								// and nodeNo 4 reports NumNode4.
								if (geoFenceSetting.nodeNo > expList.Count)
								{
									concatParam = "NumNode" + geoFenceSetting.nodeNo;
									messages.Add(_msgGenerator.MsgNotExistPrm(splitter.caption, sharer.caption, tripSetting.caption, concatParam));
								}

								// An empty zone Guid skips the zone lookup, so only the node check
								// applies.
								if (geoFenceSetting.gfNode == Guid.Empty)
								{
									break;
								}

								// The item's zone must be one of the Guids returned for
								// ElementType.Zone; otherwise a missing-geofence message is added.
								var element1 = shellProvider.GetElementGuids(ElementType.Zone);
								if (element1.ContainsKey(geoFenceSetting.gfNode))
								{
									break;
								}

								messages.Add(_msgGenerator.MsgNotExistGF(splitter.caption, sharer.caption, tripSetting.caption, geoFenceSetting.gfNode));

								break;
							case TripSharerType.ByAreas:
								// Splitting by areas needs a SdkLocal field expression whose
								// FieldsSettings has EnableFieldsComputing set. A missing
								// expression, a different settings type or a false flag all give
								// the same message.
								var fieldExpression = settings1.designerParamsList.OfType<DesignerParamExpression>().FirstOrDefault(obj => obj.ParamGroupType == ParamGroupType.SdkLocal && obj.CommonChildType == CommonChildType.Fields && obj.paramType == ParamType.Expression);
								var fieldsSettings = fieldExpression?.Settings as FieldsSettings;
								if (!(fieldsSettings is { EnableFieldsComputing: true }))
								{
									messages.Add(_msgGenerator.MsgSetAreaOption(splitter.caption, sharer.caption, tripSetting.caption));
								}

								break;
							case TripSharerType.ByCondition:
							case TripSharerType.ByChangeNoYes:
								// Both condition types share one check: the parameter must be set,
								// must exist as a numeric-list parameter and must have an accepted
								// return type. Each failing step adds its message and stops the
								// check.
								var tripConditionSetting = tripSetting as TripSharerByCondition;
								if (tripConditionSetting == null)
								{
									break;
								}

								if (string.IsNullOrEmpty(tripConditionSetting.parameter))
								{
									messages.Add(_msgGenerator.MsgNotSetPrm(splitter.caption, sharer.caption, tripSetting.caption));
									break;
								}

								var prm = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == tripConditionSetting.parameter && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
								if (prm == null)
								{
									messages.Add(_msgGenerator.MsgNotExistPrm(splitter.caption, sharer.caption, tripSetting.caption, tripConditionSetting.parameter));
									break;
								}

								if (!GetValidReturnType(prm.returnType))
								{
									messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, tripConditionSetting.parameter));
								}

								break;
							case TripSharerType.ByChangeStatus:
								// This repeats the condition checks and adds a rule that the
								// parameter must have static or dynamic statuses; the else-if
								// chain reports at most one problem.
								var tripChangeStatusSetting = tripSetting as TripSharerByCondition;
								if (tripChangeStatusSetting == null)
								{
									break;
								}

								if (string.IsNullOrEmpty(tripChangeStatusSetting.parameter))
								{
									messages.Add(_msgGenerator.MsgNotSetPrm(splitter.caption, sharer.caption, tripSetting.caption));
									break;
								}

								var prm1 = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == tripChangeStatusSetting.parameter && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
								if (prm1 == null)
								{
									messages.Add(_msgGenerator.MsgNotExistPrm(splitter.caption, sharer.caption, tripSetting.caption, tripChangeStatusSetting.parameter));
								}
								else if (!GetValidReturnType(prm1.returnType))
								{
									messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, tripChangeStatusSetting.parameter));
								}
								else if (!prm1.hasStatuses && !prm1.hasDynamicStatuses)
								{
									messages.Add(_msgGenerator.MsgPrmNoStatuses(splitter.caption, sharer.caption, tripSetting.caption, tripChangeStatusSetting.parameter));
								}

								break;
						}

						// Cut parameters are checked for every trip item whatever its type,
						// including items that left the switch early, and each cut parameter can
						// add one message.
						if (!string.IsNullOrEmpty(tripSetting.startCutParameter))
						{
							var prm = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == tripSetting.startCutParameter && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
							if (prm == null)
							{
								messages.Add(_msgGenerator.MsgNotExistPrm(splitter.caption, sharer.caption, tripSetting.caption, tripSetting.startCutParameter));
							}
							else if (!GetValidReturnType(prm.returnType))
							{
								messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, tripSetting.startCutParameter));
							}
						}

						if (!string.IsNullOrEmpty(tripSetting.endCutParameter))
						{
							var prm = settings1.parameters.OfType<DeviceParameter>().FirstOrDefault(obj => obj.name == tripSetting.endCutParameter && (obj.list & DevPrmsType.NUMERIC_LIST) != 0);
							if (prm == null)
							{
								messages.Add(_msgGenerator.MsgNotExistPrm(splitter.caption, sharer.caption, tripSetting.caption, tripSetting.endCutParameter));
							}
							else if (!GetValidReturnType(prm.returnType))
							{
								messages.Add(_msgGenerator.MsgPrmInvalidReturnType(splitter.caption, sharer.caption, tripSetting.caption, tripSetting.endCutParameter));
							}
						}
					}
				}
			}

			return messages;
		}

		/// <summary>
		/// Returns true for the nine return types accepted for condition and cut parameters; any
		/// other value marks the parameter as having an invalid return type.
		/// </summary>
		private bool GetValidReturnType(ReturnType  type)
		{
			if (type == ReturnType.bool_type || type == ReturnType.int_type || type == ReturnType.dbl_type || type == ReturnType.wstr_type || type == ReturnType.time_type ||
				type == ReturnType.ulng_type || type == ReturnType.addr_type || type == ReturnType.gint_type || type == ReturnType.lng_type)
			{
				return true;
			}

			return false;
		}
	}
}

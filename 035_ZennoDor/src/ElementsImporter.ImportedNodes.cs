using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using KML;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using GarraTix;

namespace ZennoDor {
	public partial class ElementsImporter {

		/// <summary>
		/// For each installed module, lets the module rewrite cloned copies of the node's four
		/// settings objects, then writes back only those that now differ. It returns true if any
		/// module produced a change, and sets isPropRegModified when the properties registry module
		/// was among them. A failure in one module is logged and does not stop the others.
		/// </summary>
		private bool isModified(ElementTreeViewNode node, string method,
			Dictionary<string, Dictionary<string, ElementImportData>> plainValues, int modifiedFlags, out bool isPropRegModified) {

			bool result = false;
			isPropRegModified = false;

			foreach (var mod in _globalSettings.installedModules) {

				var comSetType = SettingsType.None;

				try {

					// The module with this name is skipped during "startup" imports, but the
					// addNewSettings step below still runs for it.
					if (mod.Name != "DotSpatial.TemporalData" || method != "startup") {

						Object currentComSettings = node.GrpComSettings.getSettings(mod), 
							currentIndSettings = node.GrpIndSettings.getSettings(mod), 
							currentElemComSettings = node.ElmComSettings.getSettings(mod),
							currentElemIndSettings = node.ElmIndSettings.getSettings(mod);

						// Cloning lets ImportSettings modify copies, so the settingsEquals checks
						// below can detect changes by comparing them with the untouched originals.
						Object comSettings = currentComSettings.CloneObject(), 
							indSettings = currentIndSettings.CloneObject(), 
							elemComSettings = currentElemComSettings.CloneObject(), 
							elemIndSettings = currentElemIndSettings.CloneObject();
							
						// These three modules receive the nested plainValues unchanged; every
						// other module gets the flattened dictionary built in the else branch.
						if (mod == _globalSettings.propertiesRegistryModule || mod == _globalSettings.mainImageSelectorModule ||
								mod == _globalSettings.deviceDataHandlerModule) {
							mod.Module.ImportSettings(
									aqd, method, plainValues, mod.CommonSettings,
									mod.IndividualSettings, ref comSettings, ref indSettings, ref elemComSettings, ref elemIndSettings, modifiedFlags);
						}
						else {

							// Flattening prefixes keys by section: group_common keys are kept as
							// they are, group_individual keys get "group_", element_common keys
							// get "element_", and element_individual keys get "element_individual"
							// with no separator. For example, "color" becomes
							// "element_individualcolor". A key collision, such as "group_x" in
							// group_common alongside "x" in group_individual, makes Add throw, and
							// the catch below handles it.
							var commonValues = new Dictionary<string, string>();

							Dictionary<string, ElementImportData> groupCommon;

							if (plainValues.TryGetValue("group_common", out groupCommon))
								foreach (var kvp in groupCommon)
									commonValues.Add(kvp.Key, kvp.Value.Value);

							Dictionary<string, ElementImportData> groupIndividual;

							if (plainValues.TryGetValue("group_individual", out groupIndividual))
								foreach (var kvp in groupIndividual)
									commonValues.Add("group_" + kvp.Key, kvp.Value.Value);

							Dictionary<string, ElementImportData> elementCommon;

							if (plainValues.TryGetValue("element_common", out elementCommon))
								foreach (var kvp in elementCommon)
									commonValues.Add("element_" + kvp.Key, kvp.Value.Value);

							Dictionary<string, ElementImportData> elementIndividual;

							if (plainValues.TryGetValue("element_individual", out elementIndividual))
								foreach (var kvp in elementIndividual)
									commonValues.Add("element_individual" + kvp.Key, kvp.Value.Value);

							mod.Module.ImportSettings(
									aqd, method, commonValues, mod.CommonSettings,
									mod.IndividualSettings, ref comSettings, ref indSettings, ref elemComSettings, ref elemIndSettings, modifiedFlags);
						}

						// A flag is raised only when the values differ and updateSettings also
						// reports success.
						if (!InstalledModuleExtenders.settingsEquals(currentComSettings, comSettings)) {
							if (node.GrpComSettings.updateSettings(mod, comSettings))
								comSetType |= SettingsType.Common_Group;
						}

						if (!InstalledModuleExtenders.settingsEquals(currentIndSettings, indSettings)) {
							if (node.GrpIndSettings.updateSettings(mod, indSettings))
								comSetType |= SettingsType.Individual_Group;
						}

						// Element-level settings are written only for element nodes; group nodes
						// keep their element settings untouched.
						if (node.Type == GroupNodeType.Element) {

							if (!InstalledModuleExtenders.settingsEquals(currentElemComSettings, elemComSettings)) {
								if (node.ElmComSettings.updateSettings(mod, elemComSettings))
									comSetType |= SettingsType.Common_Element;
							}

							if (!InstalledModuleExtenders.settingsEquals(currentElemIndSettings, elemIndSettings)) {
								if (node.ElmIndSettings.updateSettings(mod, elemIndSettings))
									comSetType |= SettingsType.Individual_Element;
							}
						}
					}
				}
				catch (Exception e) {
					GlobalSettings.LogError("Error invoking ImportSettings from module '" + method + "': " + mod.Name, e, null);
				}

				// This runs even after an exception above, so missing element settings are still
				// added for element nodes.
				if (node.Type == GroupNodeType.Element) {

					if (node.ElmComSettings.addNewSettings(mod, SettingsType.Common_Element, aqd))
						comSetType |= SettingsType.Common_Element;

					if (node.ElmIndSettings.addNewSettings(mod, SettingsType.Individual_Element, aqd))
						comSetType |= SettingsType.Individual_Element;
				}

				// Nodes this module did not change skip fixModifiedSettings and do not affect the
				// result.
				if (comSetType == SettingsType.None) continue;

				node.fixModifiedSettings(comSetType, mod);
				if (mod == _globalSettings.propertiesRegistryModule)
					isPropRegModified = true;
				result = true;
			}

			return result;
		}
			
		/// <summary>
		/// Checks the point's latitude and longitude, only the first ring of the outer boundary,
		/// and every ring of the inner boundary. It logs the error and returns false at the first
		/// failure. A non-null outerBoundary must have at least one entry.
		/// </summary>
		private bool validateElevationProfileCoordinates(string name, double latitude,
				double longitude, double altitude, List<List<KMLSinglePoint>> outerBoundary, List<List<KMLSinglePoint>> innerBoundary) {

			if (!validateCoordinates(latitude, longitude)) {
				GlobalSettings.LogError("Error converting device coordinates, invalid lat/long value(s) for device: " + name);
				return false;
			}

			if (outerBoundary != null && outerBoundary[0] != null && !validateCoordinates(outerBoundary[0])) {
				GlobalSettings.LogError("Error converting device coordinates, invalid lat/long value(s) for device: " + name);
				return false;
			}

			if (innerBoundary != null && !validateCoordinates(innerBoundary)) {
				GlobalSettings.LogError("Error converting device coordinates, invalid lat/long value(s) for device: " + name);
				return false;
			}

			return true;
		}

		/// <summary>
		/// aqf holds the imported nodes that both findImportedNode overloads search.
		/// </summary>
		private void addImportedNode(ElementTreeViewNode node) {
			aqf.Add(node);
		}

		private void addModifiedGuid(Guid guid) {
			aqj.modifiedGuid.Add(guid);
		}

		/// <summary>
		/// Nodes whose ID was already registered through addModifiedGuid are not added again, so
		/// the call order between the two methods matters.
		/// </summary>
		private void addModifiedNode(ElementTreeViewNode node) {
			if (!aqj.modifiedGuid.Contains(node.ID))
				aqj.modifiedElem.Add(node);
		}

		/// <summary>
		/// Guid.Empty never matches, and when several nodes share an ID the first one wins.
		/// </summary>
		private bool findImportedNode(Guid guid, out ElementTreeViewNode node) {
			if (guid != Guid.Empty) {
				node = aqf.FirstOrDefault(x => x.ID == guid);
				if (node != null)
					return true;
			}

			node = null;
			return false;
		}

		/// <summary>
		/// aqd picks the lookup key. Monitoring objects match by serial number, and a null or
		/// non-positive serialNo never matches because the lifted comparison is false. All other
		/// types match by SourceID, and a blank sourceID never matches.
		/// </summary>
		private bool findImportedNode(int? serialNo, string sourceID, out ElementTreeViewNode node) {
			if(aqd == ElementType.MonitoringObject) {
				if(serialNo > 0) {
					node = aqf.FirstOrDefault(x => x.SerialNo == serialNo);
					if (node != null)
						return true;
				}

				node = null;
				return false;
			}

			if (!String.IsNullOrWhiteSpace(sourceID)) {
				node = aqf.FirstOrDefault(x => x.SourceID == sourceID);
				if (node != null)
					return true;
			}

			node = null;
			return false;
		}

		/// <summary>
		/// The node's SerialNo changes only when the global settings accept the number; otherwise
		/// it keeps its old value.
		/// </summary>
		public virtual void SetSerialNumber(ElementTreeViewNode elem, int serialNo) {
			if (_globalSettings.SetSerialNo(serialNo, elem.ID, ElementType.Empty) == SetSettingsResult.Success)
				elem.SerialNo = serialNo;
		}

		/// <summary>
		/// Group types other than Element fall back to the group label, and element types without a
		/// case of their own fall back to the monitoring object label.
		/// </summary>
		private String defaultGroupName(GroupNodeType type) {
			switch(type) {
			case GroupNodeType.Group: default: return GlobalSettings.CommonFields.str_Group;
			case GroupNodeType.Element:
				switch(aqd) {
				default: case ElementType.MonitoringObject: return GlobalSettings.CommonFields.str_MonitoringObject;
				case ElementType.GeoFence: return GlobalSettings.CommonFields.str_GeoFence;
				case ElementType.Driver: return GlobalSettings.CommonFields.str_Driver;
				case ElementType.Implement: return GlobalSettings.CommonFields.str_Implement;
				case ElementType.Task: return GlobalSettings.CommonFields.str_Task;
				}
			}
		}
	}
}

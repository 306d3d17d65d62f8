/*
 * Module that supplies and fills a per-device settings object holding a serial number.
 * GetSettingsObject gives the host one empty DevComSettings for import and common settings of a
 * device, and null otherwise. The dictionary-based ImportSettings creates a DevComSettings
 * carrying the imported serial number when the scheme settings hold none. The other interface
 * members do nothing or return empty results.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.SerialNumberSelector {
	[ModuleInfo("Serial number", "", "", "SerialNumber", false)]
	public class SerialNumberSelector : IAutoGRAPHModule {
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shell, SettingsType settingsType, ElementType elementType) {
			switch (settingsType) {
			case SettingsType.Import:
			case SettingsType.CommonSettings: // the host's request for a device list's group settings (035 fillSettingsLists), where SetSerialNo/GetSerialNumber keep the number
				if (elementType == ElementType.Device) {
					return new IAutoGRAPHSettings[] {
						new DevComSettings()
					};
				}
				break;
			}
			return null;
		}

		public SerialNumberSelector() {

		}

		void IAutoGRAPHModule.ImportSettings(ElementType elementType, string id, Dictionary<string, string> xmlSettings, object moduleSettings, object elementSettings, ref object agShellSettings, ref object presentationSettings, ref object schemeSettings, ref object graphSettings, int serialNumber) {

			// A zero serial number or a non-device element leaves every settings reference
			// untouched.
			if (serialNumber == 0 || elementType != ElementType.Device) {
				return;
			}

			// Only a missing, non-array or empty scheme settings value is replaced. An existing
			// non-empty array is kept as it is, so no serial number is written into it.
			if (schemeSettings is not IAutoGRAPHSettings[] settings || settings.Length < 1) {
				schemeSettings = new IAutoGRAPHSettings[] {
					new DevComSettings() {
						serialNumber = serialNumber
					}
				};
			}
		}

		void IAutoGRAPHModule.ImportSettings(ElementType moduleType, string moduleId, Dictionary<string, Dictionary<string, GarraTix.ElementImportData>> elements, object moduleSettings, object elementSettings, ref object agShellSettings, ref object presentationSettings, ref object schemeSettings, ref object graphSettings, int serialNumber) {

		}
		void IAutoGRAPHModule.Initialize(IZennoDor shell) {

		}

		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type baseClass) {
			return null;
		}

		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shell, object settings, List<string> errors, Guid workId) {
			// Passes the received settings object back with a false flag.
			return new SettingsValidateResult(false, settings);
		}

		void IAutoGRAPHModule.FireChanges(IZennoDor shell, SettingsType changedSettingsType, ElementType moduleType, PrevSettingsDelegates prevSettings, Guid workId) {

		}

		void IAutoGRAPHModule.Close(IZennoDor shell) {

		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid workId) {
			// Yields an empty sequence rather than null.
			yield break;
		}
	}

	public sealed class DevComSettings : IAutoGRAPHSettings {
		string[] IAutoGRAPHSettings.Descriptions => null;
		/// <summary>
		/// Nullable, so it stays null unless a value is assigned, as ImportSettings does for the
		/// objects it creates.
		/// </summary>
		public int? serialNumber { get; set; }
	}
}

using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module of the program: the host creates it from its [ModuleInfo] class, initializes it,
	/// asks it for its settings objects and tells it of settings changes.
	/// </summary>
	public interface IAutoGRAPHModule
	{
		void Initialize(IZennoDor shellProvider);

		Tuple<string, string> RecommendedClassName(Type iType);

		IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module);

		SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid);

		void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid);

		void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict,
			object modComSettingsObject, object modIndSettingsObject,
			ref object grpComSettingsObject, ref object grpIndSettingsObject,
			ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo);

		void ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict,
			object modComSettingsObject, object modIndSettingsObject,
			ref object grpComSettingsObject, ref object grpIndSettingsObject,
			ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo);

		void Close(IZennoDor shellProvider);

		IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid);
	}
}

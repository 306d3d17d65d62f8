/*
 * Registers a map viewer module with the host through ModuleInfo and implements IViewer and
 * IAutoGRAPHModule, leaving most members empty. The members with behaviour tell the host which
 * settings objects the module uses for each pair of settings type and element. They also give the
 * category name to suggest for certain selector and player element types. Validation always
 * reports false, and no calculation-affecting settings are returned.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace JallaDex;

[ModuleInfo("Map", "Basic", "Module for working with maps", "MapsViewer", false)]
public class MapsViewer : IViewer, IAutoGRAPHModule
{
	public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
	{
	}

	void IAutoGRAPHModule.ImportSettings(ElementType element, string id, Dictionary<string, string> data, object previousDevice, object previousSelect, ref object settingsObject, ref object deviceSettingsObject, ref object selectSettingsObject, ref object thirdSettingsObject, int ProgressBarStep)
	{
	}

	void IAutoGRAPHModule.ImportSettings(ElementType element, string id, Dictionary<string, Dictionary<string, ElementImportData>> data, object previousDevice, object previousSelect, ref object settingsObject, ref object deviceSettingsObject, ref object selectSettingsObject, ref object thirdSettingsObject, int ProgressBarStep)
	{
	}

	void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
	{
	}

	Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type elementTypeOfDataForRecommendedClass)
	{
		// Returns a pair whose first item is always empty and whose second is a category caption.
		// ITripsSelector and IViewersPlayer share one caption, and any other type yields null.
		if (elementTypeOfDataForRecommendedClass == typeof(IDeviceSelector))
		{
			return new Tuple<string, string>(string.Empty, "Чтение данных");
		}
		if (elementTypeOfDataForRecommendedClass == typeof(IGeoFenceSelector))
		{
			return new Tuple<string, string>(string.Empty, "Настройки отображения");
		}
		if (elementTypeOfDataForRecommendedClass == typeof(ITripsSelector))
		{
			return new Tuple<string, string>(string.Empty, "Оформление");
		}
		if (elementTypeOfDataForRecommendedClass == typeof(IViewersPlayer))
		{
			return new Tuple<string, string>(string.Empty, "Оформление");
		}
		return null;
	}

	SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> errors, Guid senderGuid)
	{
		// Reports the settings as not valid whatever is passed in, and hands back the same
		// settings object it received.
		return new SettingsValidateResult(false, settingsObject);
	}

	/// <summary>
	/// Common settings: the module's (setModuleCommon), a device's (setModuleMapsCommonDevice);
	/// individual settings: the module's (setModulMap), a device's (setModuleIndividual, setModuleMapsDevice).
	/// </summary>
	public virtual IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module)
	{
		// A Module element with Common gives one setModuleCommon, and any other element gives
		// setModuleMapsCommonDevice. For Individual, a non-module element gets two objects:
		// individual settings followed by maps device settings. Any other SettingsType falls
		// through to null.
		switch (type)
		{
			case SettingsType.Common:
				return element == ElementType.Module ? new IAutoGRAPHSettings[] { new setModuleCommon() } : new IAutoGRAPHSettings[] { new setModuleMapsCommonDevice() };
			case SettingsType.Individual:
				return element == ElementType.Module ? new IAutoGRAPHSettings[] { new setModulMap() } : new IAutoGRAPHSettings[] { new setModuleIndividual(), new setModuleMapsDevice() };
		}
		return null;
	}

	public virtual void Close(IZennoDor shellProvider)
	{
	}

	IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
	{
		return null;
	}

	public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeTypes, Guid senderGuid)
	{
	}
}

/*
 * Module that supplies settings objects to the host shell. For common module settings it returns a
 * PropertyControls; for a single element type it returns an ElmIndSettings, but only when the
 * module's stored PropertyControls names that element type in ApplyTo. Validation replaces an
 * empty or null-headed settings array with one fresh PropertyControls. The change, initialize,
 * import and close hooks do nothing, and GetAffectCalculationSettings yields nothing.
 */
using GarraTix;
using System;
using System.Linq;
using System.Collections.Generic;

namespace BeldaNo;

[ModuleInfo("Property card", "Basic", "Customizable information card that can be applied to lists: Objects, Geofences, Drivers, Introuments, Tasks", "PropertyCard", false)]
public class PropertyCard : IViewer, IAutoGRAPHModule, IPropertyCard
{
	[Translatable]
	public string DefaultCaptionDevices = "Device control";
	[Translatable]
	public string DefaultCaptionGF = "Geofence control";
	[Translatable]
	public string DefaultCaptionDriver = "Driver control";
	[Translatable]
	public string DefaultCaptionImplement = "Implement control";
	[Translatable]
	public string DefaultCaptionTask = "Task control";

	/// <summary>
	/// Maps four selector interfaces to a host type name, with an empty first element in each pair;
	/// any other type gets null.
	/// </summary>
	Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type @as) =>
		@as == typeof(IDeviceSelector) ? new(string.Empty, "IDeviceCollectionHost")
		: @as == typeof(IGeoFenceSelector) ? new(string.Empty, "IGeoFenceCollectionHost")
		: @as == typeof(ITripsSelector) ? new(string.Empty, "ITripCollectionHost")
		: @as == typeof(IViewersPlayer) ? new(string.Empty, "ITimelinePlayer")
		: null;

	/// <summary>
	/// Only SettingsType.Common produces settings, and any type or element not listed returns null.
	/// </summary>
	public virtual IAutoGRAPHSettings[] GetSettingsObject(IZennoDor baseShellProvider, SettingsType type, ElementType element)
	{
		switch (type)
		{
			case SettingsType.Common:
				switch (element)
				{
					case ElementType.Module:
						// Module-level defaults start with ApplyTo set to Device.
						return [new PropertyControls { ApplyTo = ElementType.Device }];
					case ElementType.Device:
					case ElementType.GeoFence:
					case ElementType.Driver:
					case ElementType.Implement:
					case ElementType.Task:
						// Without a provider, the ApplyTo check cannot be made, so every listed
						// element type gets an ElmIndSettings.
						if (baseShellProvider == null)
							return [new ElmIndSettings()];

						// Reads back the module-level settings that ApplyTo is stored in.
						IAutoGRAPHSettings[] s = baseShellProvider.GetMySettings(SettingsType.Common, ElementType.Module, Guid.Empty, InheritType.RequestedDataOnly);
						// A null, empty or wrongly typed result falls back to a fresh
						// PropertyControls whose ApplyTo is left unset.
						if (s == null || s.Length < 1 || s[0] is not PropertyControls)
							s = [new PropertyControls()];

						// Example: with a stored ApplyTo of Device, a Device request returns one
						// ElmIndSettings, while a Driver request returns null.
						return ((PropertyControls)s[0]).ApplyTo == element ? [new ElmIndSettings()] : null;
					default:
						return null;
				}
			default:
				return null;
		}
	}

	public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }

	public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) { }

	SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object newSettings, List<string> errors, Guid senderGuid)
	{
		switch (newSettings)
		{
			// Matches only an array that is empty or whose first entry is null. A null value, a
			// non-array object or a filled array is passed through unchanged.
			case IAutoGRAPHSettings[] S when !S.Any() || S[0] is null:
				newSettings = new IAutoGRAPHSettings[] { new PropertyControls() };
				break;
		}

		// The false flag is returned in every case, together with either the replacement or the
		// original object.
		return new(false, newSettings);
	}

	void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

	void IAutoGRAPHModule.ImportSettings(ElementType element, string namesBlock, Dictionary<string, string> legacyNames, object newStackObject, object newCardObject, ref object schSettings, ref object shsSettings, ref object distributedSettings, ref object fromDistributorSettings, int order) { }

	void IAutoGRAPHModule.ImportSettings(ElementType element, string namesBlock, Dictionary<string, Dictionary<string, ElementImportData>> legacyNames, object newStackObject, object newCardObject, ref object schSettings, ref object shsSettings, ref object distributedSettings, ref object fromDistributorSettings, int order) { }

	void IAutoGRAPHModule.Close(IZennoDor shellProvider) { }

	IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid) { yield break; }
}

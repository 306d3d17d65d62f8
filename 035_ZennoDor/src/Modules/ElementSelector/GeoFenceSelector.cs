/*
 * Plugs the geo-fence selector into the host as a module that supplies and validates its settings
 * but otherwise does nothing. Initialization, closing, change notification and both settings
 * imports are empty, and every IGeoFenceSelector query answers with an empty or negative result.
 * The host gets fresh default settings from GetSettingsObject and passes edited ones back through
 * SettingsObjectValidate, which may replace a combined settings object with its split parts. The
 * selector methods are virtual, so a derived class can supply real selection.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using Newtonsoft.Json;

namespace ZennoDor.Modules.ElementSelector
{
	/// <summary>
	/// Module of Selecting group section elements
	/// </summary>
	[ModuleInfo("Geo-fences",
				"",
				"Selecting a geo-fences",
				"GeoFenceSelector")]
	public class GeoFenceSelector: 
		IGeoFenceSelector, IAutoGRAPHModule
	{
		#region receiving module info, default settings and settings validation
		void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
		{
		}

		Tuple<String, String> IAutoGRAPHModule.RecommendedClassName(Type objectType)
		{
			return null;
		}		

		/// <summary>
		/// The view settings, and the module's common and individual settings, as the host asks them (Common, Individual at Module).
		/// </summary>
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType element)
		{
			// View settings come back for any element type, while common and individual settings
			// exist only for the module itself; any other settings kind, or a non-module element,
			// yields null.
			switch (types)
			{
				case SettingsType.View:
					return new IAutoGRAPHSettings[] { new ViewSettings() };
				case SettingsType.Common:
					if (element == ElementType.Module)
						return new IAutoGRAPHSettings[] { new ModComSettings() };
					return null;
				case SettingsType.Individual:
					if (element == ElementType.Module)
						return new IAutoGRAPHSettings[] { new ModIndSettings() };
					return null;
			}
			return null;
		}

		/// <summary>
		/// Reports valid only when it split a lone GrpElmComSettings: an array holding just that
		/// object becomes a new array of BackForeImagesSettings and CursorColouringSettings. An
		/// array whose first item is ModIndSettings stays invalid but has hideNumber forced on in
		/// place; anything else is returned unchanged and invalid.
		/// </summary>
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> parameters, Guid senderGuid)
		{
			var settingsValid = false;
			if (settingsObject is IAutoGRAPHSettings[])
			{
				if (((IAutoGRAPHSettings[])settingsObject).Length == 1 && ((IAutoGRAPHSettings[])settingsObject)[0] is GrpElmComSettings setParent)
				{
					settingsObject = setParent.createNewSettings();
					settingsValid = true;
				}
				// Checked again because the first step may have replaced the object; after a split
				// the first item is BackForeImagesSettings, so this branch runs only on arrays
				// that were not split above.
				if ((settingsObject is IAutoGRAPHSettings[]) && ((IAutoGRAPHSettings[])settingsObject).Length >= 1 && ((IAutoGRAPHSettings[])settingsObject)[0] is ModIndSettings settings)
				{
					settings.hideNumber = true;
				}
			}
			return new SettingsValidateResult(settingsValid
											, settingsObject);
		}
		#endregion
		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}
		void IAutoGRAPHModule.ImportSettings(ElementType elType, string sources, Dictionary<string, string> oldParNames, object settingsObject, object mapperObject, ref object settingsObjectExported, ref object mapperObjectExported, ref object settingsObjectImported, ref object mapperObjectImported, int configVersion)
		{ }
		/// <summary>
		/// Import of elements settings (newer realization)
		/// </summary>
		/// <param name="elType"></param>
		/// <param name="sources"></param>
		/// <param name="elementIDMapper"></param>
		/// <param name="settingsObject"></param>
		/// <param name="mapperObject"></param>
		/// <param name="settingsObjectExported"></param>
		/// <param name="mapperObjectExported"></param>
		/// <param name="settingsObjectImported"></param>
		/// <param name="mapperObjectImported"></param>
		/// <param name="configVersion"></param>
		void IAutoGRAPHModule.ImportSettings(ElementType elType, string sources, Dictionary<string, Dictionary<string, ElementImportData>> elementIDMapper, object settingsObject, object mapperObject, ref object settingsObjectExported,
			ref object mapperObjectExported, ref object settingsObjectImported, ref object mapperObjectImported, int configVersion)
		{ }
		public virtual void Close(IZennoDor shellProvider)
		{
		}

		#region IGeoFenceSelector: a selector without its panel (036's holds it) has nothing selected
		public virtual Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider) => Guid.Empty;

		/// <summary>
		/// yield break makes an empty sequence rather than null, so callers can enumerate the
		/// result without a null check.
		/// </summary>
		public virtual IEnumerable<Guid> GetSelectedGeoFences(IZennoDor shellProvider, bool alphabetic) { yield break; }

		public virtual bool SetCurrentGroupOrGeoFence(IZennoDor shellProvider, Guid guid) => false;

		public virtual ViewProperties GetGroupOrGeoFenceProps(IZennoDor shellProvider, Guid guid) => null;

		public virtual Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid) => null;
		#endregion
		#region flagged to AffectCalculation (data affect, not graphical)
		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid owner)
		{
			return null;
		}
		#endregion

	}
}

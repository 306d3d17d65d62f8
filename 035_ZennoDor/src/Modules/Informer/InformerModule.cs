/*
 * Hosts an Informer as a module: Initialize creates it with the shell, and Close stops its
 * checking. The other module members are empty, return null or yield nothing.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor.Modules.Informer{
	[ModuleInfo("Informer", "", "", "Informer", false)]
	public class InformerModule : IAutoGRAPHModule{
		protected Informer _informer;

		void IAutoGRAPHModule.Initialize(IZennoDor shellProvider){
			_informer = new Informer(shellProvider);
		}

		void IAutoGRAPHModule.Close(IZennoDor settings){
			// Relies on Initialize having run first; otherwise _informer is null and this call
			// throws.
			_informer.StopChecking();
		}

		/// <summary>
		/// Implemented as a public virtual method instead of explicitly, so a subclass can react to
		/// settings changes; here they are ignored.
		/// </summary>
		public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element,
			PrevSettingsDelegates previousSettings, Guid senderGuid){
		}

		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type interfaceType){
			return null;
		}

		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element){
			return null;
		}

		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> parentStack, Guid senderGuid){
			return new SettingsValidateResult(false, settings);
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string elementName, Dictionary<string, string> mapEA, object settings, object otherSettings, ref object device, ref object trip,
			ref object unit, ref object unitGroup, int radiusMzTrip){
		}

		void IAutoGRAPHModule.ImportSettings(ElementType element, string elementName, Dictionary<string, Dictionary<string, ElementImportData>> mapEA, object settings, object otherSettings, ref object device, ref object trip,
			ref object unit, ref object unitGroup, int radiusMzTrip){
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor settings, Guid senderGuid){
			// Yields an empty sequence rather than returning null.
			yield break;
		}
	}
}

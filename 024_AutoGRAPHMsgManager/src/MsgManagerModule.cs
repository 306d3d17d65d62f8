using System;
using System.Collections.Generic;
using DataLoader;
using GarraTix;

namespace AutoGRAPHMsgManager
{
	/// <summary>
	/// The message manager's module class (the code holds its panel and view settings, not the class the program finds
	/// them through, which calls the panel's internal loader list): a view item gets the message panel; each server the
	/// program signs in to gets a loader of its own (version 4, through the proxy, as the panel makes one for another login)
	/// attached to the panel, and a server's disconnection takes its loader off.
	/// </summary>
	[ModuleInfo("Message manager", "Basic", "Messages for the drivers' displays on the servers", "MsgManager", false)]
	public class MsgManagerModule : GarraTix.UI.IAutoGRAPHModule
	{
		private MsgManagementPanel panel;

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
			object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			if (type != SettingsType.ViewItem)
				return null;
			panel = new MsgManagementPanel(shellProvider);
			return new ModuleControl[] { panel };
		}

		IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			return type == SettingsType.ViewItem ? new IAutoGRAPHSettings[] { new ViewSettings() } : null;
		}

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
			if (panel == null || hostSetting == null)
				return;
			IDataLoader same = panel.VerifyConnection(hostSetting.Host);
			if (same != null)
			{
				if (serverLog == ServerLog.Disconnect)
					panel.DeattachLoader(same);
				return;
			}
			if (serverLog != ServerLog.AuthSucess)
				return;
			IDataLoader loader = shellProvider.ProxyProvider.AttachProxy(
				DataLoaderFactory.Create(DataLoader.ServerVersion.V4, hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, false),
				ProxyTarget.MsgManager);
			if (loader != null)
				panel.AttachLoader(loader);
		}

		void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shellProvider)
		{
		}

		Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type iType) => null;

		SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid)
			=> new SettingsValidateResult(false, settingsObject);

		void GarraTix.IAutoGRAPHModule.FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}

		void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject,
			ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
		{
		}

		void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict, object modComSettingsObject,
			object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
		{
		}

		void GarraTix.IAutoGRAPHModule.Close(GarraTix.IZennoDor shellProvider)
		{
		}

		IEnumerable<IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid guid)
		{
			yield break;
		}
	}
}

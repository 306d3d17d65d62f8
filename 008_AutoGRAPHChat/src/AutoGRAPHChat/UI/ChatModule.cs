using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

using DataLoader;

namespace AutoGRAPHChat.UI
{
	/// <summary>
	/// Class that represents an AutoGRAPH Chat module
	/// The Chat will find and use all communications plugins with a file transfer ability, in order to maximize opportunities for files transfer.
	/// </summary>
	public class ChatModule : AutoGRAPHChat.ChatModule, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer, GarraTix.UI.IChat
	{
		/// <summary>
		/// Chat panel shown by the module
		/// </summary>
		private ChatPanel _chatPanel;

		/// <summary>
		/// AutoGRAPH Chat object
		/// </summary>
		protected readonly Chat _chat = new Chat();

		/// <summary>
		/// Chat constructor
		/// </summary>
		public ChatModule() : base()
		{
		}

		/// <summary>
		/// Getting message array
		/// </summary>
		/// <param name="shellProvider">Shell</param>
		/// <returns>Single Guid array, containing all messages going to be send</returns>
		public Guid[] GetMessageArray(GarraTix.UI.IZennoDor shellProvider)
		{
			return _chat.GetMessageArray();
		}

		/// <summary>
		/// Sending files external method - could only be call when the chat Panel has already been called
		/// </summary>
		/// <param name="filePaths">File paths as strings</param>
		public void ExternalSendingFiles(string[] filePaths)
			=> _chat.ExternalSendingFiles(filePaths);

		/// <summary>
		/// Sending files external method - could only be call when the chat Panel has already been called
		/// </summary>
		/// <param name="deviceId">Device ID the files are going to be send to</param>
		/// <param name="filePaths">File paths as strings</param>
		public void ExternalSendingFiles(Guid deviceId, string[] filePaths)
			=> _chat.ExternalSendingFiles(deviceId, filePaths);

		/// <summary>
		/// Sending files external method - could only be call when the chat Panel has already been called
		/// </summary>
		/// <param name="files">Dictionary of file name as key and file content as value</param>
		public void ExternalSendingFiles(Dictionary<string, byte[]> files)
			=> _chat.ExternalSendingFiles(files);

		/// <summary>
		/// Sending files external method - could only be call when the chat Panel has already been called
		/// </summary>
		/// <param name="deviceId">Device ID the files are going to be sent to</param>
		/// <param name="files">Dictionary of file name as key and file content as value</param>
		public void ExternalSendingFiles(Guid deviceId, System.Collections.Generic.Dictionary<string, byte[]> files)
			=> _chat.ExternalSendingFiles(deviceId, files);

		/// <summary>
		/// Checking if the chat panel is working
		/// </summary>
		/// <returns>True if it is able to send messages</returns>
		public bool CheckAbilitySending()
		{
			if (!_chat.CheckAbilitySending()) { return false; }
			// Sending is only reported as possible once the chat allows it and the panel has been
			// created through GetModuleControls.
			return _chatPanel != null;
		}

		/// <summary>
		/// Gets the module controls
		/// </summary>
		/// <param name="baseShellProvider"> interface </param>
		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider,
			SettingsType type,
			ElementType element,
			ModuleControlsFlags flags,
			object modComSettingsObject,
			object modIndSettingsObject,
			object grpComSettingsObject,
			object devComSettingsObject)
		{
			switch (type)
			{
				case SettingsType.Individual:
					switch (element)
					{
						case GarraTix.ElementType.Module:
							return new ModuleControl[] { new ChatModIndOptPathsSheet(), new ChatModIndOptSheet() };
					}
					break;
				case SettingsType.Panel:
					_chat.SetShell(baseShellProvider);
					// The panel is created anew on every Panel request and replaces the stored
					// one, and the shell is handed to the chat before the panel is built with it.
					return new ModuleControl[] { _chatPanel = new ChatPanel(_chat, baseShellProvider) };
			}


			// Reached for every settings type or element this module has no page for, including
			// Individual settings of a non-Module element.
			return null;
		}

		/// <summary>
		/// Closing process
		/// </summary>
		/// <param name="shellProvider"> Interface</param>
		public override void Close(GarraTix.IZennoDor shellProvider)
		{
			// Only the chat is stopped; the panel is left as it is.
			_chat.Stop();
		}

		/// <summary>
		/// Settings for AutoGRAPH messages
		/// </summary>
		/// <param name="shellProvider">parameter shell</param>
		/// <param name="types">Types settings</param>
		/// <param name="element">Element</param>
		/// <param name="previousSettings">Delegation</param>
		/// <param name="senderGuid">Sending Guid</param>
		public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			// The latest shell is stored before any step below uses it, including the error log.
			this._shell = shellProvider;

			if (element == GarraTix.ElementType.Module)
			{
				if (types.HasFlag(SettingsType.Individual))
				{
					// Takes only the first entry of the inherited Individual Module settings; an
					// entry of another type is logged and the chat keeps its previous settings.
					if (shellProvider.GetMySettings(SettingsType.Individual, GarraTix.ElementType.Module, Guid.Empty, InheritType.Inherited)[0] is ModIndSettings iSettings)
					{
						_chat.SetSettings(iSettings);
					}
					else
					{
						_shell.Logger.LogError("Can't get settings");
					}
				}
			}

			// Profile or Group changes on a group can change which devices belong to the chat, so
			// its device list is rebuilt.
			if (element == ElementType.Group && (types.HasFlag(SettingsType.Profile) || types.HasFlag(SettingsType.Group)))
			{
				_chat.SetDeviceGuids();
			}

			// Continue only for a Module-level Profile change while the chat is not working; every
			// other change was fully handled above. This keeps loaders from being rebuilt while
			// the chat is running.
			if (!(!_chat.IsWorking && element == GarraTix.ElementType.Module && types.HasFlag(SettingsType.Profile)))
			{
				return;
			}

			// Loaders are only rebuilt once the panel exists, because the panel must be told about
			// them straight after.
			if (_chatPanel == null)
			{
				return;
			}

			_chat.LoadAsyncSound();
			// The loaders need the UI shell, so the plain shell is cast here; a shell that does
			// not implement the UI interface throws at this cast.
			_chat.AddLoaders((GarraTix.UI.IZennoDor)shellProvider);
			_chatPanel.UpdatedLoaders();
		}

		/// <summary>
		/// Event triggers for Severlog
		/// </summary>
		/// <param name="shellProvider">Shell</param>
		/// <param name="serverLog">Log</param>
		/// <param name="hostSettings">Host setting</param>
		/// <param name="senderGuid">sender guid</param>
		public void ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSettings, Guid senderGuid)
		{
			// On disconnect only the loaders of that host are removed, and the panel is not
			// refreshed.
			if (serverLog == GarraTix.ServerLog.Disconnected)
			{
				_chat.RemoveLoaders(hostSettings);
				return;
			}

			// Any log state other than Disconnected adds a loader for the host.
			_chat.AddNewLoader(hostSettings, shellProvider);

			if (_chatPanel == null)
			{
				return;
			}

			_chatPanel.UpdateDevices();

			// The loader list shown by the panel is only refreshed while the chat is not working,
			// as in FireChanges.
			if (!_chat.IsWorking)
			{
				_chatPanel.UpdatedLoaders();
			}
		}

		/// <summary>
		/// When source invalidated
		/// </summary>
		/// <param name="shellProvider"> interface</param>
		/// <param name="changeType"> Source change type</param>
		/// <param name="senderGuid"> Sender guid</param>
		public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			base.InvalidSources(shellProvider, changeType, senderGuid);

			// Device updates touch the panel's controls, so they are skipped until the panel
			// exists and its window handle has been created.
			if (_chatPanel == null || !_chatPanel.IsHandleCreated)
			{
				return;
			}

			// Only added sources and source state changes refresh the device list; other change
			// types are ignored here.
			switch (changeType)
			{
				case GarraTix.SourceChangeType.SourceAdded:
					_chatPanel.UpdateDevices();
					break;
				case GarraTix.SourceChangeType.SourceState:
					_chatPanel.UpdateDevices();
					break;
			}
		}

		#region IViewer

		/// <summary>
		/// The chat has no current group, device or geofence to report, so an empty Guid is
		/// returned.
		/// </summary>
		Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
		{
			return Guid.Empty;
		}
		Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
		{
			return Guid.Empty;
		}

		/// <summary>
		/// Position entries from the shell are not used by the chat and are ignored.
		/// </summary>
		void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int aitemIndex, DateTime atime, PositionType apositionType, bool blueColorHeadingLine, bool rgb, ReportTimeSpanAndType reportTimeAndType) { }
		void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int aitemIndex, DateTime atime, PositionType apositionType, bool blueColorHeadingLine, bool rgb, ReportTimeSpanAndType reportTimeAndType) { }
		#endregion
	}
}

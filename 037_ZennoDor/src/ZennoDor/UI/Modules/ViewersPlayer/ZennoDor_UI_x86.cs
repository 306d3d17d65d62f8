using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
	public sealed class ViewersPlayer : ZennoDor.Modules.ViewersPlayer.ViewersPlayer, GarraTix.UI.IViewersPlayer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
	{
		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog logType, GarraTix.HostSetting hostSetting, Guid spCurUserId)
		{
		}

		public GarraTix.UI.ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, GarraTix.SettingsType type, GarraTix.ElementType element, GarraTix.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			if (type == GarraTix.SettingsType.Panels)
			{
				return new ViewersPlayerPanel[1]
				{
					new ViewersPlayerPanel
					{
						Shell = shellProvider,
						ReportRequestedFromStart = new Action<GarraTix.UI.IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, GarraTix.ReportTimeSpanAndType>>(this.ApplyZeroSpan),
						ReportRequestedAtPosition = new Action<GarraTix.UI.IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, GarraTix.ReportTimeSpanAndType>>(this.ApplyCurrentSpan),
						CloseRequested = new Action<GarraTix.UI.IZennoDor>(this.updateCurrTimeSpans)
					}
				};
			}
			if (type == GarraTix.SettingsType.Options)
			{
				if (element == GarraTix.ElementType.Module)
				{
					return new ViewersPlayerModIndOptSheet[1]
					{
						new ViewersPlayerModIndOptSheet()
					};
				}
			}
			return null;
		}

		public override void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, Guid senderTSGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
		{
			if (changeType == GarraTix.SourceChangeType.SourceFrameChanged)
			{
				this.updateCurrTimeSpans(shellProvider);
				return;
			}
			if (changeType != GarraTix.SourceChangeType.PlacementChanged)
			{
				return;
			}
			this.updateCurrTimeSpans(shellProvider);
			GarraTix.UI.IZennoDor uiShell = (GarraTix.UI.IZennoDor)shellProvider;
			if (!playerSync)
			{
				DateTime currentUdt = uiShell.Viewers.GetCurrentUDT(senderTSGuid);
				if (currentUdt != DateTime.MinValue)
				{
					this.setCurrentEntry(uiShell, currentUdt, senderTSGuid, true, false, canPlay);
				}
			}
			DateTime zeroUdt = uiShell.Viewers.GetZeroUDT(senderTSGuid);
			if (zeroUdt != DateTime.MinValue)
			{
				this.setZeroEntry(uiShell, zeroUdt, senderTSGuid, true, false, posAlreadyRestored, canPlay);
			}
		}

		public override void Close(GarraTix.IZennoDor shellProvider)
		{
			base.Close(shellProvider);
			GarraTix.UI.ModuleControl[] myPanels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
			if (myPanels[0] is ViewersPlayerPanel viewersPlayerPanel)
			{
				viewersPlayerPanel.StopWorker();
			}
		}

		public override void FireChanges(GarraTix.IZennoDor shellProvider, GarraTix.SettingsType types, GarraTix.ElementType element, GarraTix.PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
			if (types.HasFlag(GarraTix.SettingsType.Session) || types.HasFlag(GarraTix.SettingsType.Period))
			{
				this.updateCurrTimeSpans(shellProvider);
			}
		}

		private void ApplyZeroSpan(GarraTix.IZennoDor shellProvider, TimeSpan timeSpan, Guid senderGuid, bool forceNextTrip, bool canPassFrame, Tuple<Guid, GarraTix.ReportTimeSpanAndType> curRepTimeSpanType)
		{
			Dictionary<Guid, DateTime> dictionary = this.ShiftEntries(timeSpan, senderGuid);
			if (dictionary.Count > 0)
			{
				((GarraTix.UI.IZennoDor)shellProvider).Viewers.SetZeroEntries(dictionary, forceNextTrip, canPassFrame, curRepTimeSpanType);
			}
		}

		private void ApplyCurrentSpan(GarraTix.IZennoDor shellProvider, TimeSpan timeSpan, Guid senderGuid, bool forceNextTrip, bool canPassFrame, Tuple<Guid, GarraTix.ReportTimeSpanAndType> curRepTimeSpanType)
		{
			Dictionary<Guid, DateTime> dictionary = this.ShiftEntries(timeSpan, senderGuid);
			if (dictionary.Count > 0)
			{
				((GarraTix.UI.IZennoDor)shellProvider).Viewers.SetCurrentEntries(dictionary, forceNextTrip, canPassFrame, curRepTimeSpanType);
			}
		}

		private Dictionary<Guid, DateTime> ShiftEntries(TimeSpan timeSpan, Guid senderGuid)
		{
			Dictionary<Guid, DateTime> dictionary = new Dictionary<Guid, DateTime>();
			foreach (KeyValuePair<Guid, GarraTix.ReportTimeSpanAndZone> keyValuePair in from i in this.rtsDict
			where i.Key != senderGuid && i.Value != null
			select i)
			{
				DateTime dateTime = keyValuePair.Value.initDateTime.Add(timeSpan);
				if (dateTime < keyValuePair.Value.span.startDateTime)
				{
					dateTime = keyValuePair.Value.span.startDateTime;
				}
				else if (dateTime > keyValuePair.Value.span.endDateTime)
				{
					dateTime = keyValuePair.Value.span.endDateTime;
				}
				dictionary.Add(keyValuePair.Key, dateTime);
			}
			return dictionary;
		}

		public void updateCurrTimeSpans(GarraTix.IZennoDor shellProvider)
		{
			GarraTix.UI.IZennoDor uiShell = (GarraTix.UI.IZennoDor)shellProvider;
			GarraTix.UI.ModuleControl[] myPanels = uiShell.GetMyPanels();
			ViewersPlayerPanel viewersPlayerPanel = myPanels[0] as ViewersPlayerPanel;
			if (viewersPlayerPanel == null)
			{
				return;
			}
			this.rtsDict = uiShell.Viewers.GetCurrentTimeSpanAndZone(viewersPlayerPanel.PlayerRange, viewersPlayerPanel.MultiSpanMode);
			((ViewersPlayerPanel)myPanels[0]).ShowTripInfo(this.rtsDict);
		}

		public void Play(GarraTix.UI.IZennoDor shellProvider, bool bySettingStartPlaying)
		{
			if (bySettingStartPlaying)
			{
				bool startPlaying = ((ZennoDor.Modules.ViewersPlayer.ModIndSettings)((GarraTix.IZennoDor)shellProvider).GetMySettings(GarraTix.SettingsType.Options, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Native)[0]).startPlaying;
				if (!startPlaying)
				{
					return;
				}
			}
			GarraTix.UI.ModuleControl[] myPanels = shellProvider.GetMyPanels();
			if (myPanels[0] is ViewersPlayerPanel viewersPlayerPanel)
			{
				viewersPlayerPanel.EnsurePlaybackStarted();
			}
		}

		public void Stop(GarraTix.UI.IZennoDor shellProvider)
		{
			GarraTix.UI.ModuleControl[] myPanels = shellProvider.GetMyPanels();
			if (myPanels[0] is ViewersPlayerPanel viewersPlayerPanel)
			{
				viewersPlayerPanel.EnsurePlaybackStopped();
			}
		}

		public void setZeroEntry(GarraTix.UI.IZennoDor shellProvider, DateTime udt, Guid senderTSGuid, bool forceNextTrip, bool canPassFrame, bool posAlreadyRestored, bool canPlay)
		{
			ViewersPlayerPanel viewersPlayerPanel = shellProvider.GetMyPanels()[0] as ViewersPlayerPanel;
			if (viewersPlayerPanel == null)
			{
				return;
			}
			viewersPlayerPanel.SetStartPosition(udt, this.rtsDict, senderTSGuid, canPlay);
			if (this.rtsDict == null || this.rtsDict.Count < 1)
			{
				return;
			}
			GarraTix.ReportTimeSpanAndZone reportTimeSpanAndZone;
			this.rtsDict.TryGetValue(senderTSGuid, out reportTimeSpanAndZone);
			if (reportTimeSpanAndZone == null)
			{
				return;
			}
			TimeSpan timeSpan = udt - reportTimeSpanAndZone.initDateTime;
			Guid senderGuid = posAlreadyRestored ? senderTSGuid : Guid.Empty;
			this.ApplyZeroSpan(shellProvider, timeSpan, senderGuid, forceNextTrip && viewersPlayerPanel.PlayerRange == GarraTix.TimeSpanType.Trip, canPassFrame, null);
		}

		public void setCurrentEntry(GarraTix.UI.IZennoDor shellProvider, DateTime udt, Guid senderTSGuid, bool forceNextTrip, bool canPassFrame, bool canPlay)
		{
			ViewersPlayerPanel viewersPlayerPanel = shellProvider.GetMyPanels()[0] as ViewersPlayerPanel;
			if (viewersPlayerPanel == null)
			{
				return;
			}
			viewersPlayerPanel.RequestPlaybackAt(udt, this.rtsDict, senderTSGuid, canPlay);
			if (this.rtsDict == null || this.rtsDict.Count <= 1)
			{
				return;
			}
			GarraTix.ReportTimeSpanAndZone reportTimeSpanAndZone;
			this.rtsDict.TryGetValue(senderTSGuid, out reportTimeSpanAndZone);
			if (reportTimeSpanAndZone == null)
			{
				return;
			}
			TimeSpan timeSpan = udt - reportTimeSpanAndZone.initDateTime;
			this.ApplyCurrentSpan(shellProvider, timeSpan, senderTSGuid, forceNextTrip && viewersPlayerPanel.PlayerRange == GarraTix.TimeSpanType.Trip, canPassFrame, null);
		}

		public void SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, DateTime udt, Guid senderTSGuid)
		{
			this.setZeroEntry(shellProvider, udt, senderTSGuid, false, false, true, true);
		}

		public void SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, DateTime udt, Guid senderTSGuid)
		{
			this.setCurrentEntry(shellProvider, udt, senderTSGuid, false, false, true);
		}
	}

	public partial class ViewersPlayerModIndOptSheet : GarraTix.UI.ModuleControl
	{
		private IContainer containerModIndOpsSheet;

		private CheckEdit checkEdit2;

		public ViewersPlayerModIndOptSheet()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.containerModIndOpsSheet != null)
			{
				this.containerModIndOpsSheet.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkEdit2 = new CheckEdit();
			((ISupportInitialize)this.settings).BeginInit();
			((ISupportInitialize)this.checkEdit2.Properties).BeginInit();
			this.SuspendLayout();
			this.checkEdit2.DataBindings.Add(new Binding("Checked", this.settings, "alwaysShowSub", true));
			this.checkEdit2.Dock = DockStyle.Top;
			this.checkEdit2.Location = new Point(0, 0);
			this.checkEdit2.Name = "ModIndOptSheetChkEdit";
			this.checkEdit2.Properties.Caption = "Всегда показывать процент воспроизведения";
			this.checkEdit2.Size = new Size(360, 20);
			this.checkEdit2.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.checkEdit2);
			this.Name = "ModIndOptSheet";
			this.Size = new Size(360, 75);
			this.Text = "View settings";
			((ISupportInitialize)this.settings).EndInit();
			((ISupportInitialize)this.checkEdit2.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}

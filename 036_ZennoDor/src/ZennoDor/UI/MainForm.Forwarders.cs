/*
 * Holds small helper classes nested in the main form, each capturing the form and a few values so
 * that a parameterless method can carry out one UI change. DownloadClosure and
 * SchemeDownloadContext run a confirmed scheme download or synchronization behind a wait form.
 * They then invoke a cached callback on the form that reopens the scheme by the synchronizer's
 * SchemeGuid in Synchronization load mode, and re-enable the form. AvailabilityChecker records
 * whether the open scheme may be closed before a synchronization starts. The remaining classes
 * each forward a single caption, text, flag or number to one form member.
 */
using System;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid;
using Microsoft.WindowsAPICodePack.Taskbar;
using NLog;
using System.Windows.Forms;
using ZennoDor.UI.SchemesSynchronization;

namespace ZennoDor.UI
{
        public partial class MainForm : CustomMainForm, IProgressStatus
		{
			private sealed partial class DownloadClosure
			{
				/// <summary>
				/// Does nothing unless confirmed. Mode 0 downloads without synchronizing. Modes 1
				/// and 2 first check, on the form's thread, whether the open scheme may be closed,
				/// then synchronize, passing false or true respectively as the second Synchronize
				/// argument.
				/// </summary>
				internal void SynchronizeOrDownload(bool confirmed, int mode)
				{
					if (!confirmed)
						return;
					Owner.FirstFocusButton.Visibility = BarItemVisibility.Never;
					// Starts true; only cases 1 and 2 overwrite it and read it.
					AvailabilityChecker checker = new AvailabilityChecker();
					checker.IsAvailable = true;
					switch (mode)
					{
						case 0:
							GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 61969), Array.Empty<object>());
							// The finally closes the wait form even if the download throws; the
							// exception then propagates, so the reload and EnableMainForm below
							// are not reached.
							try
							{
								Owner.splashManager.ShowWaitForm();
								Synchronizer.DownloadWithoutSynchronization(Loader, null, null);
							}
							finally
							{
								Owner.splashManager.CloseWaitForm();
							}
							break;
						case 1:
							// Invoke runs the check synchronously on the form's thread, so
							// IsAvailable holds its result by the next line.
							Owner.Invoke(new Action(checker.RefreshAvailability));
							if (!checker.IsAvailable)
							{
								// When closing is refused, a silent update check starts on a
								// thread-pool task and the method returns, skipping the
								// synchronization, the reload and EnableMainForm.
								Task.Factory.StartNew(new Action(Owner.CheckForUpdatesSilently));
								return;
							}
							GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 57758), Array.Empty<object>());
							try
							{
								Owner.splashManager.ShowWaitForm();
								Synchronizer.Synchronize(Loader, false, null, null, null, null);
							}
							finally
							{
								Owner.splashManager.CloseWaitForm();
							}
							break;
						case 2:
							Owner.Invoke(new Action(checker.RefreshAvailabilityOnLoad));
							if (!checker.IsAvailable)
							{
								Task.Factory.StartNew(new Action(Owner.CheckForUpdatesSilently));
								return;
							}
							GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 62948), Array.Empty<object>());
							try
							{
								Owner.splashManager.ShowWaitForm();
								Synchronizer.Synchronize(Loader, true, null, null, null, null);
							}
							finally
							{
								Owner.splashManager.CloseWaitForm();
							}
							break;
					}
					// Any non-negative mode reloads, including values outside 0 to 2 that matched
					// no case; a negative mode goes straight to re-enabling the form.
					if (mode >= 0)
					{
						// The delegate is created on first use and reused on later calls; a
						// Callback already set from outside is invoked instead of
						// ReloadSchemeAsync.
						if (Callback == null)
							Callback = new Action(ReloadSchemeAsync);
						Owner.Invoke(Callback);
					}
					Owner.EnableMainForm(true);
				}

				/// <summary>
				/// Being async void, it returns to Invoke as soon as the first await yields, not
				/// when the scheme has finished opening.
				/// </summary>
				internal async void ReloadSchemeAsync()
				{
					await AppBootstrap.OpenScheme(Synchronizer.SchemeGuid, LoadMode.Synchronization, null);
				}
			}

			private sealed class AvailabilityChecker
			{
				public bool IsAvailable;

				/// <summary>
				/// Both refresh methods set IsAvailable from ConfirmSchemeClose with the app
				/// settings and Normal load mode.
				/// </summary>
				internal void RefreshAvailability()
				{
					IsAvailable = AppBootstrap.ConfirmSchemeClose(AppBootstrap.AppSettings, LoadMode.Normal);
				}

				internal void RefreshAvailabilityOnLoad()
				{
					IsAvailable = AppBootstrap.ConfirmSchemeClose(AppBootstrap.AppSettings, LoadMode.Normal);
				}
			}

			private sealed class SchemeDownloadContext
			{
				public MainForm Owner;
				public SchemesSynchronizer Synchronizer;
				public ServerProtocol.Universal.ISchemeLoader SchemeLoader;
				public Action Callback;

				/// <summary>
				/// Follows the same path as mode 0 of SynchronizeOrDownload, using SchemeLoader as
				/// the loader; mode is never read.
				/// </summary>
				internal void RunSyncFallback(bool confirmed, int mode)
				{
					if (!confirmed)
						return;
					Owner.FirstFocusButton.Visibility = BarItemVisibility.Never;
					GlobalSettings.LogInfo("Начинаем загрузку схем для документации без предварительной синхронизации.", Array.Empty<object>());
					try
					{
						Owner.splashManager.ShowWaitForm();
						Synchronizer.DownloadWithoutSynchronization(SchemeLoader, null, null);
					}
					finally
					{
						Owner.splashManager.CloseWaitForm();
					}
					// Cached like DownloadClosure's callback, so repeated runs reuse one delegate
					// that reopens the scheme in Synchronization mode.
					if (Callback == null)
						Callback = new Action(RunSyncFallbackAsync);
					Owner.Invoke(Callback);
					Owner.EnableMainForm(true);
				}

				internal async void RunSyncFallbackAsync()
				{
					await AppBootstrap.OpenScheme(Synchronizer.SchemeGuid, LoadMode.Synchronization, null);
				}
			}

			private sealed class AlertRequest
			{
				public MainForm Owner;
				public string PrimaryText;
				public string SecondaryText;
				public Action<bool, int> Completed;

				/// <summary>
				/// Completed has the same (bool, int) shape as SynchronizeOrDownload and
				/// RunSyncFallback, so either can be passed as the message's completion handler.
				/// </summary>
				internal void ApplyChange()
				{
					Owner.ShowInfoMessage(PrimaryText, SecondaryText, Completed);
				}
			}

			private sealed class DeferredCallClosure
			{
				public MainForm Owner;
				public string PrimaryText;
				public string SecondaryText;
				public Action<bool, int> Completed;

				/// <summary>
				/// Same as AlertRequest, but routed through ShowWarningMessage.
				/// </summary>
				internal void ApplyDeferredChange()
				{
					Owner.ShowWarningMessage(PrimaryText, SecondaryText, Completed);
				}
			}

			private sealed class CaptionUpdateClosure
			{
				public MainForm Owner;
				public string Caption;

				internal void ApplyCaption()
				{
					// Refresh repaints the status item right away instead of waiting for the next
					// layout pass.
					Owner.statusInfoItem.Caption = Caption;
					Owner.statusInfoItem.Refresh();
				}
			}

			private sealed class OleTextState
			{
				public MainForm Owner;
				public string Text;

				internal void ApplyText()
				{
					Owner.SetOleTextCaption(Text);
				}
			}

			private sealed class MaxState
			{
				public MainForm Owner;
				public Action<int> ProgressCallback;
				public int Value;

				/// <summary>
				/// The splash maximum is set whenever a splash window exists, even for zero. A
				/// positive maximum resets the editor to 0 and shows the bar; for 50 the bar reads
				/// 0 of 50 and the taskbar shows 0/50 in Normal state. Zero or a negative value
				/// hides the bar and clears taskbar progress.
				/// </summary>
				internal void UpdateTaskbarProgress(int maximum)
				{
					if (AppBootstrap.SplashWindow != null)
						AppBootstrap.SplashWindow.ProgressMaximum = maximum;
					if (maximum > 0)
					{
						Owner.desktopSelectorItem.EditValue = 0;
						Owner.desktopProgressBar.Maximum = maximum;
						Owner.desktopSelectorItem.Visibility = BarItemVisibility.Always;
						// Taskbar calls are made only when IsTaskbarSupported is true.
						if (MainForm.IsTaskbarSupported)
						{
							TaskbarManager.Instance.SetProgressValue(0, maximum);
							TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
						}
					}
					else
					{
						Owner.desktopSelectorItem.Visibility = BarItemVisibility.Never;
						if (MainForm.IsTaskbarSupported)
							TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
					}
				}

				internal void InvokeProgress()
				{
					// Value is whatever was stored on this instance and is independent of the
					// maximum passed to UpdateTaskbarProgress.
					ProgressCallback(Value);
				}
			}

			/// <summary>
			/// This and the following classes each pair Owner with one value and a parameterless
			/// Apply method that passes it to a single form member, so the call fits an Action
			/// delegate.
			/// </summary>
			private sealed class ProgressForwardClosure
			{
				public MainForm Owner;
				public int Value;

				internal void ApplyValue()
				{
					Owner.UpdateProgress(Value);
				}
			}

			private sealed class MessageForwardClosure
			{
				public MainForm Owner;
				public string Message;

				internal void ApplyMessage()
				{
					Owner.SetOnlineText(Message);
				}
			}

			private sealed class TextForwardClosure
			{
				public MainForm Owner;
				public string Text;

				internal void ApplyTextValue()
				{
					Owner.SetOnlineHint(Text);
				}
			}

			private sealed class FlagForwardClosure
			{
				public MainForm Owner;
				public bool Flag;

				internal void ApplyFlag()
				{
					Owner.SetOnlineVisible(Flag);
				}
			}

			private sealed class IndexForwardClosure
			{
				public MainForm Owner;
				public int Index;

				internal void ApplyIndex()
				{
					Owner.SetOnlineProgress(Index);
				}
			}

			/// <summary>
			/// The cache classes mirror the online ones: maximum, value, text, hint, visibility and
			/// position each go to their own form method.
			/// </summary>
			private sealed class CacheMaxState
			{
				public MainForm Owner;
				public int Level;

				internal void ApplyLevel()
				{
					Owner.SetCacheMaxEdit(Level);
				}
			}

			private sealed class CacheValueState
			{
				public MainForm Owner;
				public int Count;

				internal void ApplyCount()
				{
					// The count goes through OnCacheValueChanged rather than a direct setter like
					// the other cache values.
					Owner.OnCacheValueChanged(Count);
				}
			}

			private sealed class CacheTextState
			{
				public MainForm Owner;
				public string Label;

				internal void ApplyLabel()
				{
					Owner.SetCacheText(Label);
				}
			}

			private sealed class CacheHintState
			{
				public MainForm Owner;
				public string Title;

				internal void ApplyTitle()
				{
					Owner.SetCacheHint(Title);
				}
			}

			private sealed class CacheVisibleState
			{
				public MainForm Owner;
				public bool Visible;

				internal void ApplyVisibility()
				{
					Owner.SetCacheVisible(Visible);
				}
			}

			private sealed class CachePositionState
			{
				public MainForm Owner;
				public int Position;

				internal void ApplyPosition()
				{
					Owner.SetCachePositionEdit(Position);
				}
			}
		}

}

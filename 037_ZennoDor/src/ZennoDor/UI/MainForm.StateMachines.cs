/*
 * Nested helpers of the main form: small invoker classes and async state machines for startup,
 * scheme loading, settings reload and layout switching. Each invoker class holds the form and one
 * value, and its method passes that value to one form method, so the call fits a parameterless
 * Action. Each state machine follows one pattern. Any State other than 0 is a first entry, which
 * runs the synchronous part and starts a task. If the task is still pending, it stores the
 * awaiter, sets State to 0 and returns, and the builder calls MoveNext again on completion. The
 * second entry takes the stored awaiter, sets State to -1 and reads its result. State -2 means
 * finished, whether through SetResult or SetException.
 */
using ZennoDor.Classes;
using ZennoDor.Classes.SchemeWorkRegime;
using ZennoDor.Customer_Management;
using ZennoDor.Directories;
using ZennoDor.Reports_scheme.Actions;
using ZennoDor.UI.ActionExecution;
using ZennoDor.UI.CustomPages.FileServerSettingsPage;
using ZennoDor.UI.CustomPages.ProgramSettingsMonitorPage;
using ZennoDor.UI.CustomPages.PropertiesPage.SchemeFolders;
using ZennoDor.UI.CustomPages.SchemeStatisticsPage;
using ZennoDor.UI.CustomPages.SchemeWorkRegimeMonitorPage.FilesPage;
using ZennoDor.UI.Dialogs.SettingsDialog;
using ZennoDor.UI.Dialogs.SettingsDialog.DisplaySettingsModel;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.Windows.USODWindow;
using ZennoDor.UI.Witness;
using ZennoDor.UI.Witness.Classes.Model;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Classes;
using GarraTix.UI.Constants;
using USBDevices;
using GarraTix.UI.Constants.Exchange;
using GarraTix.UI.Interfaces;
using GarraTix.UI.Observer;
using GarraTix.UI.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using BINParser;
using WeakEvents;
using BrariNo;
using BrariNo.SystemConfiguration;
using BrariNo.Models;
using BrariNo.Models.Command;
using BrariNo.Models.Messages;
using ServerProtocol;
using ServerProtocol.Constants;
using ServerProtocol.Interfaces;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Ribbon;
using GarraTix.UI.Interfaces.Shell.Ribbon;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using DryIoc;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace ZennoDor.UI;

public partial class MainForm : CustomMainForm, IProgressStatus
{
	private sealed partial class MaxState
	{
		/// <summary>
		/// Updates the status-bar progress item, the taskbar button progress and the splash maximum
		/// for a new run. For example, maximum 50 resets the bar to 0 of 50 and shows it. Zero or a
		/// negative value hides the item and clears the taskbar progress. The splash maximum is
		/// updated in both cases.
		/// </summary>
		internal void UpdateTaskbarProgress(int maximum)
		{
			// The splash form can be null, so it is checked before its maximum is set.
			SplashForm splashForm = AppBootstrap.SplashScreen;
			if (splashForm != null)
			{
				splashForm.progressMax = maximum;
			}
			if (maximum > 0)
			{
				Form.progressEditItem.EditValue = 0;
				Form.progressBarEditor.Maximum = maximum;
				Form.progressEditItem.Visibility = BarItemVisibility.Always;
				// Taskbar calls are made only when the platform supports them. On other systems
				// only the status-bar item changes.
				if (MainForm.isTaskbarSupported)
				{
					TaskbarManager.Instance.SetProgressValue(0, maximum);
					TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
				}
				// Returning here keeps the hide branch below for maximum values of zero or less.
				return;
			}
			Form.progressEditItem.Visibility = BarItemVisibility.Never;
			if (MainForm.isTaskbarSupported)
			{
				TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
			}
		}

		/// <summary>
		/// Wraps OnProgress(Percent) as a parameterless call.
		/// </summary>
		internal void InvokeProgress()
		{
			OnProgress(Percent);
		}
	}

	/// <summary>
	/// Form and Slot must be set before InvokeWithSlot runs. The value is read at call time, so a
	/// change after the delegate is created is still seen.
	/// </summary>
	private sealed class SlotInvoker
	{
		public MainForm Form;

		public int Slot;

		internal void InvokeWithSlot()
		{
			Form.ApplyProgress(Slot);
		}
	}

	private sealed class NameInvoker
	{
		public MainForm Form;

		public string Name;

		internal void InvokeWithName()
		{
			Form.SetSchemePath(Name);
		}
	}

	private sealed class TextInvoker
	{
		public MainForm Form;

		public string Text;

		internal void InvokeWithText()
		{
			Form.SetSchemePathHint(Text);
		}
	}

	private sealed class FlagInvoker
	{
		public MainForm Form;

		public bool Flag;

		internal void InvokeWithFlag()
		{
			Form.SetSchemePathVisible(Flag);
		}
	}

	/// <summary>
	/// Passes Count to SetSchemePathValue when invoked. The invokers above do the same for the
	/// other scheme-path setters.
	/// </summary>
	private sealed class CountInvoker
	{
		public MainForm Form;

		public int Count;

		internal void InvokeWithCount()
		{
			Form.SetSchemePathValue(Count);
		}
	}

	private sealed class CacheMaxState
	{
		public MainForm Form;

		public int Position;

		internal void InvokeWithPosition()
		{
			Form.SetFileStatusValue(Position);
		}
	}

	/// <summary>
	/// InvokeWithLevel passes Level to IgnoreCount, not to a file-status setter like the classes
	/// around it.
	/// </summary>
	private sealed class CacheValueState
	{
		public MainForm Form;

		public int Level;

		internal void InvokeWithLevel()
		{
			Form.IgnoreCount(Level);
		}
	}

	/// <summary>
	/// Together with the next three classes, this one forwards a single value to one of the form's
	/// file-status setters.
	/// </summary>
	private sealed class CacheTextState
	{
		public MainForm Form;

		public string Path;

		internal void InvokeWithPath()
		{
			Form.SetFileStatus(Path);
		}
	}

	private sealed class CacheHintState
	{
		public MainForm Form;

		public string Key;

		internal void InvokeWithKey()
		{
			Form.SetFileStatusHint(Key);
		}
	}

	private sealed class CacheVisibleState
	{
		public MainForm Form;

		public bool Enabled;

		internal void InvokeWithToggle()
		{
			Form.SetFileStatusVisible(Enabled);
		}
	}

	private sealed class IndexInvoker
	{
		public MainForm Form;

		public int Index;

		internal void InvokeWithIndex()
		{
			Form.SetFileStatusNumber(Index);
		}
	}

	/// <summary>
	/// Async void machine that runs the work of a StartupContext, built from Form and IsEnabled, as
	/// a task started with Task.Factory.StartNew. It finishes when that task finishes.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	private struct StartupLoader : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		public MainForm Form;

		public bool IsEnabled;

		private TaskAwaiter pendingAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			try
			{
				TaskAwaiter awaiter;
				if (state != 0)
				{
					StartupContext context = new StartupContext();
					context.Owner = Form;
					context.State = IsEnabled;
					// The context object carries Form and IsEnabled into ApplyState, because the
					// started task cannot read this struct's fields.
					awaiter = Task.Factory.StartNew(new Action(context.ApplyState)).GetAwaiter();
					if (!awaiter.IsCompleted)
					{
						State = 0;
						pendingAwaiter = awaiter;
						// State and pendingAwaiter are written before this call because the
						// builder boxes the struct at this point. Writes made after the call would
						// be lost on resume.
						Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
						return;
					}
				}
				else
				{
					awaiter = pendingAwaiter;
					// Clearing the stored awaiter releases the reference to the finished task.
					pendingAwaiter = default(TaskAwaiter);
					State = -1;
				}
				// GetResult rethrows any exception from ApplyState, so it reaches the catch below.
				awaiter.GetResult();
			}
			catch (Exception exception)
			{
				State = -2;
				// For an async void builder, SetException raises the exception on the captured
				// synchronization context, or on the thread pool if there is none.
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	/// <summary>
	/// Opens the startup scheme. The query window appears only when the stored scheme GUID is
	/// missing from storage or the start form is set to show at startup. Abort closes the form. OK
	/// skips loading. Any other result falls through and loads the scheme named by SettingsStore in
	/// Default mode.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	private struct SchemeOpenMachine : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		public MainForm Form;

		private TaskAwaiter schemeAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			MainForm mainForm = Form;
			try
			{
				bool queryClosed = false;
				if (state != 0)
				{
					mainForm.accountEditItem.Links[0].Width = 170;
					// A null SettingsStore makes schemeMissing false, so then only ShowAtStartup
					// can bring up the query window.
					bool schemeMissing = mainForm.SettingsStore != null && !AppBootstrap.SchemeStorage.Exists(mainForm.SettingsStore.schemeGUID);
					if (schemeMissing || ZennoDor.UI.StartForm.StartForm.ShowAtStartup)
					{
						SplashForm splashForm = AppBootstrap.SplashScreen;
						if (splashForm != null)
						{
							// The splash is closed first so the modal query window is not hidden
							// behind it.
							splashForm.CloseSplash();
						}
						DialogResult dialogResult = mainForm.ShowQueryWindow();
						if (dialogResult == DialogResult.Abort)
						{
							mainForm.Close();
							queryClosed = true;
						}
						else if (dialogResult == DialogResult.OK)
						{
							queryClosed = true;
						}
					}
				}
				if (!queryClosed)
				{
					try
					{
						TaskAwaiter awaiter;
						if (state != 0)
						{
							AppBootstrap.shellHost.GetSchemeGuid(mainForm.SettingsStore, out Guid schemeGuid);
							awaiter = AppBootstrap.LoadSchemeAsync(schemeGuid, SchemeLoadMode.Default, mainForm.SettingsStore).GetAwaiter();
							if (!awaiter.IsCompleted)
							{
								// The local state is set to 0 as well, so the finally block skips
								// its cleanup while the load is only suspended.
								state = 0;
								State = 0;
								schemeAwaiter = awaiter;
								Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
								return;
							}
						}
						else
						{
							awaiter = schemeAwaiter;
							schemeAwaiter = default(TaskAwaiter);
							// The local state is set to -1 on resume, so the finally block runs
							// its cleanup once the load has ended.
							state = -1;
							State = -1;
						}
						awaiter.GetResult();
					}
					finally
					{
						// Cleanup runs only when the load has completed or thrown, not when the
						// method returns to wait. It stops the background work regimes and closes
						// the splash, even after a failed load.
						if (state < 0)
						{
							mainForm.StopSchemeWorkBackgroundRegimes();
							SplashForm splashForm2 = AppBootstrap.SplashScreen;
							if (splashForm2 != null)
							{
								splashForm2.CloseSplash();
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	/// <summary>
	/// Shows the settings dialog and returns its result as a Task&lt;bool&gt;. When the dialog
	/// returns true, there are three cases. With no current scheme, directories are initialised.
	/// With a modified scheme, the user is only told to reopen it. Otherwise the current scheme is
	/// reloaded in Reload mode. The returned value is always the dialog result, whichever branch
	/// ran.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	private struct UnsavedChangesChecker : IAsyncStateMachine
	{
		public int State;

		public AsyncTaskMethodBuilder<bool> Builder;

		public MainForm Form;

		/// <summary>
		/// The dialog result is kept in a field because locals do not survive the return at the
		/// await.
		/// </summary>
		private bool result;

		private TaskAwaiter checkAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			MainForm mainForm = Form;
			bool value;
			try
			{
				TaskAwaiter awaiter;
				if (state == 0)
				{
					awaiter = checkAwaiter;
					checkAwaiter = default(TaskAwaiter);
					State = -1;
					awaiter.GetResult();
				}
				else
				{
					result = mainForm.ShowSettingsDialog();
					if (result)
					{
						if (AppBootstrap.Settings.CurrentScheme == null)
						{
							ZennoDor.UI.Classes.GlobalSettings.InitializeDirectories();
						}
						else if (AppBootstrap.Settings.CurrentScheme.WasModified && !AppBootstrap.Settings.IsUntouchedScheme())
						{
							XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_ReopenSchemeInformation, AppBootstrap.Settings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							awaiter = AppBootstrap.LoadSchemeAsync(AppBootstrap.Settings.CurrentScheme.GUID, SchemeLoadMode.Reload, null).GetAwaiter();
							if (!awaiter.IsCompleted)
							{
								State = 0;
								checkAwaiter = awaiter;
								Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
								return;
							}
							awaiter.GetResult();
						}
					}
				}
				value = result;
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult(value);
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	/// <summary>
	/// Handles a bar item click. It logs one of two start messages and then loads the current
	/// scheme again in Default mode.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	private struct CheckItemClickHandler : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		public ItemClickEventArgs ClickArgs;

		private TaskAwaiter schemeAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			try
			{
				TaskAwaiter awaiter;
				if (state != 0)
				{
					BarCheckItem barCheckItem = ClickArgs.Item as BarCheckItem;
					// A checked BarCheckItem selects the first message. An unchecked item, or an
					// item that is not a BarCheckItem, selects the second.
					if (barCheckItem != null && barCheckItem.Checked)
					{
						ZennoDor.Classes.GlobalSettings.LogInfo(Messages.BindedWorkspaceView_OpenBindedSchememStartedWithBinMode, Array.Empty<object>());
					}
					else
					{
						ZennoDor.Classes.GlobalSettings.LogInfo(Messages.BindedWorkspaceView_OpenBindedSchememStartedWithUVMode, Array.Empty<object>());
					}
					// A null CurrentScheme throws here, inside the try, so the exception goes to
					// the builder.
					awaiter = AppBootstrap.LoadSchemeAsync(AppBootstrap.Settings.CurrentScheme.GUID, SchemeLoadMode.Default, null).GetAwaiter();
					if (!awaiter.IsCompleted)
					{
						State = 0;
						schemeAwaiter = awaiter;
						Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
						return;
					}
				}
				else
				{
					awaiter = schemeAwaiter;
					schemeAwaiter = default(TaskAwaiter);
					State = -1;
				}
				awaiter.GetResult();
			}
			catch (Exception exception)
			{
				State = -2;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	/// <summary>
	/// Switches to another layout. Nothing happens unless there are at least two layouts and the
	/// editor's value is a Layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	private struct LayoutSwitcher : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		public MainForm Form;

		private LayoutCaptionMatcher layoutPick;

		private TaskAwaiter layoutAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			MainForm mainForm = Form;
			try
			{
				TaskAwaiter awaiter = default(TaskAwaiter);
				bool switching = false;
				if (state != 0)
				{
					layoutPick = new LayoutCaptionMatcher();
					if (AppBootstrap.Layouts.Count > 1)
					{
						layoutPick.Reference = mainForm.ItemSchemeEditor.EditValue as Layout;
						if (layoutPick.Reference != null)
						{
							// Picks the first layout, or the second when the first is the selected
							// one. With [A, B], selecting A targets B and selecting B targets A.
							// With [A, B, C], selecting C targets A.
							Layout layout = AppBootstrap.Layouts[0];
							if (layout == layoutPick.Reference)
							{
								layout = AppBootstrap.Layouts[1];
							}
							// The target's caption is set before the Layout-mode load starts.
							mainForm.CurrentDesktopName = layout.LayoutCaption;
							awaiter = AppBootstrap.LoadSchemeAsync(AppBootstrap.Settings.CurrentScheme.GUID, SchemeLoadMode.Layout, null).GetAwaiter();
							if (!awaiter.IsCompleted)
							{
								State = 0;
								layoutAwaiter = awaiter;
								Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
								return;
							}
							// switching is true only on the path that started a load. Without a
							// load, GetResult and the duplicate check below are skipped.
							switching = true;
						}
					}
				}
				else
				{
					awaiter = layoutAwaiter;
					layoutAwaiter = default(TaskAwaiter);
					State = -1;
					switching = true;
				}
				if (switching)
				{
					awaiter.GetResult();
					// After the load, only the first layout whose caption matches the previously
					// selected one is removed, and then the scheme changes are applied.
					Layout duplicate = AppBootstrap.Layouts.FirstOrDefault(new Func<Layout, bool>(layoutPick.MatchesReferenceCaption));
					if (duplicate != null)
					{
						ZennoDor.Classes.GlobalSettings.LogInfo(Messages.MainForm_WorkspaceView_EditValueChanged_ResetLayoutCaptionInformation + layoutPick.Reference.LayoutCaption.IndividualCaption + Messages.MainForm_WorkspaceView_EditValueChanged_DueToDuplicateInformation, Array.Empty<object>());
						AppBootstrap.Layouts.Remove(duplicate);
						AppBootstrap.ApplySchemeChanges();
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				// layoutPick lives in a field so it survives the await. It is cleared on both exit
				// paths to release the reference.
				layoutPick = null;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			layoutPick = null;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private partial struct AsyncStateHolder : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		/// <summary>
		/// Context is typed as object, so any use of it needs a cast to its actual type.
		/// </summary>
		public object Context;

		private TaskAwaiter Awaiter;
	}
}

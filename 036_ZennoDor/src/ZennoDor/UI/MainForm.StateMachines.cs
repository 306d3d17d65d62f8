using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		private partial struct ShowFormStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				MainForm mainForm = Form;
				try
				{
					bool proceed = true;
					if (num != 0)
					{
						mainForm.clearEditItem.Links[0].Width = 170;
						if ((mainForm.SettingsStore != null && !AppBootstrap.SchemeStorageService.Exists(mainForm.SettingsStore.schemeGUID)) || global::ZennoDor.UI.StartForm.StartForm.ShowAtStartup)
						{
							AppBootstrap.SplashWindow?.CloseSplash();
							DialogResult dialogResult = mainForm.ShowStartForm();
							if (dialogResult == DialogResult.Abort)
							{
								mainForm.Close();
								proceed = false;
							}
							else if (dialogResult == DialogResult.OK)
							{
								proceed = false;
							}
						}
					}
					if (proceed)
					{
						try
						{
							TaskAwaiter awaiter;
							if (num != 0)
							{
								AppBootstrap.App.ResolveSchemeGuid(mainForm.SettingsStore, out Guid schemeGUID);
								awaiter = AppBootstrap.OpenScheme(schemeGUID, LoadMode.Default, mainForm.SettingsStore).GetAwaiter();
								if (!awaiter.IsCompleted)
								{
									num = (State = 0);
									Awaiter = awaiter;
									Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
									return;
								}
							}
							else
							{
								awaiter = Awaiter;
								Awaiter = default(TaskAwaiter);
								num = (State = -1);
							}
							awaiter.GetResult();
						}
						finally
						{
							if (num < 0)
							{
								mainForm.EnableDockPanels();
								AppBootstrap.SplashWindow?.CloseSplash();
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

		[StructLayout(LayoutKind.Auto)]
		private struct SchemeCheckStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder<bool> Builder;

			public MainForm Form;

			private bool succeeded;

			private TaskAwaiter taskAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				MainForm mainForm = Form;
				bool result;
				try
				{
					if (num != 0)
					{
						succeeded = mainForm.CheckSchemeState();
						if (!succeeded)
						{
							if (AppBootstrap.AppSettings.CurrentScheme == null)
							{
								global::ZennoDor.UI.Classes.GlobalSettings.InitializeDataFolders();
							}
							else if (AppBootstrap.AppSettings.CurrentScheme.WasModified && !AppBootstrap.AppSettings.HasOnlyDefaultElements())
							{
								XtraMessageBox.Show(global::ZennoDor.Classes.GlobalSettings.CommonFields.str_ReopenSchemeInformation, AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								TaskAwaiter awaiter = AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.Reload, null).GetAwaiter();
								if (!awaiter.IsCompleted)
								{
									num = (State = 0);
									taskAwaiter = awaiter;
									Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
									return;
								}
								awaiter.GetResult();
							}
						}
					}
					else
					{
						TaskAwaiter awaiter2 = taskAwaiter;
						taskAwaiter = default(TaskAwaiter);
						num = (State = -1);
						awaiter2.GetResult();
					}
					result = succeeded;
				}
				catch (Exception exception)
				{
					State = -2;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Builder.SetResult(result);
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct CheckItemClickStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public ItemClickEventArgs ClickArgs;

			private TaskAwaiter taskAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				try
				{
					TaskAwaiter awaiter;
					if (num != 0)
					{
						BarCheckItem barCheckItem = ClickArgs.Item as BarCheckItem;
						if (barCheckItem != null && barCheckItem.Checked)
						{
							global::ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 57729));
						}
						else
						{
							global::ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 60987));
						}

						awaiter = AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.Default, null).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							num = (State = 0);
							taskAwaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = taskAwaiter;
						taskAwaiter = default(TaskAwaiter);
						num = (State = -1);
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

		[StructLayout(LayoutKind.Auto)]
		private struct DesktopLayoutStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public MainForm Form;

			private CaptionMatcher layoutContext;

			private TaskAwaiter taskAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				MainForm mainForm = Form;
				try
				{
					bool proceed = true;
					TaskAwaiter awaiter = default(TaskAwaiter);
					if (num != 0)
					{
						layoutContext = new CaptionMatcher();
						if (AppBootstrap.Layouts.Count <= 1)
						{
							proceed = false;
						}
						else
						{
							layoutContext.Layout = mainForm.desktopLookupEdit.EditValue as Layout;
							if (layoutContext.Layout == null)
							{
								proceed = false;
							}
							else
							{
								Layout layout = AppBootstrap.Layouts[0];
								if (layout == layoutContext.Layout)
								{
									layout = AppBootstrap.Layouts[1];
								}
								mainForm.CurrentDesktopName = layout.LayoutCaption;
								awaiter = AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.Layout, null).GetAwaiter();
								if (!awaiter.IsCompleted)
								{
									num = (State = 0);
									taskAwaiter = awaiter;
									Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
									return;
								}
							}
						}
					}
					else
					{
						awaiter = taskAwaiter;
						taskAwaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					if (proceed)
					{
						awaiter.GetResult();
						Layout layout2 = AppBootstrap.Layouts.FirstOrDefault(layoutContext.HasSameCaption);
						if (layout2 != null)
						{
							global::ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 57989) + layoutContext.Layout.LayoutCaption.IndividualCaption + ResourceStrings.DecryptString("", 59053));
							AppBootstrap.Layouts.Remove(layout2);
							AppBootstrap.RefreshMainFormState();
						}
					}
				}
				catch (Exception exception)
				{
					State = -2;
					layoutContext = null;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				layoutContext = null;
				Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct LayoutEditStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public object Item;

			private TaskAwaiter taskAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				try
				{
					TaskAwaiter awaiter;
					if (num != 0)
					{
						BarEditItem barEditItem = Item as BarEditItem;
						if (barEditItem == null)
						{
							State = -2;
							Builder.SetResult();
							return;
						}
						Layout layout = barEditItem.EditValue as Layout;
						if (layout == null)
						{
							State = -2;
							Builder.SetResult();
							return;
						}
						AppBootstrap.SaveCurrentScheme(AppBootstrap.AppSettings, default(SchemeSaveMode));
						global::ZennoDor.Classes.GlobalSettings.LogInfo(string.Concat(ResourceStrings.DecryptString("", 62377), layout.LayoutCaption?.IndividualCaption, ResourceStrings.DecryptString("", 61579)));

						awaiter = AppBootstrap.OpenScheme(AppBootstrap.AppSettings.CurrentScheme.GUID, LoadMode.Layout, null).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							num = (State = 0);
							taskAwaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = taskAwaiter;
						taskAwaiter = default(TaskAwaiter);
						num = (State = -1);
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

		[StructLayout(LayoutKind.Auto)]
		private struct FormActionState : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public MainForm Form;

			private TaskAwaiter taskAwaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				MainForm mainForm = Form;
				try
				{
					TaskAwaiter awaiter;
					if (num != 0)
					{
						awaiter = AppBootstrap.OpenScheme(Guid.NewGuid(), LoadMode.Default, null).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							num = (State = 0);
							taskAwaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = taskAwaiter;
						taskAwaiter = default(TaskAwaiter);
						num = (State = -1);
					}
					awaiter.GetResult();
					mainForm.OpenConstructorForm();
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
		/// Shown: the start form (or the scheme of the settings store) and then the scheme's loading, as
		/// ShowFormStateMachine.MoveNext runs them.
		/// </summary>
		private void InitializeAsync(object sender, EventArgs e)
		{
			var stateMachine = new ShowFormStateMachine { Form = this, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
		}

		/// <summary>The new scheme item: a new scheme is opened and the constructor shown (FormActionState).</summary>
		private void OnAsyncActionItemClick(object sender, ItemClickEventArgs e)
		{
			var stateMachine = new FormActionState { Form = this, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
		}

		/// <summary>The classic desktop item: the scheme is opened again in the view it selects (CheckItemClickStateMachine).</summary>
		private void ShowUpdatesAsync(object sender, ItemClickEventArgs e)
		{
			var stateMachine = new CheckItemClickStateMachine { ClickArgs = e, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
		}

		/// <summary>The desktop chosen in the desktops' list: the scheme is saved and opened on it (LayoutEditStateMachine).</summary>
		private void OnDesktopLookupEditValueChanged(object sender, EventArgs e)
		{
			var stateMachine = new LayoutEditStateMachine { Item = sender, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
		}

		/// <summary>The desktop's delete item: another desktop is opened and the current one removed (DesktopLayoutStateMachine).</summary>
		private void SaveDesktopAsync(object sender, ItemClickEventArgs e)
		{
			var stateMachine = new DesktopLayoutStateMachine { Form = this, Builder = AsyncVoidMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
		}

		[StructLayout(LayoutKind.Auto)]
		private partial struct ShowFormStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public MainForm Form;

			private TaskAwaiter Awaiter;
		}

#if STATE_MACHINE_TWINS // the fields of an import state machine whose MoveNext is in no file; the start form and MainForm.AsyncHandlers call ImportSchemeAsync
		[StructLayout(LayoutKind.Auto)]
		private partial struct ImportSchemeStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public MainForm Form;

			private TaskAwaiter awaiter;
		}
#endif
	}
}

/*
 * Four async state machines drive ConstructorForm's asynchronous handlers: applying module links,
 * moving a module row together with its toolbar, showing a caption message, and dispatching editor
 * button presses. Each MoveNext starts from the beginning unless State holds a resume value. To
 * suspend, it stores the awaiter and schedules itself through Builder; when it resumes, it
 * restores that awaiter and continues. State -1 means running, 0 or 1 marks the pending await, and
 * -2 means finished. Exceptions are handed to Builder instead of escaping MoveNext.
 */
using GarraTix;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZennoDor.UI;

public partial class ConstructorForm : XtraForm
{
	private partial struct DeferredActionStateMachine : IAsyncStateMachine
	{
		/// <summary>
		/// Builds an ActionHandler that collects added modules and runs ApplyLinks through
		/// ExecuteActionAsync. Afterwards it recalculates links and reports the added modules as an
		/// ImportModules change.
		/// </summary>
		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			ConstructorForm constructorForm = Form;
			try
			{
				TaskAwaiter awaiter = default(TaskAwaiter);
				// Set false when currentModule or its LinkedModules is null, so GetResult and the
				// scheme step are skipped but RecalculateModuleLinks and FireModuleChanges still
				// run.
				bool hasLinks = true;
				if (num != 0)
				{
					actionHandler = new ActionHandler();
					actionHandler.Owner = Form;
					actionHandler.AddedModules = new List<InstalledModule>();
					if (constructorForm.currentModule?.LinkedModules != null)
					{
						actionContext = new ActionContext();
						actionContext.Handler = actionHandler;
						actionContext.Changed = false;
						awaiter = constructorForm.ExecuteActionAsync(actionContext.ApplyLinks).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							// Only this branch can suspend, so on resume hasLinks keeps its
							// initial true.
							num = (State = 0);
							actionAwaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						hasLinks = false;
					}
				}
				else
				{
					awaiter = actionAwaiter;
					actionAwaiter = default(TaskAwaiter);
					num = (State = -1);
				}
				if (hasLinks)
				{
					// Rethrows any ApplyLinks failure into the catch, which faults the returned
					// task.
					awaiter.GetResult();
					if (actionContext.Changed)
					{
						// Scheme changes are applied only when ApplyLinks reported a change.
						global::AppBootstrap.ApplySchemeChanges();
					}
					actionContext = null;
				}
				constructorForm.RecalculateModuleLinks();
				constructorForm.FireModuleChanges(actionHandler.AddedModules, SettingsType.ImportModules);
			}
			catch (Exception exception)
			{
				State = -2;
				actionHandler = null;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			actionHandler = null;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private struct ButtonClickStateMachine : IAsyncStateMachine
	{
		public int State;

		public AsyncTaskMethodBuilder Builder;

		public ButtonPredefines ButtonKind;

		public ConstructorForm Form;

		private ModuleRowMover rowContext;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			ConstructorForm constructorForm = Form;
			try
			{
				TaskAwaiter awaiter;
				if (num != 0)
				{
					// Two positions are captured before the move. The visible index later finds
					// the row that now sits in the old slot, and the data source index refocuses
					// the moved module.
					rowContext = new ModuleRowMover();
					rowContext.ButtonKind = ButtonKind;
					rowContext.RowIndex = constructorForm.moduleGridView.GetVisibleIndex(constructorForm.moduleGridView.FocusedRowHandle);
					rowContext.DataIndex = constructorForm.moduleGridView.GetDataSourceRowIndex(constructorForm.moduleGridView.FocusedRowHandle);
					rowContext.Owner = Form;
					// Detached so focus changes during the move do not reach
					// OnFocusedModuleChanged. It is reattached after refocusing.
					constructorForm.moduleGridView.FocusedRowChanged -= constructorForm.OnFocusedModuleChanged;
					awaiter = constructorForm.ExecuteActionAsync(rowContext.MoveModuleRow).GetAwaiter();
					if (!awaiter.IsCompleted)
					{
						num = (State = 0);
						this.awaiter = awaiter;
						Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
						return;
					}
				}
				else
				{
					awaiter = this.awaiter;
					this.awaiter = default(TaskAwaiter);
					num = (State = -1);
				}
				awaiter.GetResult();
				// After the move, the row at the old visible index is the module that traded
				// places with the current one.
				InstalledModule installedModule = constructorForm.moduleGridView.GetRow(constructorForm.moduleGridView.GetVisibleRowHandle(rowContext.RowIndex)) as InstalledModule;
				Bar currentBar = constructorForm.currentModule.ShellBar;
				Bar targetBar = installedModule.ShellBar;
				// Bars swap only when both exist and share dock style and dock row. For example,
				// columns 2 and 1 on the same row become 1 and 2, and their offsets are exchanged
				// too.
				if (currentBar != null && targetBar != null && currentBar.DockStyle == targetBar.DockStyle && currentBar.DockRow == targetBar.DockRow)
				{
					// Batches both bars' changes into one layout update.
					global::AppBootstrap.MainWindow.barManager.BeginUpdate();
					int dockCol = currentBar.DockCol;
					currentBar.DockCol = targetBar.DockCol;
					targetBar.DockCol = dockCol;
					int offset = currentBar.Offset;
					currentBar.Offset = targetBar.Offset;
					targetBar.Offset = offset;
					global::AppBootstrap.MainWindow.barManager.EndUpdate();
				}
				global::AppBootstrap.MainWindow.RefreshBarLayout();
				constructorForm.moduleGridControl.RefreshDataSource();
				// Refocusing by data source index keeps the selection on the moved module, not on
				// whatever row now holds its old position.
				constructorForm.moduleGridView.FocusedRowHandle = constructorForm.moduleGridView.GetRowHandle(rowContext.DataIndex);
				constructorForm.moduleGridView.ClearSelection();
				constructorForm.moduleGridView.SelectRow(constructorForm.moduleGridView.FocusedRowHandle);
				constructorForm.moduleGridView.FocusedRowChanged += constructorForm.OnFocusedModuleChanged;
				constructorForm.UpdateButtonStates();
				constructorForm.RecalculateModuleLinks();
				global::AppBootstrap.ApplySchemeChanges();
			}
			catch (Exception exception)
			{
				State = -2;
				rowContext = null;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			rowContext = null;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private struct ShowAsyncMessageStateMachine : IAsyncStateMachine
	{
		public int State;

		/// <summary>
		/// A void builder: no task is returned, and a failure set here is raised through the
		/// captured synchronization context.
		/// </summary>
		public AsyncVoidMethodBuilder Builder;

		public ConstructorForm Form;

		private TaskAwaiter<string> textAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				TaskAwaiter<string> awaiter;
				string result;
				if (num != 0)
				{
					awaiter = Form.GetCaptionAsync().GetAwaiter();
					if (!awaiter.IsCompleted)
					{
						num = (State = 0);
						textAwaiter = awaiter;
						Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
						return;
					}
				}
				else
				{
					awaiter = textAwaiter;
					textAwaiter = default(TaskAwaiter<string>);
					num = (State = -1);
				}
				result = awaiter.GetResult();
				// Blank or whitespace-only captions show nothing; otherwise the text appears with
				// the form's title.
				if (!string.IsNullOrWhiteSpace(result))
				{
					XtraMessageBox.Show(result, Form.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
	private struct ButtonPressStateMachine : IAsyncStateMachine
	{
		public int State;

		public AsyncVoidMethodBuilder Builder;

		public ButtonPressedEventArgs EventArgs;

		public ConstructorForm Form;

		private TaskAwaiter awaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int num = State;
			try
			{
				TaskAwaiter awaiter = default(TaskAwaiter);
				bool awaited = true;
				// States 0 and 1 resume identically. They differ only in which call was awaited.
				if (num != 0 && num != 1)
				{
					// Undo and Delete pass the kind to HandleButtonClickAsync, and Plus runs
					// InitializeAsync(false). Any other kind finishes without awaiting.
					switch (EventArgs.Button.Kind)
					{
					case ButtonPredefines.Undo:
					case ButtonPredefines.Delete:
						awaiter = Form.HandleButtonClickAsync(EventArgs.Button.Kind).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							num = (State = 0);
							this.awaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
						break;
					case ButtonPredefines.Plus:
						awaiter = Form.InitializeAsync(false).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							num = (State = 1);
							this.awaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
						break;
					default:
						// Prevents GetResult on the default awaiter.
						awaited = false;
						break;
					}
				}
				else
				{
					awaiter = this.awaiter;
					this.awaiter = default(TaskAwaiter);
					num = (State = -1);
				}
				if (awaited)
				{
					awaiter.GetResult();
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
}

/*
 * Handles the buttons in the constructor's installed-modules list. Reordering runs a ButtonContext
 * in the background, swaps the docking slots of the two modules' toolbars, and restores grid
 * focus. RefreshLinkedModules runs a ConfirmState over the selected module's links and then
 * applies module settings. ShowResultMessage reports the result of getPossibleLinksForModules.
 */
using GarraTix;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	/// <summary>
	/// Основная форма конструктора
	/// </summary>
	public partial class ConstructorForm : XtraForm
	{
		/// <summary>
		/// Обновить связанные модули выбранного модуля и применить их настройки
		/// </summary>
		private async void RefreshLinkedModules()
		{
			AssignableTypeContext context = new AssignableTypeContext();
			context.owner = this;
			context.modules = new List<InstalledModule>();
			if (selectedModule?.LinkedModules != null)
			{
				ConfirmState confirmState = new ConfirmState();
				confirmState.assignableContext = context;
				confirmState.Flag = false;
				// Flag starts false, so the main form is refreshed only if the background run sets
				// it to true.
				await RunInBackgroundAsync(confirmState.Run);
				if (confirmState.Flag)
					AppBootstrap.RefreshMainFormState();
			}
			UpdateModuleLinks();
			// When there are no linked modules, context.modules is still passed, as an empty list.
			ApplyModuleSettings(context.modules, SettingsType.Modules);
		}

		/// <summary>
		/// Обработать нажатие кнопки перемещения модуля
		/// </summary>
		private async Task HandleButtonAsync(ButtonPredefines buttonKind)
		{
			ButtonContext buttonContext = new ButtonContext();
			buttonContext.Button = buttonKind;
			buttonContext.Owner = this;
			// Count keeps the data-source index of the focused row, which restores focus after the
			// grid is refreshed.
			buttonContext.Count = modulesGridView.GetDataSourceRowIndex(modulesGridView.FocusedRowHandle);
			buttonContext.Id = modulesGridView.GetVisibleIndex(modulesGridView.FocusedRowHandle);
			// Detached so focus changes during the background run and refresh do not reach the
			// handler; it is reattached at the end.
			modulesGridView.FocusedRowChanged -= OnFocusedRowChanged;
			await RunInBackgroundAsync(buttonContext.Run);
			// The row is looked up by the visible index in buttonContext.Id after Run finishes.
			// This line and the next assume both it and selectedModule are non-null.
			Classes.InstalledModule module = modulesGridView.GetRow(modulesGridView.GetVisibleRowHandle(buttonContext.Id)) as Classes.InstalledModule;
			Bar selectedBar = selectedModule.ModuleBar;
			Bar moduleBar = module.ModuleBar;
			// Both bars must exist and share dock style and row. For example, DockCol values 1 and
			// 3 become 3 and 1, and the offsets swap the same way.
			if (selectedBar != null && moduleBar != null && selectedBar.DockStyle == moduleBar.DockStyle && selectedBar.DockRow == moduleBar.DockRow)
			{
				// BeginUpdate and EndUpdate group the four property changes into one layout pass.
				AppBootstrap.MainWindow.barManager.BeginUpdate();
				int dockCol = selectedBar.DockCol;
				selectedBar.DockCol = moduleBar.DockCol;
				moduleBar.DockCol = dockCol;
				int offset = selectedBar.Offset;
				selectedBar.Offset = moduleBar.Offset;
				moduleBar.Offset = offset;
				AppBootstrap.MainWindow.barManager.EndUpdate();
			}
			AppBootstrap.MainWindow.refreshDragControlBars();
			installedModulesGrid.RefreshDataSource();
			modulesGridView.FocusedRowHandle = modulesGridView.GetRowHandle(buttonContext.Count);
			modulesGridView.ClearSelection();
			modulesGridView.SelectRow(modulesGridView.FocusedRowHandle);
			modulesGridView.FocusedRowChanged += OnFocusedRowChanged;
			UpdateButtonStates();
			UpdateModuleLinks();
			AppBootstrap.RefreshMainFormState();
		}

		/// <summary>
		/// Показать сообщение с результатом
		/// </summary>
		private async void ShowResultMessage()
		{
			string message = await getPossibleLinksForModules();
			// A null, empty or whitespace-only result shows no message box.
			if (!string.IsNullOrWhiteSpace(message))
				XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Нажатие кнопки в списке модулей
		/// </summary>
		private async void OnModuleButtonClick(object sender, ButtonPressedEventArgs e)
		{
			switch (e.Button.Kind)
			{
				case ButtonPredefines.Glyph:
				case ButtonPredefines.Close:
					await HandleButtonAsync(e.Button.Kind);
					break;
				case ButtonPredefines.Up:
					// The Up button does not reorder here; it removes the selected modules, after
					// asking.
					await Btn_Remove_ClickAsync(false);
					break;
			}
		}
	}
}

/*
 * Event handlers for the constructor form's tabs: a tree list that badges modules with their
 * installed count and shows a context menu, a grid of installed modules whose names are validated,
 * a grid of panel captions opened for editing, the scheme caption and force-update controls, an
 * HTML export of the available modules, and a per-row lookup editor chosen by interface type. The
 * handlers share state through globalSettings and the isBusy and isDirty flags. EditCaption
 * detaches OnCaptionTextChanged while writing the caption text, so both handlers depend on that
 * pairing.
 */
using GlobalSettingsConstructor = ZennoDor.UI.Classes.GlobalSettingsConstructor;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GarraTix;

using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList;


using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZennoDor.UI
{
	public partial class ConstructorForm : XtraForm
	{
		#region -------------- Обработчики событий

		#region ------------------ Меню отображения подключей

		// Подсчет количества подключей у модуля при сборке информации о модуле
		private void OnCustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
		{
			// Only the name column gets a count; every other column keeps its default text.
			if (e.Column != this.nameColumn2) return;

			var node = e.Node.Tag;

			// Nodes whose Tag is not a ModuleClassInfo keep their default text.
			if (!(node is ModuleClassInfo m)) return;

			// Counts the installed modules whose ModuleInfo has the same GUID as this node's
			// module.
			var count = this.globalSettings.installedModules.Count(mi => mi.ModuleInfo.GUID == m.GUID);

			// Example: 1 installed module gives null (no number), 5 gives "5", and 150 gives
			// "99+".
			e.DisplayText = count < 2 ? null :
							count <= 99 ? count.ToString() :
							@"99+";
		}


		// При нажатии правой кнопки мыши отображает контекстное меню
		private void OnTreeListMouseUp(object sender, MouseEventArgs e)
		{
			var tl = (TreeList) sender;

			// The menu opens only for a right-button release while the tree is in its Regular
			// state.
			if (e.Button != MouseButtons.Right || !(tl.State == TreeListState.Regular)) return;
			var hitInfo = tl.CalcHitInfo(e.Location);
			// Only cells, row previews, the summary footer and empty space open the menu; any
			// other hit returns without it.
			if (hitInfo.HitInfoType != HitInfoType.Cell &&
				hitInfo.HitInfoType != HitInfoType.RowPreview &&
				hitInfo.HitInfoType != HitInfoType.SummaryFooter &&
				hitInfo.HitInfoType != HitInfoType.Empty) return;

			this.contextMenu.ShowPopup(tl.PointToScreen(e.Location));
		}

		#endregion

		#region ------------------ Пакет

		private void RefreshOnShown(object sender, EventArgs e)
		{
			// While isBusy is set, showing the form does not open the options form.
			if (this.isBusy)
				return;

			OpenOptionsForm(ElementType.AGPacket);
		}

		#endregion

		#region ------------------ Таб подключения модулей ахф

		// При смене записи в списке обновляет информацию
		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ApplyModuleSelection(false);
		}

		// При смене названия записи проверяет её на корректность и на уникальность
		private void ValidateModuleName(object sender, BaseContainerValidateEditorEventArgs e)
		{
			var gv = (GridView) sender;

			// Only edits in the link-name column are checked; other columns pass unchecked.
			if (gv.FocusedColumn != this.linkNameColumn)
				return;

			var index = gv.FocusedRowHandle;

			var module = (InstalledModule) gv.GetRow(index);

			// A null editor value stays null and is passed as-is to both checks.
			var newName = e.Value != null ? e.Value.ToString() : null;
			// Correctness is checked first, so a name that is both invalid and duplicate reports
			// only the invalid-name error.
			if (!this.globalSettings.IsModuleNameCorrect(newName))
			{
				// Если не удовлетворяет требованиям
				e.Valid = false;
				e.ErrorText = this.str_InvalidModuleNameError;
			}

			else if (!this.globalSettings.IsModuleNameUnique(newName, module))
			{
				// Если данное название не уникально - должны выдать ошибку и не давать сохранять значение
				e.Valid = false;
				e.ErrorText = this.str_SameModuleNameError;
			}
		}

		// Проверяет, является ли модуль модулем по умолчанию
		private bool IsDefaultModule(InstalledModule module)
		{
			return module.ModuleInfo.moduleType == ModuleType.Normal;
		}

		// Процедура обработки показа редактора в пакетах. В зависимости от проверки строки кнопка редактирования блокируется или разблокируется.
		private void UpdateReadOnlyState(object sender, CancelEventArgs e)
		{
			var gv = (GridView) sender;

			// The shared button editor's ReadOnly flag is recomputed from IsRowValid for the
			// focused row each time an editor is about to be shown.
			this.buttonEditor.ReadOnly = IsRowValid(gv, gv.FocusedRowHandle);
		}

		// Процедура обработки нажатия кнопки редактирования в пакетах
		private void OnModuleButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Reads the focused row of modulesGridView2, not the sender; nothing happens when no
			// row is focused.
			var prop = (ModulePanelProps) this.modulesGridView2.GetFocusedRow();
			if (prop != null)
				EditPanelCaption(prop);
		}

		// Обработчик нажатия Enter
		private void OnModulesKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter) return;

			var prop = (ModulePanelProps) this.modulesGridView2.GetFocusedRow();
			if (prop != null)
				EditPanelCaption(prop);
			// Enter is marked handled even when no row is focused.
			e.Handled = true;
		}

		#endregion

		#region ------------------ Таб общих настроек

		// Процедура редактирования заголовка схемы
		private void EditCaption(object sender, ButtonPressedEventArgs e)
		{
			// Открываем форму для смены заголовка и подсказки (всплывающей подсказки) на схеме

			var f = new ConstructorEditCaptionForm {RightToLeft = this.RightToLeft};
			f.TranslateForm();
			f.multiCaption = this.globalSettings.CurrentScheme;
			f.ShowDialog(this);
			// The modified flag is read after the modal dialog closes.
			bool changed = f.modified;

			if (changed)
			{
				// Detaching the handler keeps the assignment below from re-entering
				// OnCaptionTextChanged, which would compare and write the caption again.
				this.captionEdit.TextChanged -= this.OnCaptionTextChanged;
				this.captionEdit.Text = this.globalSettings.CurrentScheme.Caption;
				this.captionEdit.TextChanged += this.OnCaptionTextChanged;
				AppBootstrap.RefreshMainFormState();
			}
		}

		// Процедура обработки смены заголовка схемы в ручную
		private void OnCaptionTextChanged(object sender, EventArgs e)
		{
			// The main form is refreshed only when the text really differs from the stored
			// caption.
			var change = this.globalSettings.CurrentScheme.Caption != this.captionEdit.Text;
			if (change)
			{
				this.globalSettings.CurrentScheme.Caption = this.captionEdit.Text;

				AppBootstrap.RefreshMainFormState();
			}
		}

		// Процедура обновления списка подключаемых схем при открытии выпадающего списка
		private void OnSchemeLookUpPopup(object sender, CancelEventArgs e)
		{
			// The data source is rebuilt only after isDirty has been set, not on every popup.
			if (!this.isDirty)
				return;

			this.moduleLookUp.Properties.BeginUpdate();
			// Clearing the data source first forces a rebind even when includedSchemes is the same
			// list instance.
			this.moduleLookUp.Properties.DataSource = null;
			this.moduleLookUp.Properties.DataSource = this.globalSettings.includedSchemes;
			this.moduleLookUp.Properties.EndUpdate();

			this.isDirty = false;
		}

		// Процедура обработки смены признака принудительного обновления
		private void OnForceUpdateChanged(object sender, EventArgs e)
		{
			// The sender is cast to CheckEdit, so this handler must only be attached to a
			// CheckEdit.
			this.globalSettings.CurrentScheme.ForceUpdate = ((CheckEdit) sender).Checked;
			AppBootstrap.RefreshMainFormState();
		}

		#endregion

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			RunVoidAsyncAction();
		}

		// Выгрузка списка доступных модулей в html-таблицу и её открытие
		private void ExportModulesToHtml(object sender, ItemClickEventArgs e)
		{
			// The file name is built from the temporary folder, two resource strings and the
			// lowercased language code.
			var path = ZennoDor.Classes.GlobalSettings.temporaryFolder +
					   ResourceStrings.DecryptString("", 59232) +
					   this.globalSettings.Lang.ToLower() +
					   ResourceStrings.DecryptString("", 63002);

			// Errors while writing the file are not caught here; only the launch below is guarded.
			File.WriteAllText(path,
							  GlobalSettingsConstructor.availableModules.ToHtmlTable(
								  AppBootstrap.MainWindow.RightToLeft == RightToLeft.No,
								  this.arr_AvModulesHeaders,
								  this.str_BuiltInModules));

			try
			{
				// UseShellExecute lets the operating system open the file with its associated
				// application.
				Process.Start(new ProcessStartInfo {FileName = path, UseShellExecute = true});
			}
			catch (Exception ex)
			{
				// A failed launch is only logged; the written file stays in the temporary folder.
				ZennoDor.Classes.GlobalSettings.LogError(ex.Message);
			}
		}

		// Подстановка выпадающего списка модулей по типу интерфейса
		private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column != this.linkColumn) return;

			var gv = (GridView) sender;

			var module = (ModuleLink) gv.GetRow(e.RowHandle);

			// The dictionary indexer throws if no lookup editor is registered for this row's
			// interfaceType.
			var repositoryItemLookUp = this.lookUpEditsByType[module.interfaceType];

			// The cast gives null when the data source is not a ModuleLink array.
			var links = repositoryItemLookUp.DataSource as ModuleLink[];

			// Example: a grid 800 wide with a 200-wide property column gives a popup 300 wide.
			repositoryItemLookUp.PopupWidth = (gv.GridControl.Width - this.propertyNameColumn.Width) / 2;
			repositoryItemLookUp.Columns[0].Width = this.linkColumn.Width;
			repositoryItemLookUp.Columns[1].Width = this.treeTypeColumn.Width;

			// The drop-down button is disabled when there are no links to choose from.
			repositoryItemLookUp.Buttons[0].Enabled = links != null && links.Length != 0;

			// Rows with the same interface type share one repository item, so the widths are set
			// again for each row.
			e.RepositoryItem = repositoryItemLookUp;
		}

		#endregion
	}
}

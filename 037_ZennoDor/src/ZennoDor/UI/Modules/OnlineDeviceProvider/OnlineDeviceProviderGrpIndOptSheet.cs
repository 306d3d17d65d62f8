/*
 * Edits a DataSourceSettings object through three radio options that pick the data source, a grid
 * of remote host endpoints with port, authentication and secure columns, and a data-folder picker.
 * GetControlSettings copies the settings into the controls and refills the RemotePoints list that
 * the grid is bound to. SetControlSettings writes the controls back, trimming host names and
 * storing the folder relative to the user data folder. Both handlers refresh appDataFolder, which
 * the folder button uses as its fallback. The key and validation handlers keep the port column to
 * whole numbers from 1 to 65535.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix.Targeting.Extenders;
using System.Runtime.CompilerServices;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// Элемент управления режимом функционирования интерфейса доступа к физическому каналу
	/// </summary>
	public partial class OnlineDeviceProviderGrpIndOptSheet : ModuleControl
	{
		/// <summary>
		/// Written into the port of every row the grid creates, in gridView_InitNewRow.
		/// </summary>
		internal int DefaultPort;
		/// <summary>
		/// Значение определяет корневую диреторию для настроек доступа к файлу конфигурации
		/// </summary>
		private string appDataFolder;
		/// <summary>
		/// Сообщение о некоррректном значении в контроле выбора каталога
		/// </summary>
		[Translatable]
		public string str_InvalidValue = "Invalid Value";
		/// <summary>
		/// Строка сообщения о недопустимом диапазоне значения номера порта по умолчанию
		/// </summary>
		[Translatable]
		public string str_OutOfRange = "The first IP address range is out of port number allowable range: 1...65535";
		/// <summary>
		/// These four captions become the authentication lookup items built in the Load handler.
		/// </summary>
		[Translatable]
		public string str_AuthAnonymous = "Anonymous";
		[Translatable]
		public string str_AuthBasic = "Basic";
		[Translatable]
		public string str_AuthNTLM = "NTLM";
		[Translatable]
		public string str_AuthSC = "Secure channel";
		internal IZennoDor ShellProvider;
		private const string TCP_SokectPattern = "://";
		/// <summary>
		/// The grid's backing list through bindingSource. GetControlSettings clears and refills
		/// this same instance, so the binding never needs to be repointed.
		/// </summary>
		private readonly List<HostEndPoint> RemotePoints = new List<HostEndPoint>();
		/// <summary>
		/// Создает экземпляр элемента управления режимом функционирования интерфейса доступа к физическому каналу
		/// </summary>
		public OnlineDeviceProviderGrpIndOptSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Выполняется при загрузке
		/// </summary>
		private void OnlineDeviceProviderGridControl_Load(object sender, EventArgs e)
		{
			// In the designer there are no settings or translations, so binding is skipped.
			if (DesignMode)
				return;
			bindingSource.DataSource = RemotePoints;

            // Each item pairs a number with a translated caption. The lookup edit shows Name and
            // stores ID, as set in the designer.
            repositoryItemLookUpEdit_Auth.DataSource = new[]
            {
                new NameItem(1, str_AuthAnonymous),
                new NameItem(2, str_AuthSC),
                new NameItem(3, str_AuthBasic + " (Problem)"),
                new NameItem(4, str_AuthNTLM + " (Problem)")
            };
		}
		/// <summary>
		/// Выполняется при нажатии на клавишу клавиатуры, когда элемент управления имеет фокус ввода.
		/// </summary>
		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
            // Handled is set so the grid does not also run its own handling of these keys.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    processDelete();
                    e.Handled = true;
                    break;

                case Keys.Insert:
                    gridView.ClearSelection();
                    // Visible index Count is one past the last data row, which is where the bottom
                    // new-item row sits.
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(RemotePoints.Count);
                    e.Handled = true;
                    break;
            }
        }
        /// <summary>
        /// Deletes the selected rows and keeps focus near where it was. Example: six rows, focus at
        /// index 3, rows 1, 3 and 5 selected. Deleting 5, then 3, then 1 lowers firstIndex only for
        /// row 1, so it becomes 2. That is the old row 4 among the remaining rows 0, 2 and 4.
        /// </summary>
        private void processDelete()
        {
            GridView view = gridView;

            int firstIndex = view.GetVisibleIndex(view.FocusedRowHandle);
            int[] sel = view.GetSelectedRows();

            view.BeginUpdate();
            for (int i = sel.Length - 1; i >= 0; i--)
            {
                int row = sel[i];
                if (view.GetVisibleIndex(row) < firstIndex)
                    firstIndex--;

                view.DeleteRow(row);
            }
            // Clamps when the deleted rows were at the end. If every row is gone, the result is
            // -1.
            if (firstIndex >= RemotePoints.Count)
                firstIndex = RemotePoints.Count - 1;

            view.FocusedRowHandle = view.GetVisibleRowHandle(firstIndex);
            view.SelectRow(view.FocusedRowHandle);
            view.EndUpdate();
        }
		/// <summary>
		/// Обработчик события установки новой строки в таблице
		/// </summary>
		private void gridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			(gridView.GetRow(e.RowHandle) as HostEndPoint).port = DefaultPort;
		}

        /// <summary>
        /// Attached both to the view's KeyPress and to the grid's EditorKeyPress, so typing is
        /// filtered in the cell and in the open editor alike. In the port column only digits and
        /// Backspace get through. Pasted text is left to gridView_ValidatingEditor.
        /// </summary>
        private void gridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            var activeColumn = this.gridView.FocusedColumn;
            var portColumn = this.gridColumn1;
            if (activeColumn == portColumn)
            {
                if (Char.IsDigit(e.KeyChar))
                    return;

                //Если нажат Backspace
                if (e.KeyChar == (char)Convert.ToInt16(Keys.Back))
                    return;

                e.KeyChar = '\0';
                e.Handled = true;
                return;
            }
        }
		/// <summary>
		/// Обработка события окончания редактирования
		/// </summary>
		private void gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			GridColumn activeColumn = this.gridView.FocusedColumn;
			GridColumn portColumn = this.gridColumn1;
			if (activeColumn == portColumn)
			{ int port;
				// Empty or non-numeric text fails to parse and is reported with str_InvalidValue.
				bool rez = Int32.TryParse(e.Value.ToString(), out port);
				if (rez)
				{
					// 0x10000 is 65536, so 1 to 65535 is accepted. Both 0 and 70000 are rejected.
					if (port <= 0 || port >= 0x10000)
					{
						e.Valid = false;
						e.ErrorText = str_OutOfRange;
					}
				}
				else
				{   // Невалидное значение
					e.Valid = false;
					e.ErrorText = str_InvalidValue;
				}
			}

		}
		private void OnlineDeviceProviderGrpIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var settings = e.SettingsObject as DataSourceSettings;
                        #region
                        if (settings == null)
                            return;
            #endregion
			appDataFolder = e.ShellProvider.UserDataFolder;
			// If no radio is checked, dataSource keeps its previous value.
			if (chb_allSource.Checked) settings.dataSource = DataSource.DataFolderAndSeal;
			else if (cb_localAvailable.Checked) settings.dataSource = DataSource.FileAndSeal;
			else if (cb_sealAvailable.Checked) settings.dataSource = DataSource.Seal;
            // An empty list is stored as null, not as an empty array.
            settings.remotePoints = (RemotePoints.Count > 0) ? RemotePoints.ToArray() : null;

			if (settings.remotePoints != null)
			{
				// HostEndPoint is a reference type, since it is used with "as". Trimming therefore
				// also changes the objects held in RemotePoints and shown in the grid.
				HostEndPoint[] remotePoints = (HostEndPoint[])settings.remotePoints;
				for (int i = 0; i < remotePoints.Length; ++i)
				{
					HostEndPoint endPoint = remotePoints[i];
                    if (endPoint.hostName != null)
                    {
                        string s = endPoint.hostName.Trim();
                        if (s.Contains(OnlineDeviceProviderGrpIndOptSheet.TCP_SokectPattern))
                            s = s.Substring(s.IndexOf(OnlineDeviceProviderGrpIndOptSheet.TCP_SokectPattern) + OnlineDeviceProviderGrpIndOptSheet.TCP_SokectPattern.Length);
                        endPoint.hostName = s;
                    }
                }
			}
            // Stored relative to the user data folder; GetControlSettings turns it back into an
            // absolute path.
            settings.dataFolder = e.ShellProvider.GetRelativeFileName(appDataFolder, tbDataFolder.Text, true);
		}
		private void OnlineDeviceProviderGrpIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var settings = e.SettingsObject as DataSourceSettings;
                        #region
                        if (settings == null)
                            return;
            #endregion
			appDataFolder = e.ShellProvider.UserDataFolder;
			// A value not listed here leaves all three radios as they were.
			switch (settings.dataSource)
			{
				case DataSource.Seal:
					cb_sealAvailable.Checked = true;
					break;
				case DataSource.FileAndSeal:
					cb_localAvailable.Checked = true;
					break;
				case DataSource.DataFolderAndSeal:
					chb_allSource.Checked = true;
					break;
			}

			RemotePoints.Clear();
			if (settings.remotePoints != null && settings.remotePoints.Length != 0)
			{
				for (int i = 0; i < settings.remotePoints.Length; i++)
					RemotePoints.Add(settings.remotePoints[i]);
			}

			tbDataFolder.Text = e.ShellProvider.GetAbsoluteFileName(appDataFolder, settings.dataFolder, false);
		}

		/// <summary>
		/// Environment variables in the text are expanded, for example "%APPDATA%\x". A blank path
		/// falls back to appDataFolder. The text is replaced only when the chosen folder differs,
		/// ignoring case, from the expanded text. Any exception from the dialog is discarded, and
		/// the text stays as it was.
		/// </summary>
		private void tbDataFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			string tt = System.Environment.ExpandEnvironmentVariables((sender as ButtonEdit).Text);
			folderBrowserDlg.SelectedPath = tt;
            if (string.IsNullOrWhiteSpace(folderBrowserDlg.SelectedPath))
                folderBrowserDlg.SelectedPath = appDataFolder;
			try
			{
				if (folderBrowserDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					if (string.Compare(tt, folderBrowserDlg.SelectedPath, true) != 0)
					{
						(sender as ButtonEdit).Text = folderBrowserDlg.SelectedPath;
					}
				}
			}
			catch { }
		}
		private void repositoryItemButtonEdit_Host_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// The host cell's button forwards its kind and the focused grid view to
			// GridViewExtenders.processDeleteButton.
			GridViewExtenders.processDeleteButton(((sender as ButtonEdit).Parent as GridControl).FocusedView as GridView, e.Button.Kind, null);
		}
	}
}

/*
 * Shows a settings object's list of inspected-object entries in an editable grid and writes the
 * edited list back. GetControlSettings appends the settings array's entries to the shared binding
 * list, Load binds the grid to that list and sorts it by the first column, and SetControlSettings
 * replaces the settings array with a copy of the list. The first column's button editor removes
 * the focused entry from the list, and the button is hidden on the new-item row or when no row is
 * focused.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TechControl;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrariNo;

namespace ZennoDor.UI.Modules.TechControl
{
    public class TechControlObjectsTemplatesMocComOptSheet : ModuleControl
    {
        private IContainer components = null;
        private GridControl gcMocComObj;
        private GridView gvMocComObj;
        private GridColumn ccSource;
        private RepositoryItemButtonEdit ConnectionTypeEdit;
        private GridColumn ccObject;

        /// <summary>
        /// The single list shared by the grid, as its data source, and by both settings handlers,
        /// so rows added, edited or deleted in the grid change this list directly.
        /// </summary>
        private BindingList<InspectedObjectData> bd = new BindingList<InspectedObjectData>();

        /// <summary>
        /// Создает пользовательский интерфейс настройки вкладки с объектами контроля для модуля.
        /// </summary>
        public TechControlObjectsTemplatesMocComOptSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Обработчик, вызываемый при получении настроек для устройства.
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие.</param>
        /// <param name="e">Данные, описывающие событие.</param>
        private void TechControlObjectsTemplatesMocComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // A settings object of another type yields null through the cast, and a null array is
            // skipped, so in both cases the list keeps its current content; otherwise entries are
            // appended to whatever the list already holds.
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings != null && settings.InspectedObjects != null)
            {
                for (int i = 0; i < settings.InspectedObjects.Length; i++)
                {
                    InspectedObjectData inspectedObject = settings.InspectedObjects[i];
                    bd.Add(inspectedObject);
                }
            }
        }

        /// <summary>
        /// Обработчик, вызываемый при передаче настроек в устройство.
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие.</param>
        /// <param name="e">Данные, описывающие событие.</param>
        private void TechControlObjectsTemplatesMocComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings != null)
            {
                // Copies the list in data-source order, not the sorted display order; an empty
                // list gives an empty array.
                settings.InspectedObjects = bd.ToArray();
            }
        }

        /// <summary>
        /// Обработчик события, возникающего при загрузке пользовательского интерфейса.
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие.</param>
        /// <param name="e">Данные о событии.</param>
        private void TechControlObjectsTemplatesMocComOptSheet_Load(object sender, EventArgs e)
        {
            // Sorting only reorders the display, so view row handles stop matching list indices,
            // which is why ButtonPressed converts the handle before removing.
            gcMocComObj.DataSource = bd;
            ccSource.SortOrder = ColumnSortOrder.Ascending;
        }

        /// <summary>
        /// Возникает при нажатии кнопки редактирования.
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие.</param>
        /// <param name="e">Данные, описывающие событие.</param>
        private void ConnectionTypeEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // вычисляем видимый номер строки грида
            int rowHandle = gvMocComObj.FocusedRowHandle;

            // перерасчитываем видимый номер в реальный
            int dataIndex = gvMocComObj.GetDataSourceRowIndex(rowHandle);

            // For example, with list [A, C, B] displayed as A, B, C, focusing the row showing C
            // gives data index 1, so RemoveAt(1) removes C.
            bd.RemoveAt(dataIndex);

        }

        /// <summary>
        /// Событие, возникающее при рисовании кнопки для удаления шаблона.
        /// </summary>
        /// <param name="sender">Управляющий объект, породивший событие.</param>
        /// <param name="e">Данные о событии.</param>
        private void ConnectionTypeEdit_CustomDrawButton(object sender, CustomDrawButtonEventArgs e)
        {
            int rowHandle = gvMocComObj.FocusedRowHandle;
            // The new-item row at the top and the no-focus handle have no list entry behind them,
            // so offering the remove button there would give no valid index.
            if (rowHandle == GridControl.NewItemRowHandle || rowHandle == GridControl.InvalidRowHandle)
            {
                e.Info.Button.Visible = false;
            }
        }

        /// <summary>
        /// Очищает ресурсы, используемые пользовательским интерфейсом.
        /// </summary>
        /// <param name="disposing">Состояние освобождения управляемых ресурсов -
        /// <c>true</c>, если управляемые ресурсы должны быть освобождены;
        /// в противном случае - <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when managed cleanup is requested, then lets the
            // base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, registers the button editor in the grid's repository so the first
        /// column can use it, and hooks the three settings and load handlers; BeginInit and EndInit
        /// batch the property changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcMocComObj = new GridControl();
            this.gvMocComObj = new GridView();
            this.ccSource = new GridColumn();
            this.ConnectionTypeEdit = new RepositoryItemButtonEdit();
            this.ccObject = new GridColumn();
            ((ISupportInitialize)(this.gcMocComObj)).BeginInit();
            ((ISupportInitialize)(this.gvMocComObj)).BeginInit();
            ((ISupportInitialize)(this.ConnectionTypeEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gcMocComObj
            // 
            this.gcMocComObj.Dock = DockStyle.Fill;
            this.gcMocComObj.Location = new Point(0, 0);
            this.gcMocComObj.MainView = this.gvMocComObj;
            this.gcMocComObj.Margin = new Padding(0);
            this.gcMocComObj.Name = ResourceStrings.DecryptString("", 61871);
            this.gcMocComObj.RepositoryItems.AddRange(new RepositoryItem[] { this.ConnectionTypeEdit });
            this.gcMocComObj.Size = new Size(400, 257);
            this.gcMocComObj.TabIndex = 3;
            this.gcMocComObj.ViewCollection.AddRange(new BaseView[] { this.gvMocComObj });
            // 
            // gvMocComObj
            // 
            this.gvMocComObj.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvMocComObj.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gvMocComObj.Columns.AddRange(new GridColumn[] { this.ccSource, this.ccObject });
            this.gvMocComObj.FocusRectStyle = DrawFocusRectStyle.None;
            this.gvMocComObj.GridControl = this.gcMocComObj;
            this.gvMocComObj.Name = ResourceStrings.DecryptString("", 58043);
            this.gvMocComObj.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gvMocComObj.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gvMocComObj.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gvMocComObj.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvMocComObj.OptionsCustomization.AllowColumnMoving = false;
            this.gvMocComObj.OptionsCustomization.AllowFilter = false;
            this.gvMocComObj.OptionsCustomization.AllowGroup = false;
            this.gvMocComObj.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvMocComObj.OptionsMenu.EnableColumnMenu = false;
            this.gvMocComObj.OptionsMenu.EnableFooterMenu = false;
            this.gvMocComObj.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvMocComObj.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvMocComObj.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvMocComObj.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvMocComObj.OptionsNavigation.UseTabKey = false;
            this.gvMocComObj.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvMocComObj.OptionsSelection.MultiSelect = true;
            this.gvMocComObj.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            this.gvMocComObj.OptionsView.RowAutoHeight = true;
            this.gvMocComObj.OptionsView.ShowGroupPanel = false;
            this.gvMocComObj.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gvMocComObj.OptionsView.ShowIndicator = false;
            this.gvMocComObj.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // ccSource
            // 
            this.ccSource.Caption = ResourceStrings.DecryptString("", 59421);
            this.ccSource.ColumnEdit = this.ConnectionTypeEdit;
            this.ccSource.FieldName = ResourceStrings.DecryptString("", 59421);
            this.ccSource.Name = ResourceStrings.DecryptString("", 59480);
            this.ccSource.Visible = true;
            this.ccSource.VisibleIndex = 0;
            // 
            // ConnectionTypeEdit
            // 
            this.ConnectionTypeEdit.AutoHeight = false;
            this.ConnectionTypeEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Right) });
            this.ConnectionTypeEdit.Name = ResourceStrings.DecryptString("", 58930);
            this.ConnectionTypeEdit.CustomDrawButton += new CustomDrawButtonEventHandler(this.ConnectionTypeEdit_CustomDrawButton);
            this.ConnectionTypeEdit.ButtonPressed += new ButtonPressedEventHandler(this.ConnectionTypeEdit_ButtonPressed);
            // 
            // ccObject
            // 
            this.ccObject.Caption = ResourceStrings.DecryptString("", 58502);
            this.ccObject.FieldName = ResourceStrings.DecryptString("", 58502);
            this.ccObject.Name = ResourceStrings.DecryptString("", 63326);
            this.ccObject.Visible = true;
            this.ccObject.VisibleIndex = 1;
            // 
            // TechControlObjectsTemplatesMocComOptSheet
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gcMocComObj);
            this.Name = ResourceStrings.DecryptString("", 57651);
            this.Size = new Size(400, 257);
            this.Text = ResourceStrings.DecryptString("", 59101);
            this.SetControlSettings += new ControlSettingsEventHandler(this.TechControlObjectsTemplatesMocComOptSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.TechControlObjectsTemplatesMocComOptSheet_GetControlSettings);
            this.Load += new EventHandler(this.TechControlObjectsTemplatesMocComOptSheet_Load);
            ((ISupportInitialize)(this.gcMocComObj)).EndInit();
            ((ISupportInitialize)(this.gvMocComObj)).EndInit();
            ((ISupportInitialize)(this.ConnectionTypeEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

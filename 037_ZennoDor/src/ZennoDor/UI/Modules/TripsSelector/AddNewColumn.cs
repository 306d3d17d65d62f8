/*
 * Dialog for adding or editing one grid column: the caller passes the available bands and, for
 * editing, an initial header text, then reads back the header text, band, aggregator choices,
 * precision and alias mode once the form closes. Header text goes through columnText, which cuts
 * everything from the first colon and adds square brackets in alias mode or strips them otherwise.
 * Toggling either radio check edit re-runs that normalisation on the current text. Save closes the
 * form and sets IsOK only when the header is non-empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;


namespace ZennoDor.UI.Modules.TripsSelector
{
    /// <summary>
    /// Представляет форму выбора новой колонки
    /// </summary>
    public partial class AddNewColumn : DevExpress.XtraEditors.XtraForm
    {
        #region Fields

        /// <summary>
        /// Видит ли пользователь изменения, внесенные в сетку
        /// </summary>
        public bool IsOK = false;

        /// <summary>
        /// Перевод
        /// </summary>
        [Translatable]
        public string str_AddColumn = "Добавление колонки";
        /// <summary>
        /// Перевод
        /// </summary>
        [Translatable]
        public string str_EditColumn = "Редактирование колонки";
        /// <summary>
        /// Перевод
        /// </summary>
        [Translatable]
        public string str_Add = "Добавить";
        /// <summary>
        /// Перевод
        /// </summary>
        [Translatable]
        public string str_Save = "Сохранить";
        /// <summary>
        /// Перевод
        /// </summary>
        [Translatable]
        public string str_ParameterNameCannotBeEmpty = "Имя параметра не может быть пустым";

        [Translatable]
        /// <summary>
        /// Типы агрегаторов для добавления
        /// </summary>
        public string[] arr_AddValueType = new string[]
            {
                "Значение первого",
                "Сумма",
                "Среднее",
                "Среднее взвешенное"
            };
        [Translatable]
        /// <summary>
        /// Типы агрегаторов для итоговой строки
        /// </summary>
        public string[] arr_TotalValueType = new string[]
            {
                "Отсутствует",
                "Число записей",
                "Минимум",
                "Максимум",
                "Сумма",
                "Среднее",
                "Среднее взвешенное"
            };
        /// <summary>
        /// Тип формы
        /// </summary>
        private readonly FormType _FormType;
        #endregion

        #region Properties

        /// <summary>
        /// Вид формы
        /// </summary>
        private FormType FormType
        {
            set
            {
                // Only ft_Add selects the add strings; any other value selects the edit strings
                // for both the button and the caption.
                this.btn_Save.Text = value == FormType.ft_Add ? str_Add : str_Save;
                this.Text = value == FormType.ft_Add ? str_AddColumn : str_EditColumn;
            }
        }


        #endregion Properties

        #region Constructors

        /// <summary>
        /// Leaves the band combo empty, so SelectedBand can only return null.
        /// </summary>
        public AddNewColumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Возвращает новый экземпляр класса
        /// </summary>
        /// <param name="bands">Доступные бэнды</param>
        public AddNewColumn(List<GridBand> bands)
        {
            InitializeComponent();
            this.cb_GridBands.Properties.Items.AddRange(bands);
            this._FormType = FormType.ft_Add;
        }

        /// <summary>
        /// Возвращает новый экземпляр класса
        /// </summary>
        /// <param name="bands">Доступные бэнды</param>
        /// <param name="_ColumnText">Когда используется, заполняет поле ввода</param>
        public AddNewColumn(string _ColumnText, List<GridBand> bands)
        {
            InitializeComponent();
            // The columnText setter calls IndexOf on its value, so null must not reach it; empty
            // input is skipped as well. At this point ch_IsNotMeasured is still checked from
            // InitializeComponent, so brackets are stripped, for example "[Price]:2" becomes
            // "Price".
            if (!string.IsNullOrEmpty(_ColumnText))
            {
                this.columnText = _ColumnText;                
            }
            
            this._FormType = FormType.ft_Edit;
            this.cb_GridBands.Properties.Items.AddRange(bands);            
        }

        #endregion

        #region Events

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // In alias mode the getter adds brackets, so the check runs on the bracketed form of
            // the text.
            if (!string.IsNullOrEmpty(this.columnText))
            {
                this.IsOK = true;
            }
            else
            {
                // The form stays open and IsOK stays false, so the user can correct the header.
                this.tb_ColumnText.ErrorText = this.str_ParameterNameCannotBeEmpty;
                return;
            }
            // btn_Save has no DialogResult, and closing a modal form this way makes ShowDialog
            // report Cancel, so callers must read IsOK to tell Save from Cancel.
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ch_IsMeasured_Changed(object sender, EventArgs e)
        {
            // Writing the text back through the setter re-applies the rules for the mode now
            // checked. For example, with "Price" and alias switched on, the text becomes
            // "[Price]"; switching back turns "[Price]" into "Price".
            this.columnText = this.tb_ColumnText.Text;
        }

        #endregion Events

        #region Private members

        /// <summary>
        /// Both check edits share RadioGroupIndex 0, so only one of them can be checked.
        /// ch_IsNotMeasured starts checked, which makes byAlias start false. Enter triggers Save
        /// and Esc triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.groupHeader = new DevExpress.XtraEditors.GroupControl();
            this.lb_GridBand = new DevExpress.XtraEditors.LabelControl();
            this.cb_GridBands = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupTuning = new DevExpress.XtraEditors.GroupControl();
            this.lb_CustomParamType = new DevExpress.XtraEditors.LabelControl();
            this.lb_AddValueType = new DevExpress.XtraEditors.LabelControl();
            this.cb_TotalValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cb_AddValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_ParamType = new DevExpress.XtraEditors.LabelControl();
            this.sp_Precision = new DevExpress.XtraEditors.SpinEdit();
            this.lb_Precision = new DevExpress.XtraEditors.LabelControl();
            this.tb_ColumnText = new DevExpress.XtraEditors.TextEdit();
            this.ch_UseAlias = new DevExpress.XtraEditors.CheckEdit();
            this.ch_IsNotMeasured = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeader)).BeginInit();
            this.groupHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_GridBands.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTuning)).BeginInit();
            this.groupTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_TotalValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AddValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sp_Precision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ColumnText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_UseAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_IsNotMeasured.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(223, 185);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Отменить";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_Save.Location = new System.Drawing.Point(120, 185);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 2;
            this.btn_Save.Text = "Сохранить";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.Add(this.lb_GridBand);
            this.groupHeader.Controls.Add(this.cb_GridBands);
            this.groupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupHeader.Location = new System.Drawing.Point(0, 0);
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.Size = new System.Drawing.Size(417, 50);
            this.groupHeader.TabIndex = 0;
            this.groupHeader.Text = "Заголовок столбца";
            // 
            // lb_GridBand
            // 
            this.lb_GridBand.Location = new System.Drawing.Point(12, 27);
            this.lb_GridBand.Name = "lb_GridBand";
            this.lb_GridBand.Size = new System.Drawing.Size(57, 13);
            this.lb_GridBand.TabIndex = 26;
            this.lb_GridBand.Text = "Отображать";
            // 
            // cb_GridBands
            // 
            this.cb_GridBands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_GridBands.Location = new System.Drawing.Point(110, 24);
            this.cb_GridBands.Name = "cb_GridBands";
            this.cb_GridBands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_GridBands.Size = new System.Drawing.Size(295, 20);
            this.cb_GridBands.TabIndex = 0;
            // 
            // groupTuning
            // 
            this.groupTuning.Controls.Add(this.lb_CustomParamType);
            this.groupTuning.Controls.Add(this.lb_AddValueType);
            this.groupTuning.Controls.Add(this.cb_TotalValueType);
            this.groupTuning.Controls.Add(this.cb_AddValueType);
            this.groupTuning.Controls.Add(this.lb_ParamType);
            this.groupTuning.Controls.Add(this.sp_Precision);
            this.groupTuning.Controls.Add(this.lb_Precision);
            this.groupTuning.Controls.Add(this.tb_ColumnText);
            this.groupTuning.Controls.Add(this.ch_UseAlias);
            this.groupTuning.Controls.Add(this.ch_IsNotMeasured);
            this.groupTuning.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupTuning.Location = new System.Drawing.Point(0, 50);
            this.groupTuning.Name = "groupTuning";
            this.groupTuning.Size = new System.Drawing.Size(417, 129);
            this.groupTuning.TabIndex = 1;
            this.groupTuning.Text = "Параметры столбца данных";
            // 
            // lb_CustomParamType
            // 
            this.lb_CustomParamType.Location = new System.Drawing.Point(12, 136);
            this.lb_CustomParamType.Name = "lb_CustomParamType";
            this.lb_CustomParamType.Size = new System.Drawing.Size(57, 13);
            this.lb_CustomParamType.TabIndex = 33;
            this.lb_CustomParamType.Text = "Выражение";
            this.lb_CustomParamType.Visible = false;
            // 
            // lb_AddValueType
            // 
            this.lb_AddValueType.Location = new System.Drawing.Point(12, 78);
            this.lb_AddValueType.Name = "lb_AddValueType";
            this.lb_AddValueType.Size = new System.Drawing.Size(124, 13);
            this.lb_AddValueType.TabIndex = 32;
            this.lb_AddValueType.Text = "Агрегатор при слиянии";
            // 
            // cb_TotalValueType
            // 
            this.cb_TotalValueType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_TotalValueType.Location = new System.Drawing.Point(146, 133);
            this.cb_TotalValueType.Name = "cb_TotalValueType";
            this.cb_TotalValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_TotalValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_TotalValueType.Size = new System.Drawing.Size(259, 20);
            this.cb_TotalValueType.TabIndex = 4;
            this.cb_TotalValueType.Visible = false;
            // 
            // cb_AddValueType
            // 
            this.cb_AddValueType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_AddValueType.Location = new System.Drawing.Point(183, 75);
            this.cb_AddValueType.Name = "cb_AddValueType";
            this.cb_AddValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_AddValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_AddValueType.Size = new System.Drawing.Size(218, 20);
            this.cb_AddValueType.TabIndex = 3;
            // 
            // lb_ParamType
            // 
            this.lb_ParamType.Location = new System.Drawing.Point(12, 52);
            this.lb_ParamType.Name = "lb_ParamType";
            this.lb_ParamType.Size = new System.Drawing.Size(120, 13);
            this.lb_ParamType.TabIndex = 29;
            this.lb_ParamType.Text = "Заголовок столбца";
            // 
            // sp_Precision
            // 
            this.sp_Precision.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sp_Precision.Location = new System.Drawing.Point(183, 101);
            this.sp_Precision.Name = "sp_Precision";
            this.sp_Precision.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sp_Precision.Properties.IsFloatValue = false;
            this.sp_Precision.Properties.Mask.EditMask = "N00";
            this.sp_Precision.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.sp_Precision.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sp_Precision.Size = new System.Drawing.Size(46, 20);
            this.sp_Precision.TabIndex = 5;
            // 
            // lb_Precision
            // 
            this.lb_Precision.Location = new System.Drawing.Point(12, 104);
            this.lb_Precision.Name = "lb_Precision";
            this.lb_Precision.Size = new System.Drawing.Size(60, 13);
            this.lb_Precision.TabIndex = 27;
            this.lb_Precision.Text = "Froating Pt.";
            // 
            // tb_ColumnText
            // 
            this.tb_ColumnText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ColumnText.Location = new System.Drawing.Point(183, 49);
            this.tb_ColumnText.Name = "tb_ColumnText";
            this.tb_ColumnText.Size = new System.Drawing.Size(218, 20);
            this.tb_ColumnText.TabIndex = 2;
            // 
            // ch_UseAlias
            // 
            this.ch_UseAlias.Location = new System.Drawing.Point(183, 24);
            this.ch_UseAlias.Name = "ch_UseAlias";
            this.ch_UseAlias.Properties.Caption = "Заголовок через Alias";
            this.ch_UseAlias.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ch_UseAlias.Properties.RadioGroupIndex = 0;
            this.ch_UseAlias.Size = new System.Drawing.Size(144, 20);
            this.ch_UseAlias.TabIndex = 1;
            this.ch_UseAlias.TabStop = false;
            this.ch_UseAlias.CheckedChanged += new System.EventHandler(this.ch_IsMeasured_Changed);
            // 
            // ch_IsNotMeasured
            // 
            this.ch_IsNotMeasured.EditValue = true;
            this.ch_IsNotMeasured.Location = new System.Drawing.Point(12, 24);
            this.ch_IsNotMeasured.Name = "ch_IsNotMeasured";
            this.ch_IsNotMeasured.Properties.Caption = "Заголовок через NotMeasure";
            this.ch_IsNotMeasured.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ch_IsNotMeasured.Properties.RadioGroupIndex = 0;
            this.ch_IsNotMeasured.Size = new System.Drawing.Size(144, 20);
            this.ch_IsNotMeasured.TabIndex = 0;
            this.ch_IsNotMeasured.CheckedChanged += new System.EventHandler(this.ch_IsMeasured_Changed);
            // 
            // AddNewColumn
            // 
            this.AcceptButton = this.btn_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(417, 215);
            this.Controls.Add(this.groupTuning);
            this.Controls.Add(this.groupHeader);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "AddCustomParamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавление столбца";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AddNewColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHeader)).EndInit();
            this.groupHeader.ResumeLayout(false);
            this.groupHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_GridBands.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTuning)).EndInit();
            this.groupTuning.ResumeLayout(false);
            this.groupTuning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_TotalValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AddValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sp_Precision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ColumnText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_UseAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch_IsNotMeasured.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.GroupControl groupHeader;
        private DevExpress.XtraEditors.GroupControl groupTuning;
        private DevExpress.XtraEditors.ComboBoxEdit cb_GridBands;
        private DevExpress.XtraEditors.CheckEdit ch_UseAlias;
        private DevExpress.XtraEditors.CheckEdit ch_IsNotMeasured;
        private DevExpress.XtraEditors.LabelControl lb_GridBand;
        private DevExpress.XtraEditors.TextEdit tb_ColumnText;
        private DevExpress.XtraEditors.SpinEdit sp_Precision;
        private DevExpress.XtraEditors.LabelControl lb_Precision;
        private DevExpress.XtraEditors.ComboBoxEdit cb_AddValueType;
        private DevExpress.XtraEditors.LabelControl lb_ParamType;
        private DevExpress.XtraEditors.LabelControl lb_CustomParamType;

        public string columnText
        { 
            get 
            {
                string value = this.tb_ColumnText.Text;

                if (this.byAlias)
                {
                    if (!value.StartsWith("["))
                    {
                        value = "[" + value;
                    }

                    if (!value.EndsWith("]"))
                    {
                        value = value + "]";
                    }
                }

                return value;
            }
            set
            { 
                // A colon at position 0 is kept, because only an index greater than zero is cut.
                // For example, "Name:abc" becomes "Name", but ":abc" stays as it is.
                int index = value.IndexOf(":");
                if (index > 0)
                    value = value.Remove(index);

                if (this.byAlias)
                {
                    if (!value.StartsWith("["))
                    {
                        value = "[" + value;
                    }

                    if (!value.EndsWith("]"))
                    {
                        value = value + "]";
                    }
                }
                else
                {
                    // Only a single leading bracket is removed, then everything from the first
                    // closing bracket on is cut. For example, "[A]x" becomes "A".
                    if (value.StartsWith("["))
                    {
                        value = value.Remove(0, 1);
                    }

                    if (value.IndexOf("]") != -1)
                    {
                        value = value.Remove(value.IndexOf("]"));
                    }
                }

                tb_ColumnText.Text = value; 
            }
        }
        public AddValueType addValueType
        { 
            // The selected index is cast straight to the enum, so the order of the combo items
            // must match the enum values; with nothing selected the result is the enum value -1.
            get { return (AddValueType)cb_AddValueType.SelectedIndex;}
            set 
            {
                cb_AddValueType.SelectedIndex = (int)value;
                _addValueType = value;
            }
        }
        public GarraTix.TotalValueType totalValueType
        {
            // This works like addValueType: the item order must match TotalValueType, and no
            // selection gives -1.
            get { return (GarraTix.TotalValueType)cb_TotalValueType.SelectedIndex; }
            set
            {
                cb_TotalValueType.SelectedIndex = (int)value;
                _totalValueType = value;
            }
        }
        /// <summary>
        /// The spin edit holds whole numbers from 1 to 5; the getter unboxes EditValue as decimal
        /// before narrowing it to int.
        /// </summary>
        public int rowCount { get { return (int)(decimal)this.sp_Precision.EditValue; } set { this.sp_Precision.EditValue = value; } }
        
        /// <summary>
        /// Значение бэнда
        /// </summary>
        public GridBand SelectedBand
        {
            // The as-cast also gives null when the selected item is not a GridBand.
            get { return this.cb_GridBands.SelectedItem == null ? null : this.cb_GridBands.SelectedItem as GridBand; }
            set { this.cb_GridBands.SelectedItem = value; }
        }
        /// <summary>
        /// Значение бэнда
        /// </summary>
        public string bandText { get { return this.cb_GridBands.Text; } }

        /// <summary>
        /// Используется ли псевдоним
        /// </summary>
        public bool byAlias { get { return this.ch_UseAlias.Checked; } set { this.ch_UseAlias.Checked = value; this.ch_IsNotMeasured.Checked = !value; } }

        /// <summary>
        /// These fields change only through the matching property setters. The getters read the
        /// combos, so the fields keep the last value assigned in code, not the user's later
        /// selection.
        /// </summary>
        public AddValueType _addValueType;
        public TotalValueType _totalValueType;
        public sealed override string Text { get { return base.Text; } set { base.Text = value; } }

        private DevExpress.XtraEditors.LabelControl lb_AddValueType;
        private DevExpress.XtraEditors.ComboBoxEdit cb_TotalValueType;

        #endregion private members

        protected override void Dispose(bool disposing)
        {
            // Only components created in the components container are released here; the base call
            // disposes the form and its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Edits a list of track colourings, showing each one as a numbered tab page that holds a
 * DeviceDataHandlerGrpIndOptTrackControl card, along with one online-track condition made of a
 * parameter, an operator and a value. GetControlSettings reads the scheme's parameters to fill the
 * lookups, copies the stored colourings into the `array` list and builds the tabs and the first
 * card. SetControlSettings writes the condition and the list back, then pushes each item's
 * colouring into the card on the tab with the same position. The tab position is used as the index
 * into `array` throughout. Header captions follow the form "N - caption" and can be renamed in
 * place by double-click through a floating text editor. Tab pages can also be moved by dragging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Control for edit group of options for tracks.
    /// </summary>
    public partial class DeviceDataHandlerGrpIndOptTracksSheet : ModuleControl
    {
        #region Инициализация компонентов

        /// <summary>
        /// Host container passed to the constructor; only assigned in the code here.
        /// </summary>
        private readonly GarraTix.UI.IZennoDor shell;
        
        /// <summary>
        /// Sentinel that ActiveTabIndex results are compared against to mean "no colouring for this
        /// page".
        /// </summary>
        private const int NoIndex = -1;
        
        /// <summary>
        /// Page under the cursor at mouse-down, kept so DragLeave can move it back.
        /// </summary>
        private XtraTabPage srcTabPage;

        /// <summary>
        /// Position of srcTabPage at mouse-down, the place DragLeave restores it to.
        /// </summary>
        private int srcTabPageIndex;

        /// <summary>
        /// Small box around the mouse-down point; Rectangle.Empty means no drag is armed, and
        /// MouseMove starts a drag only once the cursor leaves the box.
        /// </summary>
        private Rectangle dragBoxFromMouseDown = Rectangle.Empty;
        
        /// <summary>
        /// Set when MouseMove starts a drag and cleared in DragLeave; DragOver refuses the drop
        /// unless it is set, so only drags started by this control move pages.
        /// </summary>
        private bool IsDragDrop;

        /// <summary>
        /// Owns the binding sources created with it and is disposed in Dispose.
        /// </summary>
        private IContainer components;

        private BindingSource bindingSource;

        private GridColumn nameGridColumn;

        private GridColumn valueGridColumn;

        private BindingSource bindingSourceLookUp;

        /// <summary>
        /// Tab container whose page order matches the order of the `array` list.
        /// </summary>
        private XtraTabControl mainXtraTabControl;

        private XtraTabPage xtraTabPage1;

        /// <summary>
        /// Overlay editor for renaming a tab; hidden until EditTab places it over a header.
        /// </summary>
        private TextEdit editTrackCaptionTextEdit;

        /// <summary>
        /// Bound to "onlineTrackLength" on `bs`, limited to 5 through 30 and starting at 15.
        /// </summary>
        private SpinEdit onlineTrackSpinEdit;

        private LabelControl labelControl1;

        /// <summary>
        /// Two-row, four-column layout: a label and the online-track spin edit on top, then the
        /// label, parameter lookup, operator lookup and value below.
        /// </summary>
        private TableLayoutPanel parameterLayoutControl;

        /// <summary>
        /// Value part of the online-track condition, read and written in the settings handlers.
        /// </summary>
        private SpinEdit parameterSpinEdit;

        /// <summary>
        /// Operator part of the condition; its items come from operatorLookUpEditItems on Load.
        /// </summary>
        private LookUpEdit operatorLookUpEdit;

        /// <summary>
        /// Parameter part of the condition, filled with the logic parameters found in
        /// GetControlSettings.
        /// </summary>
        private LookUpEdit drawablePrmsLookUpEdit;

        private LabelControl labelControl2;

        #region Конструкторы и инициализация

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDataHandlerGrpIndOptTracksSheet"/> class.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public DeviceDataHandlerGrpIndOptTracksSheet()
        {
            // The obsolete flag with error set means calls to this constructor don't compile; on
            // this path shell stays null and the caption editor isn't set up.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the DeviceDataHandlerGrpIndOptTracksSheet class
        /// </summary>
        /// <param name="shell">The IZennoDor container</param>
        public DeviceDataHandlerGrpIndOptTracksSheet(GarraTix.UI.IZennoDor shell)
        {
            // Инициализация компонентов управления
            InitializeComponent();
            // Must come after InitializeComponent, because it uses the editor and tab control
            // created there.
            InitializeCaptionEditor();

            this.shell = shell;
        }

        /// <summary>
        /// Настройка поля редактирования заголовка вкладки.
        /// </summary>
        private void InitializeCaptionEditor()
        {
            // Moving the editor from xtraTabPage1 onto the tab control lets it float over the tab
            // headers, not only inside the first page.
            editTrackCaptionTextEdit.Parent = mainXtraTabControl;
            // Losing focus commits the typed caption; see TrackCaptionTextEdit_LostFocus.
            editTrackCaptionTextEdit.LostFocus += TrackCaptionTextEdit_LostFocus;
            // Takes the Control colour of the active skin so the overlay blends with the header it
            // covers.
            editTrackCaptionTextEdit.BackColor = LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Control);
        }

        #endregion

        /// <summary>
        /// Метод инициализации компонентов управления.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bindingSourceLookUp = new System.Windows.Forms.BindingSource(this.components);
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.editTrackCaptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.onlineTrackSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.parameterLayoutControl = new System.Windows.Forms.TableLayoutPanel();
            this.parameterSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.operatorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.drawablePrmsLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTrackCaptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlineTrackSpinEdit.Properties)).BeginInit();
            this.parameterLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawablePrmsLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();

            //
            // nameGridColumn
            //
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "Name";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.OptionsColumn.AllowSize = false;
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.Width = 222;

            //
            // valueGridColumn
            //
            this.valueGridColumn.Caption = "Value";
            this.valueGridColumn.FieldName = "Value";
            this.valueGridColumn.Name = "valueGridColumn";
            this.valueGridColumn.OptionsColumn.AllowSize = false;
            this.valueGridColumn.OptionsColumn.FixedWidth = true;
            this.valueGridColumn.Visible = true;
            this.valueGridColumn.VisibleIndex = 1;
            this.valueGridColumn.Width = 128;

            //
            // mainXtraTabControl
            //
            this.mainXtraTabControl.AllowDrop = true;

            this.mainXtraTabControl.CustomHeaderButtons.AddRange(new[]
            {
                new CustomHeaderButton(),
                new CustomHeaderButton(ButtonPredefines.Plus)
            });
            this.mainXtraTabControl.Dock = DockStyle.Fill;
            this.mainXtraTabControl.Location = new System.Drawing.Point(0, 56);
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.xtraTabPage1;
            this.mainXtraTabControl.Size = new System.Drawing.Size(749, 403);
            this.mainXtraTabControl.TabIndex = 0;
            this.mainXtraTabControl.TabPages.AddRange(new XtraTabPage[]
            {
                this.xtraTabPage1
            });
            this.mainXtraTabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.MainXtraTabControl_SelectedPageChanged);
            this.mainXtraTabControl.CustomHeaderButtonClick += new CustomHeaderButtonEventHandler(this.MainXtraTabControl_CustomHeaderButtonClick);
            this.mainXtraTabControl.DragDrop += new DragEventHandler(this.MainXtraTabControl_DragDrop);
            this.mainXtraTabControl.DragOver += new DragEventHandler(this.MainXtraTabControl_DragOver);
            this.mainXtraTabControl.DragLeave += new EventHandler(this.MainXtraTabControl_DragLeave);
            this.mainXtraTabControl.MouseDoubleClick += MainXtraTabControl_MouseDoubleClick;
            this.mainXtraTabControl.MouseDown += MainXtraTabControl_MouseDown;
            this.mainXtraTabControl.MouseMove += MainXtraTabControl_MouseMove;

            //
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.editTrackCaptionTextEdit);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(747, 385);

            //
            // editTrackCaptionTextEdit
            //
            this.editTrackCaptionTextEdit.Location = new System.Drawing.Point(3, 12);
            this.editTrackCaptionTextEdit.Name = "editTrackCaptionTextEdit";
            this.editTrackCaptionTextEdit.Size = new System.Drawing.Size(91, 20);
            this.editTrackCaptionTextEdit.TabIndex = 0;
            this.editTrackCaptionTextEdit.Visible = false;
            this.editTrackCaptionTextEdit.EditValueChanged += new System.EventHandler(this.EditTrackCaptionTextEdit_EditValueChanged);
            this.editTrackCaptionTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditTrackCaptionTextEdit_KeyDown);

            //
            // onlineTrackSpinEdit
            //
            this.onlineTrackSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "onlineTrackLength", true));
            this.onlineTrackSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.onlineTrackSpinEdit.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            this.onlineTrackSpinEdit.Location = new System.Drawing.Point(661, 0);
            this.onlineTrackSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.onlineTrackSpinEdit.Name = "onlineTrackSpinEdit";
            this.onlineTrackSpinEdit.Properties.Buttons.AddRange(new[]
                {
                    new EditorButton()
                });
            this.onlineTrackSpinEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.onlineTrackSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.onlineTrackSpinEdit.Properties.MaskSettings.Set("mask", "d");
            this.onlineTrackSpinEdit.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.onlineTrackSpinEdit.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.onlineTrackSpinEdit.Size = new System.Drawing.Size(88, 20);
            this.onlineTrackSpinEdit.TabIndex = 1;

            //
            // labelControl1
            //
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.parameterLayoutControl.SetColumnSpan(this.labelControl1, 3);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(656, 23);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "labelControl1";

            // 
            // parameterlayoutControl
            // 
            this.parameterLayoutControl.ColumnCount = 4;
            this.parameterLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.parameterLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.parameterLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.parameterLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.parameterLayoutControl.Controls.Add(this.parameterSpinEdit, 3, 1);
            this.parameterLayoutControl.Controls.Add(this.operatorLookUpEdit, 2, 1);
            this.parameterLayoutControl.Controls.Add(this.drawablePrmsLookUpEdit, 1, 1);
            this.parameterLayoutControl.Controls.Add(this.labelControl2, 0, 1);
            this.parameterLayoutControl.Controls.Add(this.onlineTrackSpinEdit, 3, 0);
            this.parameterLayoutControl.Controls.Add(this.labelControl1, 0, 0);
            this.parameterLayoutControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.parameterLayoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.parameterLayoutControl.Name = "parameterlayoutControl";
            this.parameterLayoutControl.RowCount = 2;
            this.parameterLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.parameterLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.parameterLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.parameterLayoutControl.Size = new System.Drawing.Size(749, 56);
            this.parameterLayoutControl.TabIndex = 2;

            // 
            // parameterSpinEdit
            // 
            this.parameterSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSpinEdit.EditValue = new decimal(new int[4]);
            this.parameterSpinEdit.Location = new System.Drawing.Point(661, 28);
            this.parameterSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.parameterSpinEdit.Name = "parameterSpinEdit";
            this.parameterSpinEdit.Properties.AllowNullInput = DefaultBoolean.False;
            this.parameterSpinEdit.Properties.Buttons.AddRange(new[]
                {
                    new EditorButton()
                });
            this.parameterSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.parameterSpinEdit.Size = new System.Drawing.Size(88, 20);
            this.parameterSpinEdit.TabIndex = 5;

            // 
            // operatorLookUpEdit
            // 
            this.operatorLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.operatorLookUpEdit.Location = new System.Drawing.Point(605, 28);
            this.operatorLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.operatorLookUpEdit.Name = "operatorLookUpEdit";
            this.operatorLookUpEdit.Properties.Buttons.AddRange(new[]
                {
                    new EditorButton(ButtonPredefines.Combo)
                });
            this.operatorLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Оператор", 23, DevExpress.Utils.FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)});
            this.operatorLookUpEdit.Properties.DisplayMember = "Code";
            this.operatorLookUpEdit.Properties.NullText = "";
            this.operatorLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.operatorLookUpEdit.Properties.ShowFooter = false;
            this.operatorLookUpEdit.Properties.ShowHeader = false;
            this.operatorLookUpEdit.Properties.ValueMember = "Value";
            this.operatorLookUpEdit.Size = new System.Drawing.Size(51, 20);
            this.operatorLookUpEdit.TabIndex = 4;

            //
            // drawablePrmsLookUpEdit
            //
            this.drawablePrmsLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.drawablePrmsLookUpEdit.Location = new System.Drawing.Point(140, 28);
            this.drawablePrmsLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.drawablePrmsLookUpEdit.Name = "drawablePrmsLookUpEdit";
            this.drawablePrmsLookUpEdit.Properties.ActionButtonIndex = 1;
            this.drawablePrmsLookUpEdit.Properties.AllowNullInput = DefaultBoolean.True;
            this.drawablePrmsLookUpEdit.Properties.Buttons.AddRange(new[]
                {
                    new EditorButton(ButtonPredefines.Delete),
                    new EditorButton(ButtonPredefines.Combo)
                });
            this.drawablePrmsLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Код", 23, DevExpress.Utils.FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default)});
            this.drawablePrmsLookUpEdit.Properties.DisplayMember = "Code";
            this.drawablePrmsLookUpEdit.Properties.NullText = "";
            this.drawablePrmsLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.drawablePrmsLookUpEdit.Properties.ShowFooter = false;
            this.drawablePrmsLookUpEdit.Properties.ShowHeader = false;
            this.drawablePrmsLookUpEdit.Properties.ValueMember = "Value";
            this.drawablePrmsLookUpEdit.Size = new System.Drawing.Size(460, 20);
            this.drawablePrmsLookUpEdit.TabIndex = 3;
            this.drawablePrmsLookUpEdit.ButtonClick += new ButtonPressedEventHandler(this.DrawablePrmsLookUpEdit_ButtonClick);
            this.drawablePrmsLookUpEdit.CustomDisplayText += new CustomDisplayTextEventHandler(this.DrawablePrmsLookUpEdit_CustomDisplayText);

            //
            // labelControl2
            //
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Location = new System.Drawing.Point(0, 28);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(140, 23);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "labelControl2";

            // 
            // DeviceDataHandlerGrpIndOptTracksSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainXtraTabControl);
            this.Controls.Add(this.parameterLayoutControl);
            this.Name = "DeviceDataHandlerGrpIndOptTracksSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(749, 459);
            this.Text = "User control";
            this.SetControlSettings += this.ControlSettings_SetControlSettings;
            this.GetControlSettings += this.DeviceDataHandlerGrpIndOptTracksSheet_GetControlSettings;
            this.Load += this.DeviceDataHandlerGrpIndOptTracksSheet_Load;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editTrackCaptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlineTrackSpinEdit.Properties)).EndInit();
            this.parameterLayoutControl.ResumeLayout(false);
            this.parameterLayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawablePrmsLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components check also covers the obsolete constructor path, as long as
            // InitializeComponent ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Варианты меток/заголовков для колонок управления для окрашивания треков.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] colorDefinedByComboBoxItems = new[]
            {
                new LookUpEditItem(ColorDefinedBy.onParamValue, "оп заданному"),
                new LookUpEditItem(ColorDefinedBy.onStatus, "по признаку"),
                new LookUpEditItem(ColorDefinedBy.ignore, "игнорировать признак")
            };

        /// <summary>
        /// Операторы для колонок управления по заданному параметру.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new[]
            {
                new LookUpEditItem(Operator.none, "(это поле не выбрано)"),
                new LookUpEditItem(Operator.equal, "равно"),
                new LookUpEditItem(Operator.notEqual, "не равно"),
                new LookUpEditItem(Operator.greater, "больше"),
                new LookUpEditItem(Operator.less, "меньше"),
                new LookUpEditItem(Operator.unknown, "неизвестно")
            };

        /// <summary>
        /// Строка с названиям расчетных параметров для колонок управления по заданному параметру.
        /// </summary>
        private readonly Dictionary<string, string> drawableLogicParams = new Dictionary<string, string>();

        /// <summary>
        /// Строка с названиям статусных признаков для колонок управления по заданному признаку.
        /// </summary>
        private readonly Dictionary<string, string> drawableStatuses = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// Название нового окрашивания.
        /// </summary>
        [Translatable] public string NewColouringName = "Новое окрашивание";

        /// <summary>
        /// Вопрос подтверждения удаления.
        /// </summary>
        [Translatable] public string RemovalQuestion = "Вы уверены?";

        /// <summary>
        /// Заголовок удаления.
        /// </summary>
        [Translatable] public string Removal = "Удаление";

        /// <summary>
        /// Разделитель номера и заголовка вкладки.
        /// </summary>
        private readonly string[] tabSeparator = {" - "};

        /// <summary>
        /// Редактируемые окрашивания.
        /// </summary>
        private readonly List<TrackColouring> array = new List<TrackColouring>();

        /// <summary>
        /// Обработчик события "вызвать элемент формы настройки для загрузки данных".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргумент события.</param>
        private void DeviceDataHandlerGrpIndOptTracksSheet_GetControlSettings(
            object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored, and nothing is loaded.
            if (!(e.SettingsObject is TrackColoringSettings setting))
                return;

            // Takes the first element returned for the scheme, casts it to CalcPrmsSettings and
            // keeps device parameters of list png whose return type is one of the ten listed.
            foreach (var id in ((CalcPrmsSettings)e.ShellProvider
                    .GetMySettings(
                        SettingsType.DeviceCustomers, ElementType.Scheme, e.Guid, InheritType.NotInherited)[0])
                .parameters.OfType<DeviceParameter>()
                .Where(prm =>
                    prm.list == DevPrmsType.png &&
                    (prm.returnType == ReturnType.d || prm.returnType == ReturnType.c ||
                     prm.returnType == ReturnType.bit || prm.returnType == ReturnType.sh ||
                     prm.returnType == ReturnType.l || prm.returnType == ReturnType.o ||
                     prm.returnType == ReturnType.i || prm.returnType == ReturnType.f ||
                     prm.returnType == ReturnType.n || prm.returnType == ReturnType.link)))

            {
                // Parameters of return type n never become logic parameters, but they can still be
                // statuses; text is "caption (name)", so caption "Temp" and name "t1" give "Temp
                // (t1)".
                if (id.returnType != ReturnType.n)
                    drawableLogicParams[id.name] = id.caption + " (" + id.name + ")";

                // Assigning through the indexer keyed by name means a repeated name replaces the
                // earlier text instead of throwing.
                if (id.hasStatuses)
                    drawableStatuses[id.name] = id.caption + " (" + id.name + ")";
            }

            // Turns the logic-parameter dictionary into lookup items, with the name as the value
            // and "caption (name)" as the text.
            var logicParams = drawableLogicParams.Select(x => new LookUpEditItem(x.Key, x.Value)).ToArray();

            // Загрузка параметров
            drawablePrmsLookUpEdit.Properties.DataSource = logicParams;
            // Caps the drop-down height at 20 rows: 7 parameters show 7 rows, while 35 show 20 and
            // scroll.
            drawablePrmsLookUpEdit.Properties.DropDownRows = logicParams.Length < 20
                ? logicParams.Length
                : 20;
            // Copies the saved online-track condition into the three editors.
            parameterSpinEdit.EditValue = setting.onlineTrack.value;
            // Setting EditValue selects the lookup item whose Value matches the stored parameter
            // name.
            drawablePrmsLookUpEdit.EditValue = setting.onlineTrack.parameter;
            // Selects the operator item whose Value equals the stored Operator.
            operatorLookUpEdit.EditValue = setting.onlineTrack.oper;

            // Временная схема для редактора при открытии схемы 
            if (setting.colouringArray != null &&
                setting.colouringArray.Any())
                array.AddRange(setting.colouringArray);

            // Отрисовка элементов
            DrawColouring();
            // XtraTabPage is a Control, so this calls the card overload and fills the selected
            // page with the card for colouring 0; it does nothing when the list is empty.
            DrawTabPage(mainXtraTabControl.SelectedTabPage, 0);
        }

        /// <summary>
        /// Обработчик события "вызвать элемент формы настройки для сохранения параметров схемы".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргумент события.</param>
        private void ControlSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Same type guard as on load; no other settings type is written.
            if (!(e.SettingsObject is TrackColoringSettings setting))
                return;

            // Сохранение операторов и параметров
            var condition = setting.onlineTrack;
            // The parameter lookup's value member is the parameter name, so the edit value is cast
            // back to string.
            condition.parameter = (string) drawablePrmsLookUpEdit.EditValue;
            // Operator lookup values are Operator items, so the edit value is unboxed to that
            // type.
            condition.oper = (Operator) operatorLookUpEdit.EditValue;
            // The spin edit holds a decimal, which is converted to the double stored in the
            // condition.
            condition.value = Convert.ToDouble(parameterSpinEdit.EditValue);

            // Сохранение массива объектов окрашивания
            setting.colouringArray = array.ToArray();

            // Обновление набора табов 
            RenewColouringCollection();
        }

        /// <summary>
        /// Обновление коллекции окрашиваний
        /// </summary>
        private void RenewColouringCollection()
        {
            // Walks the pages by position and, for each page whose first control is a track card,
            // gives that card the colouring at the same index in `array`; pages without a card are
            // skipped.
            for (var tab = 0; tab < mainXtraTabControl.TabPages.Count; tab++)
                if (mainXtraTabControl.TabPages[tab].Controls.Count > 0 &&
                    mainXtraTabControl.TabPages[tab].Controls[0] is
                        DeviceDataHandlerGrpIndOptTrackControl deviceDataHandlerGrpIndOptTrackControl)
                    deviceDataHandlerGrpIndOptTrackControl.SetControlSettings(array[tab].Сolouring);
        }

        /// <summary>
        /// Обработчик события "загрузка панели".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргумент события.</param>
        private void DeviceDataHandlerGrpIndOptTracksSheet_Load(object sender, EventArgs e)
        {
            // Загрузка списка операторов
            operatorLookUpEdit.Properties.DataSource = operatorLookUpEditItems;
            // Shows every operator item without scrolling, six rows for the six items.
            operatorLookUpEdit.Properties.DropDownRows = operatorLookUpEditItems.Length;
        }

        #region Обработчики событий XtraTabControl

        /// <summary>
        /// Обработчик события "изменили выбранную вкладку".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргумент события.</param>
        private void MainXtraTabControl_SelectedPageChanged(
            object sender, TabPageChangedEventArgs e)
        {
            // Вкладка уже заполнена
            if (e.Page.Controls.Count > 0)
                return;

            // Индекс окрашивания вкладки
            var index = ActiveTabIndex(e.Page);

            // Pages with no matching colouring get no card.
            if (index == NoIndex)
                return;

            // Последняя вкладка
            if (IsLastTab(index))
            {
                // Only when the newly selected page is the last one does Operations run for its
                // index, followed by the overload that appends a page.
                Operations(index);

                // This is the XtraTabControl overload, which adds a page and sets the header text
                // of the page at index.
                DrawTabPage(mainXtraTabControl, index);
            }

            // Вывод карточки окрашивания в пустую вкладку
            DrawTabPage(e.Page, index);
        }

        /// <summary>
        /// Обработчик события "custom button click"
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void MainXtraTabControl_CustomHeaderButtonClick(
            object sender, CustomHeaderButtonEventArgs e)
        {
            // The Plus button adds a page; the other header button kind checked here opens the
            // multilingual caption editor.
            var editorButton = e.Button.Kind;

            // Кнопка редактирования заголовка
            if (editorButton == ButtonPredefines.Ellipsis)
                EditPageCaption((XtraTabControl) sender);
            // Кнопка добавления окрашивания
            else if (editorButton == ButtonPredefines.Plus)
                AddPage((XtraTabControl) sender);
        }

        /// <summary>
        /// Редактирование многоязычного описания окрашивания выбранной вкладки
        /// </summary>
        /// <param name="sender">Источник события</param>
        private void EditPageCaption(XtraTabControl sender)
        {
            // Finds the colouring for the selected page, then stops when there is none.
            var index = ActiveTabIndex(sender.SelectedTabPage);          
            if (index == NoIndex) return;

            // The list item is edited directly, so changes made here reach `array` and are saved
            // by SetControlSettings.
            var calc = array[index];

            // NewColouringName serves as the default text, and the stored multilingual description
            // is then loaded on top of it.
            var multiCaption = new FixedCaption(NewColouringName);
            // The description is loaded into multiCaption before the form opens, so the form
            // starts from the current description.
            multiCaption.LoadMultiCaption(calc.description);

            // Copying RightToLeft mirrors the dialog to match this control's layout.
            var form = new ConstructorEditCaptionForm()
                   {
                       // зеркально отразить формы для RightToLeft режима
                       RightToLeft = RightToLeft,
                       multiCaption = multiCaption
                   };
            // Translates the form's texts before it is shown.
            TranslateExtendersUi.TranslateForm(form);

            // Открытие формы редактирования заголовка
            form.ShowDialog(this);

            // Если описание не изменено, то заголовок не обновится
            if (!form.modified)
                return;

            // Cохранение многоязычового описания
            calc.description = multiCaption.CreateStore();

            // Заголовок таба совпадает с заголовком колонки
            sender.SelectedTabPage.Text = calc.caption;
        }

        /// <summary>
        /// Проверяет на двойной клик и вызывает метод переименования таба
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void MainXtraTabControl_MouseDoubleClick(
            object sender, MouseEventArgs e)
        {
            // Только для левой кнопки
            if (e.Button != MouseButtons.Left ||
                e.Clicks != 2)
                return;

            // Нажатие на таб
            var tabControl = (XtraTabControl) sender;

            // Only a double-click on a page header opens the inline rename; clicks on a page body
            // or on buttons are ignored.
            if (tabControl.CalcHitInfo(e.Location).HitTest !=
                XtraTabHitTest.PageHeader)
                return;

            // Вызов метода переименования таба
            EditTab(tabControl.SelectedTabPage);
        }

        #region Обработчики перетаскивания

        /// <summary>
        /// Обработчик события "mouse down"
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void MainXtraTabControl_MouseDown(
            object sender, MouseEventArgs e)
        {
            // Arms a drag on every press, even one that misses the headers; MouseMove then waits
            // for the cursor to leave this box.
            IdentifyDragDropCoordinates(e.X, e.Y);

            // Нажатие на таб
            var info = mainXtraTabControl.CalcHitInfo(new Point(e.X, e.Y));

            // Нет выбранного таба
            if (info.Page == null)
                return;

            // Получение информации о состоянии окрашивания
            srcTabPage = info.Page;
            // The source page and its position are recorded here so DragLeave can return the page
            // if the drag leaves the control.
            srcTabPageIndex = ActiveTabIndex(srcTabPage);
        }

        /// <summary>
        /// Задают размеры, которые будут автоматически вычисляться основе размеров самого захваченного элемента
        /// </summary>
        /// <param name="x">Координата x</param>
        /// <param name="y">Координата y</param>
        private void IdentifyDragDropCoordinates(int x, int y)
        {
            // With a system drag size of 4×4 and a press at (100,10), the box is (98,8,4,4);
            // moving to (101,11) stays inside, while moving to (103,10) starts the drag.
            var dragSize = SystemInformation.DragSize;

            // Create a rectangle using the current coordinates
            dragBoxFromMouseDown = new Rectangle(
                new Point(x - dragSize.Width / 2, y - dragSize.Height / 2),
                dragSize);
        }

        /// <summary>
        /// Начало перетаскивания вкладки
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void MainXtraTabControl_MouseMove(
            object sender, MouseEventArgs e)
        {
            // Only a drag with the left button can move a tab.
            if (e.Button != MouseButtons.Left)
                return;

            // Проверка перетаскиваемого таба 
            var isEmpty = dragBoxFromMouseDown.Equals(Rectangle.Empty);
            // Координаты для перетаскивания
            var isInside = dragBoxFromMouseDown.Contains(e.X, e.Y);

            // No drag starts when nothing is armed, for example after DragLeave, or while the
            // cursor is still inside the box.
            if (isEmpty || isInside)
                return;

            // Set before DoDragDrop so DragOver, raised during the drag, accepts this drag.
            IsDragDrop = true;
            // DoDragDrop does not return until the drag ends, and the selected page is the data
            // that DragOver reads back.
            DoDragDrop(mainXtraTabControl.SelectedTabPage, DragDropEffects.Move);

            // Установка новой области перетаскивания
            if (!dragBoxFromMouseDown.Equals(Rectangle.Empty))
                IdentifyDragDropCoordinates(e.X, e.Y);
        }

        /// <summary>
        /// Обработчик события "tabPage перетащили в дополнительную область tabControl"
        /// </summary>
        private void MainXtraTabControl_DragOver(
            object sender, DragEventArgs e)
        {
            // Нажатие на эелемент таба
            var info = mainXtraTabControl.CalcHitInfo(PointToClient(new Point(e.X, e.Y)));

            // Проверка наличия целевого таба
            var isOverPage = info.Page != null & IsDragDrop;

            // With no page under the cursor, or a drag not started here, the drop is refused.
            if (!isOverPage)
            {
                // A None effect shows the no-drop cursor and keeps the pages in place.
                e.Effect = DragDropEffects.None;
                return;
            }

            // The page under the cursor becomes the swap target.
            var targetPage = info.Page;

            // Проверка предельных координат
            if (!e.Data.GetDataPresent(typeof(XtraTabPage)) ||
                ActiveTabIndex(targetPage) == mainXtraTabControl.TabPages.Count - 1)
            {
                // The data must be a tab page, and the last tab can never be a target, so nothing
                // is ever swapped into the last position.
                e.Effect = DragDropEffects.None;
                return;
            }

            // Разрешение перетаскивания
            e.Effect = DragDropEffects.Move;

            // Указатель напрямую к tabControl
            var draggedTab = (XtraTabPage) e.Data.GetData(typeof(XtraTabPage));

            // Получение информации о состоянии окрашивания
            var srcIndex = ActiveTabIndex(draggedTab);
            // Both positions come from ActiveTabIndex; the pages are swapped only when they
            // differ.
            var dstIndex = ActiveTabIndex(targetPage);

            // Перестановка табов
            if (srcIndex != dstIndex &&
                e.AllowedEffect == DragDropEffects.Move)
                SwapTabs(dstIndex, srcIndex, info.HitPoint.X);
        }

        /// <summary>
        /// Обработчик события "mouse уехал за предел поля"
        /// </summary>
        private void MainXtraTabControl_DragLeave(
            object sender, EventArgs e)
        {
            // Возврат перетаскиваемой вкладки на исходное место
            var currentIndex = ActiveTabIndex(srcTabPage);
            // After swaps during the drag, the page is moved back to its recorded position; the
            // index given to Move differs by one depending on whether the page now sits before or
            // after that position.
            if (currentIndex != srcTabPageIndex)
            {
                // The page now sits before its original place.
                if (currentIndex < srcTabPageIndex)
                    mainXtraTabControl.TabPages.Move(srcTabPageIndex + 1, srcTabPage);
                else
                    mainXtraTabControl.TabPages.Move(srcTabPageIndex, srcTabPage);
            }

            // Установка исходного состояния атрибутов
            IsDragDrop = false;
            // Clearing the box stops MouseMove from starting another drag until the next
            // mouse-down re-arms it.
            dragBoxFromMouseDown = Rectangle.Empty;

            // Обновление текста заголовков
            for (var tab = 0; tab < mainXtraTabControl.TabPages.Count; tab++)
                if (tab < array.Count)
                    mainXtraTabControl.TabPages[tab].Text =
                        $"{tab + 1}{tabSeparator[0]}{array[tab].caption}";
        }

        /// <summary>
        /// Перестановка перетаскиваемой вкладки на место целевой.
        /// </summary>
        /// <param name="index">Индекс целевой вкладки</param>
        /// <param name="dragIndex">Индекс перетаскиваемой вкладки</param>
        /// <param name="locationX">Координата x курсора</param>
        private void SwapTabs(int index, int dragIndex, int locationX)
        {
            // Both pages are captured before either move, so each one can be renumbered
            // afterwards.
            XtraTabPage draggedPage, replacedPage;

            // The view info gives the header rectangles used for the threshold test below.
            var viewInfo = ((IXtraTab) mainXtraTabControl).ViewInfo;

            // Header bounds of the dragged page.
            var srcPageBounds = viewInfo.HeaderInfo.AllPages[dragIndex].Bounds;
            // Header bounds of the target page.
            var dstPageBounds =
                viewInfo.HeaderInfo.AllPages[index].Bounds;

            // Swaps only once the cursor has gone a target-tab width past the dragged header's
            // edge: dragging right with Left 100 and target width 80 needs x ≥ 180; dragging left
            // with Right 300 needs x ≤ 220.
            if (dragIndex < index)
            {
                // Moving right and not yet past the threshold, so no swap.
                if (locationX < srcPageBounds.Left + dstPageBounds.Width)
                    return;
            }
            else if (locationX > srcPageBounds.Right - dstPageBounds.Width)
                return;

            // The dragged page at its current position.
            draggedPage = mainXtraTabControl.TabPages[dragIndex];
            // The target page at its current position.
            replacedPage = mainXtraTabControl.TabPages[index];

            // Puts the target page where the dragged page was, then puts the dragged page at the
            // target position.
            mainXtraTabControl.TabPages.Move(dragIndex, replacedPage);
            // The dragged page goes to the target position.
            mainXtraTabControl.TabPages.Move(index, draggedPage);
            
            // Renumbers the header while keeping its caption.
            if (replacedPage != null)
            {
                // Обновление текста заголовка
                var splitText =
                    replacedPage.Text.Split(tabSeparator, 2, StringSplitOptions.None);
                // Only the prefix before the first " - " is replaced: "3 - Blue" moved to position
                // 0 becomes "1 - Blue"; splitting into at most 2 parts keeps any later " - "
                // inside the caption.
                if (splitText.Length > 1)
                    replacedPage.Text = $"{dragIndex + 1}{tabSeparator[0]}{splitText[1]}";
            }

            // Same renumbering for the dragged page.
            if (draggedPage != null)
            {
                // Обновление текста заголовка
                var splitText = draggedPage.Text.Split(tabSeparator, 2,
                    StringSplitOptions.None);
                // Text without a separator is left as it is.
                if (splitText.Length > 1)
                    draggedPage.Text = $"{index + 1}{tabSeparator[0]}{splitText[1]}";
            }

            // Установка активного таба
            mainXtraTabControl.SelectedTabPage = draggedPage;
        }

        #endregion

        #region Редактирование эелментов окрашивания

        /// <summary>
        /// Редактирование загловка из tab
        /// </summary>
        /// <param name="page">Страница таба</param>
        private void EditTab(XtraTabPage page)
        {
            // Открытие поля редактирования
            editTrackCaptionTextEdit.Visible = true;

            // Позиционирование текстового поля редактирования
            editTrackCaptionTextEdit.Bounds = RectangleToRealCoordinates(page);

            // Загрузка заголовка окрашивания
            var splitText = page.Text.Split(tabSeparator, 2, StringSplitOptions.None);
            // Shows the caption without its number, so "2 - Red" opens with "Red"; text without a
            // separator is shown whole.
            editTrackCaptionTextEdit.Text = splitText.Length > 1
                ? splitText[1]
                : page.Text;

            // Установка фокуса текстового поля
            editTrackCaptionTextEdit.Select();
            // With the whole caption selected, typing replaces it.
            editTrackCaptionTextEdit.SelectAll();
        }

        /// <summary>
        /// Расчет прямоугольника
        /// </summary>
        /// <param name="page">Страница таба</param>
        /// <returns>Расчитанный прямоугольник</returns>
        private static Rectangle RectangleToRealCoordinates(
            XtraTabPage page)
        {
            // Получение информации о заголовке вкладки
            var currentRectangle =
                ((BaseTabPageViewInfo) page.GetType().GetProperty("HeaderBounds", BindingFlags.Instance | BindingFlags.NonPublic)
                    ?.GetValue(page, null)).Bounds;

            // Reads the header rectangle through the non-public HeaderBounds property and insets
            // it by 2 pixels on the left, top and right: header (10,0,80,20) becomes (12,2,76,18).
            return new Rectangle(currentRectangle.X + 2, currentRectangle.Y + 2,
                currentRectangle.Width - 4, currentRectangle.Height - 2);
        }

        /// <summary>
        /// Обработчик события LostFocus редактирования заголовка
        /// </summary>
        /// <param name="sender">Источник событий</param>
        /// <param name="e">Аргумент события</param>
        private void TrackCaptionTextEdit_LostFocus(
            object sender, EventArgs e)
        {
            // Commits the inline rename to the selected page's colouring.
            var page = mainXtraTabControl.SelectedTabPage;
            // The colouring's position, or the sentinel when there is none.
            var index = ActiveTabIndex(page);

            // Окрашивание не найдено
            if (index == NoIndex || index >= array.Count)
                return;

            // Сохранение текста
            array[index].caption = editTrackCaptionTextEdit.Text;
            // Evaluated left to right, so index + 1 is added as a number before the string is
            // joined: index 2 with caption "Red" gives "3 - Red".
            page.Text = index + 1 + tabSeparator[0] + array[index].caption;

            // Hides the overlay only after a commit; when no colouring matches, the editor stays
            // visible.
            editTrackCaptionTextEdit.Visible = false;
        }

        #endregion

        #region Обработчики нажатия кнопок для перемещения и удаления окрашивания

        /// <summary>
        /// Обработчик набора текста.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргумент события.</param>
        private void EditTrackCaptionTextEdit_KeyDown(
            object sender, KeyEventArgs e)
        {
            // Both keys finish editing by moving focus away, which raises LostFocus and commits
            // whatever text the editor holds at that moment.
            switch (e.KeyCode)
            {
                // При нажатии на анter - вернуть фуокус главному окну
                case Keys.Enter:
                    // Focusing the tab control commits the typed text.
                    editTrackCaptionTextEdit.Parent.Focus();
                    // Enter is handled; other keys pass through unchanged.
                    break;

                // При нажатии на эскейп - отменить редактирование
                case Keys.Escape:
                    // Escape looks up the current colouring so the original caption can be
                    // restored.
                    var index = ActiveTabIndex(mainXtraTabControl.SelectedTabPage);

                    // Окрашивание не найдено
                    if (index == NoIndex || index >= array.Count)
                        break;

                    // Переназначение отображаемого текста
                    editTrackCaptionTextEdit.Text = array[index].caption;

                    // The stored caption is put back first, so the commit on LostFocus leaves the
                    // caption unchanged.
                    editTrackCaptionTextEdit.Parent.Focus();
                    // Escape is handled.
                    break;
            }
        }

        /// <summary>
        /// Обработчик изменения текста заголовка
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void EditTrackCaptionTextEdit_EditValueChanged(
            object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Обработчик дополнительной кнопки
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргумент события</param>
        private void DrawablePrmsLookUpEdit_ButtonClick(
            object sender, ButtonPressedEventArgs e)
        {
            // The Delete button clears the parameter; AllowNullInput on this lookup lets the value
            // be null, which SetControlSettings then stores.
            if (e.Button.Kind == ButtonPredefines.Delete)
                ((LookUpEdit) sender).EditValue = null;
        }

        #endregion

        /// <summary>
        /// Вывод отображаемого текста выбранного параметра
        /// </summary>
        private void DrawablePrmsLookUpEdit_CustomDisplayText(
            object sender, CustomDisplayTextEventArgs e)
        {
            // Display text is produced by GridLayoutExtenders.LookUpDisplayText.
            GridLayoutExtenders.LookUpDisplayText(sender, e);
        }

        #endregion

        #region Операции над окрашиваниями

        /// <summary>
        /// Вывод окрашиваний в табы
        /// </summary>
        private void DrawColouring()
        {
            // One page header is set up per colouring, in list order; cards are created later, by
            // the Control overload.
            for (var coloringIndex = 0; coloringIndex < array.Count; coloringIndex++)
                DrawTabPage(mainXtraTabControl, coloringIndex);
        }

        /// <summary>
        /// Нарисовать карточку окрашивания в выбранный tab
        /// </summary>
        /// <param name="tabPage">Страница tab</param>
        /// <param name="index">Индекс страницы tab</param>
        private void DrawTabPage(System.Windows.Forms.Control tabPage, int index)
        {
            // Индекс не может быть больше количества окрашиваний
            if (index >= array.Count) 
                return;

            // Создание панели
            var control = new DeviceDataHandlerGrpIndOptTrackControl(colorDefinedByComboBoxItems, operatorLookUpEditItems,
                    drawableLogicParams, drawableStatuses, array[index].Сolouring)
                {
                    Dock = DockStyle.Fill,
                    Parent = tabPage
                };

            // Отрисовка панели
            tabPage.Controls.Add(control);
        }

        /// <summary>
        /// Вывод карточек окрашивания в вкладки
        /// </summary>
        /// <param name="tabControl">Контейнер табов</param>
        /// <param name="index">Массив окрашивания</param>
        private void DrawTabPage(XtraTabControl tabControl, int index)
        {
            // Appends a page captioned with Removal, then renames the page at index, if one
            // exists.
            tabControl.TabPages.Add(Removal);
            
            // When index is beyond the page count, only the appended page remains.
            if (index >= tabControl.TabPages.Count)
                return;
            
            // Header text is the one-based number and the caption: index 0 with caption "Red"
            // gives "1 - Red".
            tabControl.TabPages[index].Text = $"{index + 1}{tabSeparator[0]}{array[index].caption}";
        }
        
        /// <summary>
        /// Проверка индекса на последний таб
        /// </summary>
        /// <param name="index">Текущий индекс окрашивания</param>
        /// <returns>Последний ли таб страницы</returns>
        private bool IsLastTab(int index)
            => index == mainXtraTabControl.TabPages.Count - 1;

        #endregion
    }
}

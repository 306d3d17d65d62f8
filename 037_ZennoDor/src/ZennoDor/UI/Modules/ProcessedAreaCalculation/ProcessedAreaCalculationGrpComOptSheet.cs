/*
 * A grid-based settings sheet for editing an ordered list of Unit entries, with a preview panel
 * that redraws their trace. GetControlSettings fills the list and captures the element guid, and
 * SetControlSettings writes the list back. SetControlSettings also publishes the computed working
 * width to the properties registry under that guid, so a load must come before a save. The grid is
 * bound directly to the list, so row buttons and the Add button change the list and then refresh
 * the grid. Nearly every grid or preview event ends in ShowTrace, which redraws from the current
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.ProcessedAreaCalculation;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.ProcessedAreaCalculation;

public class ProcessedAreaCalculationGrpComOptSheet : ModuleControl
{
    #region Fields

    /// <summary>
    /// Passed to DrawTrace as the sheet color on every trace.
    /// </summary>
    private const uint defaultSheetColor = 0xFF00FF00;

    /// <summary>
    /// Makes the first Paint build a full trace; later paints only repaint the clipped area.
    /// </summary>
    private bool _firstDraw = true;
    /// <summary>
    /// Set by GetControlSettings and used by SaveSheetWidth to pick the registry element.
    /// </summary>
    private Guid _guid;

    /// <summary>
    /// The grid's data source; the grid holds this instance, so it is changed in place and never
    /// reassigned.
    /// </summary>
    private readonly List<Unit> _units = new();

    private readonly IZennoDor _zennoDor;

    #endregion

    #region Constructors

    /// <summary>
    /// Calling this is a compile error; it skips InitializeComponent and leaves _zennoDor unset.
    /// </summary>
    [Obsolete("Use constructor with parameters", true)]
    public ProcessedAreaCalculationGrpComOptSheet()
    {
    }

    public ProcessedAreaCalculationGrpComOptSheet(IZennoDor shell)
    {
        InitializeComponent();

        _zennoDor = shell;
        // Binding must follow InitializeComponent, which creates gridControl.
        gridControl.DataSource = _units;
    }

    #endregion

    #region Control events

    private void ProcessedAreaCalculationGrpComOptSheet_GetControlSettings(object sender,
                                                                           ControlSettingsEventArgs e)
    {
        // The guid is stored before the type check, so it is kept even when the settings object is
        // not GrpComSettings.
        _guid = e.Guid;

        if (e.SettingsObject is not GrpComSettings settings)
            return;

        // AddRange appends, so entries already in the list stay and a second load adds more after
        // them.
        if (settings.Units != null)
            _units.AddRange(settings.Units);
    }

    private void ProcessedAreaCalculationGrpComOptSheet_SetControlSettings(object sender,
                                                                           ControlSettingsEventArgs e)
    {
        if (e.SettingsObject is not GrpComSettings settings)
            return;

        // ToArray gives the settings their own array, separate from the live list the grid edits.
        settings.Units = _units.ToArray();

        SaveSheetWidth();
    }

    #endregion

    #region Methods

    private void SaveSheetWidth()
    {
        // Stored as a read-only double named WorkingWidth on the SheetProcessing element for
        // _guid.
        var width = _units.GetWorkWidth();

        var propValue = new RegistryProperty("WorkingWidth")
                        {
                            type       = PropType.Double,
                            value      = width,
                            IsReadOnly = true
                        };

        _zennoDor.PropertiesRegistry.SetProps(ElementType.SheetProcessing,
                                                    _guid,
                                                    propValue);
    }


    private void ShowTrace()
    {
        // Each unit is wrapped in a UnitHelper, and the focused row handle is passed along with
        // them.
        previev.DrawTrace(_zennoDor,
                          _units.Select(u => new UnitHelper(u)).ToList(),
                          gridView.FocusedRowHandle,
                          defaultSheetColor);
    }

    private void ProcessedAreaCalculationGrpComOptSheet_CellValueChanged(object                 sender,
                                                                         CellValueChangedEventArgs e)
    {
        // Absolute index 0 is gridColumnUpDown, the unbound button column, so pressing its buttons
        // does not redraw from here.
        if (e.Column.AbsoluteIndex != 0)
            ShowTrace();
    }

    private void ProcessedAreaCalculationGrpComOptSheet_Paint(object          sender,
                                                              PaintEventArgs e)
    {
        // Attached to the preview's Paint, not this control's.
        if (_firstDraw)
        {
            ShowTrace();
            _firstDraw = false;
            return;
        }

        previev.Repaint(e.ClipRectangle);
    }

    private void EndTrimingVoid(object sender,
                                EventArgs e)
    {
        // Attached to the preview's Resize, so the trace is rebuilt for the new size.
        ShowTrace();
    }

    private void GridView1_FocusedRowChanged(object                       sender,
                                             FocusedRowChangedEventArgs e)
    {
        ShowTrace();
    }

    // ReSharper disable once UnusedParameter.Local
    private void ProcessedAreaCalculationGrpComOptSheet_RowCountChanged(object sender,
                                                                        EventArgs e)
    {
        // Fires when Add or Delete changes the row count.
        ShowTrace();
    }

    private void RepositoryItemButtonEdit1_ButtonPressed(object                   sender,
                                                         ButtonPressedEventArgs e)
    {
        // Row handles are used as list indexes, which assumes the grid shows the list in its own
        // order, unsorted and ungrouped.
        var focusedUnit = gridView.GetFocusedRow() as Unit;

        if (focusedUnit == null) return;

        var i = gridView.FocusedRowHandle;
        // Up with i=2 removes index 2 and reinserts it at 1, so focus follows the unit to 1. Down
        // is guarded so the last row stays put.
        switch (e.Button.Kind)
        {
            case ButtonPredefines.Up:
                if (i > 0)
                {
                    _units.RemoveAt(i);
                    _units.Insert(--i,
                                  focusedUnit);
                }

                break;

            case ButtonPredefines.Down:
                if (i < _units.Count - 1)
                {
                    _units.RemoveAt(i);
                    _units.Insert(++i,
                                  focusedUnit);
                }

                break;

            // The editor only has Up, Down and Delete buttons, so these cases are never reached.
            case ButtonPredefines.Plus:
                break;
            case ButtonPredefines.Minus:
                break;
            case ButtonPredefines.Delete:
                _units.RemoveAt(i);
                // Moves focus up when the removed row was last or next to last. With 3 rows,
                // deleting i=2 leaves Count 2, so i becomes 1. Deleting i=1 gives i=0. Deleting
                // the only row gives i=-1.
                if (i >= _units.Count - 1)
                    i--;
                break;
        }

        // List<T> raises no change events, so the grid must be told to reload.
        gridControl.RefreshDataSource();

        // Closes the button editor before focus moves, so it does not stay open on a row that now
        // holds a different unit.
        gridView.CloseEditor();
        gridView.ClearSelection();
        gridView.FocusedRowHandle = i;
        gridView.SelectRow(i);
    }

    private void BarButtonItemAdd_ItemClick(object    sender,
                                            EventArgs e)
    {
        // The new row gets Unit's default values and is not focused.
        _units.Add(new Unit());

        gridControl.RefreshDataSource();
    }

    private void BaseLayoutControl_Load(object sender, EventArgs e)
    {
        // Runs in Load because it needs gridView and barManager1, which InitializeComponent
        // creates.
        GridCopyPasteHelper<Unit>.InitializeCopyPaste(
            GlobalSettings.CommonFields,
            gridView,
            barManager1,
            null,
            null,
            false,
            true);
    }

    private void ColorEdit_ColorChanged(object sender,
                                        EventArgs e)
    {
        // PostEditor commits the picked color to the Unit right away, which raises
        // CellValueChanged and redraws the trace.
        if (((ColorEdit)sender).Parent is not GridControl grid) return;

        var gridView = grid.FocusedView;
        if (gridView == null) return;

        gridView.PostEditor();
    }

    private void RepositoyItemColorEdit1_CustomDisplayText(object                        sender,
                                                           CustomDisplayTextEventArgs e)
    {
        // The color cell shows no text.
        e.DisplayText = string.Empty;
    }

    private void CheckEdit_CheckedChanged(object sender,
                                          EventArgs e)
    {
        if (((CheckEdit)sender).Parent is not GridControl grid) return;

        var gridView = grid.FocusedView;
        if (gridView == null) return;

        // Same immediate commit as for colors, so toggling Active redraws at once.
        gridView.PostEditor();
    }
 
    #endregion

    #region Dispose

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        controlContainer = new LayoutControl();
        previev = new ProcessedAreaCalculationPreview();
        btnAdd = new SimpleButton();
        gridControl = new GridControl();
        gridView = new GridView();
        gridColumnUpDown = new GridColumn();
        repositoryItemButtonEditUpDown = new RepositoryItemButtonEdit();
        gridColumnName = new GridColumn();
        repositoryItemSpinEditWidth = new RepositoryItemSpinEdit();
        gridColumnWidth = new GridColumn();
        repositoryItemSpinEditOffset = new RepositoryItemSpinEdit();
        gridColumnOffset = new GridColumn();
        gridColumnColor = new GridColumn();
        repositoryItemColorEdit1 = new RepositoryItemColorEdit();
        gridColumnActive = new GridColumn();
        repositoryItemCheckEditActive = new RepositoryItemCheckEdit();
        Root = new LayoutControlGroup();
        layoutControlItemGrid = new LayoutControlItem();
        layoutControlBtnAdd = new LayoutControlItem();
        emptySpaceItem1 = new EmptySpaceItem();
        layoutControlPreview = new LayoutControlItem();
        barManager1 = new DevExpress.XtraBars.BarManager(components);
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
        ((System.ComponentModel.ISupportInitialize)controlContainer).BeginInit();
        controlContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditWidth).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditOffset).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemColorEdit1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditActive).BeginInit();
        ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlBtnAdd).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlPreview).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        SuspendLayout();
        // 
        // controlContainer_Fill_Fill_Fill_Convert
        // 
        controlContainer.AllowCustomization = false;
        controlContainer.Controls.Add(previev);
        controlContainer.Controls.Add(btnAdd);
        controlContainer.Controls.Add(gridControl);
        controlContainer.Dock = DockStyle.Fill;
        controlContainer.Location = new Point(0, 0);
        controlContainer.Name = "controlContainer_Fill_Fill_Fill_Convert";
        controlContainer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(858, 323, 250, 350);
        controlContainer.Root = Root;
        controlContainer.Size = new Size(654, 441);
        controlContainer.TabIndex = 40;
        controlContainer.Text = "controlContainer_Fill_Fill_Fill_Convert";
        // 
        // previev
        // 
        previev.BackColor = Color.White;
        previev.BorderStyle = BorderStyle.FixedSingle;
        previev.Location = new Point(2, 260);
        previev.Name = "previev";
        previev.Size = new Size(650, 179);
        previev.TabIndex = 5;
        previev.Paint += ProcessedAreaCalculationGrpComOptSheet_Paint;
        previev.Resize += EndTrimingVoid;
        //
        // SimpleButton
        //
        btnAdd.Location = new Point(2, 2);
        btnAdd.Name = "btnAdd";
        btnAdd.Size = new Size(190, 22);
        btnAdd.TabIndex = 3;
        btnAdd.Text = "Add";
        btnAdd.StyleController = controlContainer;
        btnAdd.Click += BarButtonItemAdd_ItemClick;
        // 
        // gridControl
        // 
        gridControl.Location = new Point(2, 28);
        gridControl.MainView = gridView;
        gridControl.Name = "gridControl";
        gridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemSpinEditWidth, repositoryItemSpinEditOffset, repositoryItemButtonEditUpDown, repositoryItemColorEdit1, repositoryItemCheckEditActive });
        gridControl.Size = new Size(650, 228);
        gridControl.TabIndex = 4;
        gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
        gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
        gridView.Columns.AddRange(new GridColumn[] { gridColumnUpDown, gridColumnName, gridColumnWidth, gridColumnOffset, gridColumnColor, gridColumnActive });
        gridView.GridControl = gridControl;
        gridView.Name = "gridView";
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.FocusedRowChanged += GridView1_FocusedRowChanged;
        gridView.RowCountChanged += ProcessedAreaCalculationGrpComOptSheet_RowCountChanged;
        gridView.CellValueChanged += ProcessedAreaCalculationGrpComOptSheet_CellValueChanged;
        // 
        // gridColumnUpDown
        // 
        gridColumnUpDown.Caption = "";
        gridColumnUpDown.ColumnEdit = repositoryItemButtonEditUpDown;
        gridColumnUpDown.FieldName = "";
        gridColumnUpDown.Name = "gridColumnUpDown";
        gridColumnUpDown.Visible = true;
        gridColumnUpDown.VisibleIndex = 0;
        gridColumnUpDown.Width = 127;
        // 
        // repositoryItemButtonEditUpDown
        // 
        repositoryItemButtonEditUpDown.AutoHeight = false;
        repositoryItemButtonEditUpDown.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Up), new EditorButton(ButtonPredefines.Down), new EditorButton(ButtonPredefines.Delete) });
        repositoryItemButtonEditUpDown.Name = "repositoryItemButtonEditUpDown";
        repositoryItemButtonEditUpDown.ButtonPressed += RepositoryItemButtonEdit1_ButtonPressed;
        // 
        // gridColumnName
        // 
        gridColumnName.Caption = "Package";
        gridColumnName.ColumnEdit = repositoryItemSpinEditWidth;
        gridColumnName.FieldName = "Name";
        gridColumnName.Name = "gridColumnName";
        gridColumnName.Visible = true;
        gridColumnName.VisibleIndex = 1;
        gridColumnName.Width = 127;
        // 
        // repositoryItemSpinEditWidth
        // 
        repositoryItemSpinEditWidth.AutoHeight = false;
        repositoryItemSpinEditWidth.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemSpinEditWidth.DisplayFormat.FormatString = "{0:f2}";
        repositoryItemSpinEditWidth.DisplayFormat.FormatType = FormatType.Numeric;
        repositoryItemSpinEditWidth.EditFormat.FormatString = "{0:f2}";
        repositoryItemSpinEditWidth.EditFormat.FormatType = FormatType.Numeric;
        repositoryItemSpinEditWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        repositoryItemSpinEditWidth.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        repositoryItemSpinEditWidth.Name = "repositoryItemSpinEditWidth";
        // 
        // gridColumnWidth
        // 
        gridColumnWidth.Caption = "Coverage, m";
        gridColumnWidth.ColumnEdit = repositoryItemSpinEditOffset;
        gridColumnWidth.FieldName = "NozzleCount";
        gridColumnWidth.Name = "gridColumnWidth";
        gridColumnWidth.Visible = true;
        gridColumnWidth.VisibleIndex = 2;
        gridColumnWidth.Width = 127;
        // 
        // repositoryItemSpinEditOffset
        // 
        repositoryItemSpinEditOffset.AutoHeight = false;
        repositoryItemSpinEditOffset.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemSpinEditOffset.DisplayFormat.FormatString = "{0:f2}";
        repositoryItemSpinEditOffset.DisplayFormat.FormatType = FormatType.Numeric;
        repositoryItemSpinEditOffset.EditFormat.FormatType = FormatType.Numeric;
        repositoryItemSpinEditOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        repositoryItemSpinEditOffset.Mask.EditMask = "{0:f2}";
        repositoryItemSpinEditOffset.Name = "repositoryItemSpinEditOffset";
        // 
        // gridColumnOffset
        // 
        gridColumnOffset.Caption = "Offset";
        gridColumnOffset.FieldName = "Offset";
        gridColumnOffset.Name = "gridColumnOffset";
        gridColumnOffset.Visible = true;
        gridColumnOffset.VisibleIndex = 3;
        gridColumnOffset.Width = 95;
        // 
        // gridColumnColor
        // 
        gridColumnColor.Caption = "Color";
        gridColumnColor.ColumnEdit = repositoryItemColorEdit1;
        gridColumnColor.FieldName = "Color";
        gridColumnColor.Name = "gridColumnColor";
        gridColumnColor.Visible = true;
        gridColumnColor.VisibleIndex = 4;
        gridColumnColor.Width = 61;
        // 
        // repositoryItemColorEdit1
        // 
        repositoryItemColorEdit1.AutoHeight = false;
        repositoryItemColorEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
        repositoryItemColorEdit1.ShowSystemColors = false;
        repositoryItemColorEdit1.ShowWebColors = false;
        repositoryItemColorEdit1.StoreColorAsInteger = true;
        repositoryItemColorEdit1.CustomDisplayText += RepositoyItemColorEdit1_CustomDisplayText;
        repositoryItemColorEdit1.ColorChanged += ColorEdit_ColorChanged;
        // 
        // gridColumnActive
        // 
        gridColumnActive.Caption = "Active";
        gridColumnActive.ColumnEdit = repositoryItemCheckEditActive;
        gridColumnActive.FieldName = "Active";
        gridColumnActive.Name = "gridColumnActive";
        gridColumnActive.Visible = true;
        gridColumnActive.VisibleIndex = 5;
        gridColumnActive.Width = 108;
        // 
        // repositoryItemCheckEditActive
        // 
        repositoryItemCheckEditActive.AutoHeight = false;
        repositoryItemCheckEditActive.Name = "repositoryItemCheckEditActive";
        repositoryItemCheckEditActive.CheckedChanged += CheckEdit_CheckedChanged;
        // 
        // Root_Convert
        // 
        Root.CustomizationFormText = "Root_Convert";
        Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
        Root.GroupBordersVisible = false;
        Root.Items.AddRange(new BaseLayoutItem[] { layoutControlItemGrid, layoutControlBtnAdd, emptySpaceItem1, layoutControlPreview });
        Root.Name = "Root_Convert";
        Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        Root.Size = new Size(654, 441);
        Root.TextVisible = false;
        // 
        // Grid
        // 
        layoutControlItemGrid.Control = gridControl;
        layoutControlItemGrid.CustomizationFormText = "Grid";
        layoutControlItemGrid.Location = new Point(0, 26);
        layoutControlItemGrid.Name = "Grid";
        layoutControlItemGrid.Size = new Size(654, 232);
        layoutControlItemGrid.TextSize = new Size(0, 0);
        layoutControlItemGrid.TextVisible = false;
        // 
        // layoutControlBtnAdd
        // 
        layoutControlBtnAdd.Control = btnAdd;
        layoutControlBtnAdd.CustomizationFormText = "layoutControlBtnAdd";
        layoutControlBtnAdd.Location = new Point(0, 0);
        layoutControlBtnAdd.MaxSize = new Size(0, 26);
        layoutControlBtnAdd.MinSize = new Size(55, 26);
        layoutControlBtnAdd.Name = "layoutControlBtnAdd";
        layoutControlBtnAdd.Size = new Size(194, 26);
        layoutControlBtnAdd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        layoutControlBtnAdd.TextSize = new Size(0, 0);
        layoutControlBtnAdd.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        emptySpaceItem1.Location = new Point(194, 0);
        emptySpaceItem1.MinSize = new Size(104, 24);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new Size(460, 26);
        emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem1.TextSize = new Size(0, 0);
        // 
        // layoutControlPreview
        // 
        layoutControlPreview.Control = previev;
        layoutControlPreview.CustomizationFormText = "Preview";
        layoutControlPreview.Location = new Point(0, 258);
        layoutControlPreview.Name = "Preview";
        layoutControlPreview.Size = new Size(654, 183);
        layoutControlPreview.TextSize = new Size(0, 0);
        layoutControlPreview.TextVisible = false;
        // 
        // barManager1
        // 
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Size = new Size(654, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 441);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Size = new Size(654, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 0);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Size = new Size(0, 441);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(654, 0);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Size = new Size(0, 441);
        // 
        // ProcessedAreaCalculationGrpComOptSheet
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(controlContainer);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "ProcessedAreaCalculationGrpComOptSheet";
        Size = new Size(654, 441);
        Text = "Tracks";
        GetControlSettings += ProcessedAreaCalculationGrpComOptSheet_GetControlSettings;
        SetControlSettings += ProcessedAreaCalculationGrpComOptSheet_SetControlSettings;
        Load += BaseLayoutControl_Load;
        ((System.ComponentModel.ISupportInitialize)bs).EndInit();
        ((System.ComponentModel.ISupportInitialize)controlContainer).EndInit();
        controlContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditWidth).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditOffset).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemColorEdit1).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditActive).EndInit();
        ((System.ComponentModel.ISupportInitialize)Root).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlBtnAdd).EndInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControlPreview).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
    #endregion

    #region descendand UI

    private IContainer components;

    private LayoutControl controlContainer;

    private LayoutControlGroup Root;

    private GridControl gridControl;
    private GridView gridView;
    private GridColumn gridColumnUpDown;

    private RepositoryItemButtonEdit repositoryItemButtonEditUpDown;

    /// <summary>
    /// Bound to NozzleCount and edited through repositoryItemSpinEditOffset; gridColumnName edits
    /// Name through repositoryItemSpinEditWidth.
    /// </summary>
    private GridColumn gridColumnWidth;

    private RepositoryItemSpinEdit repositoryItemSpinEditOffset;
    private GridColumn gridColumnOffset;

    private SimpleButton btnAdd;
    private LayoutControlItem layoutControlBtnAdd;
    private EmptySpaceItem emptySpaceItem1;

    private LayoutControlItem layoutControlItemGrid;

    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    /// <summary>
    /// The preview that ShowTrace draws into and whose Paint and Resize events drive redraws.
    /// </summary>
    private ProcessedAreaCalculationPreview previev;
    private LayoutControlItem layoutControlPreview;
    private GridColumn gridColumnName;
    private RepositoryItemColorEdit repositoryItemColorEdit1;
    private GridColumn gridColumnColor;
    private RepositoryItemSpinEdit repositoryItemSpinEditWidth;
    private GridColumn gridColumnActive;
    private RepositoryItemCheckEdit repositoryItemCheckEditActive;

    #endregion
}

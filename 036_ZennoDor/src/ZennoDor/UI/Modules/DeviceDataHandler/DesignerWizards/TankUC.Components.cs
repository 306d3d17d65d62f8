/*
 * Builds the whole control tree of the tank settings editor and wires its edit events to handlers
 * kept elsewhere in the partial class. The method runs in four phases, and their order matters:
 * create every field, put each control and its Properties into initialization with layout
 * suspended, set layout and editor options, then end initialization and resume layout. The result
 * is a scrollable panel on the inherited base panel holding two auto-sized group boxes, each
 * stacked from three top-docked rows: a lookup row, an activation row and a limits row. Most rows,
 * spins and labels start hidden or disabled, so the event handlers and the Load handler attached
 * here decide what the user finally sees.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

public partial class TankUC : BasicItemUC
{
    /// <summary>
    /// Assigns every editor field of this partial class and configures the inherited panelLeft,
    /// panelBaseParam, panelMain, ContainerEditParam and lblDataSource. It never creates those
    /// five, so they must already be non-null when this runs, or the first ISupportInitialize cast
    /// throws a NullReferenceException. Call it once per instance; a second call would build a
    /// fresh set of controls and add them to panelBaseParam beside the first set. Event
    /// subscriptions made here point at instance handlers, so the handlers must tolerate being
    /// raised while values are still being set, for example by the EditValue assignments during
    /// this method.
    /// </summary>
    private void InitializeTankControls()
    {
        // Every field is created before any property is set, because later blocks refer to
        // controls declared further down. For example, panelBaseParam adds SettingsScrollPanel,
        // and SettingsScrollPanel adds the two group controls, long before those controls get
        // their own settings. Moving a creation line below its first use would hand a null to
        // Controls.Add.
        MainPanel = new DevExpress.XtraEditors.PanelControl();
        // Controls created from here to ConsumptionAltExprEdit all end up in MainPanel, the limits
        // row of the first group: an enabling check with its lookup, four spin edits on a 2×2
        // grid, their caption labels and two combo boxes that pick a row's mode.
        AdditionalLimitsExpRaisingEdit = new DevExpress.XtraEditors.LookUpEdit();
        IsAdditionalLimitRaisingCheck = new DevExpress.XtraEditors.CheckEdit();
        // SpinEdit is used for every numeric field in this form. Each one's MaxValue is set later
        // through the decimal(int[]) constructor rather than a literal.
        OnLimitOnParkRaisingEdit = new DevExpress.XtraEditors.SpinEdit();
        HeightSpin = new DevExpress.XtraEditors.SpinEdit();
        LengthSpin = new DevExpress.XtraEditors.SpinEdit();
        DepthSpin = new DevExpress.XtraEditors.SpinEdit();
        // LevelLabel and VolumeLabel are column headers over the right and left spin columns of
        // MainPanel (X 285 and X 206). Both start hidden, together with the right column, so at
        // first only the left column shows.
        LevelLabel = new DevExpress.XtraEditors.LabelControl();
        VolumeLabel = new DevExpress.XtraEditors.LabelControl();
        WidthLabel = new DevExpress.XtraEditors.LabelControl();
        HeightLabel = new DevExpress.XtraEditors.LabelControl();
        SensorLabel = new DevExpress.XtraEditors.LabelControl();
        // The two ComboBoxEdit fields get no items in this method. Their lists have to be filled
        // elsewhere before a user selection can raise the SelectedIndexChanged handlers attached
        // below.
        ConsumptionExprEdit = new DevExpress.XtraEditors.ComboBoxEdit();
        ConsumptionAltExprEdit = new DevExpress.XtraEditors.ComboBoxEdit();
        // TopPanel receives the controls from here to CapacityLabel: the activation-period spin, a
        // lookup, a duration spin with its label, a right-aligned caption and a check box. It
        // becomes the middle row of the first group.
        TopPanel = new DevExpress.XtraEditors.PanelControl();
        LoweringSpin = new DevExpress.XtraEditors.SpinEdit();
        LoweringSpinLabel = new DevExpress.XtraEditors.LabelControl();
        RaisingLabel = new DevExpress.XtraEditors.LabelControl();
        TolerantRaisingLookUp = new DevExpress.XtraEditors.LookUpEdit();
        TolerantCheck = new DevExpress.XtraEditors.CheckEdit();
        CapacitySpin = new DevExpress.XtraEditors.SpinEdit();
        CapacityLabel = new DevExpress.XtraEditors.LabelControl();
        // SecondaryPanel is the top row of the first group. It holds the type lookup plus a
        // day-count spin, its label and a unit caption, and all three of those start hidden.
        SecondaryPanel = new DevExpress.XtraEditors.PanelControl();
        LoweringUnitLabel = new DevExpress.XtraEditors.LabelControl();
        DetectionTypeLookUp = new DevExpress.XtraEditors.LookUpEdit();
        CalibrationSpin = new DevExpress.XtraEditors.SpinEdit();
        UnitLabel = new DevExpress.XtraEditors.LabelControl();
        // ReversePanel and the controls up to ExpressionAltCombo repeat MainPanel's layout control
        // for control, at the same coordinates and sizes. They become the limits row of the second
        // group, RaisingGroup.
        ReversePanel = new DevExpress.XtraEditors.PanelControl();
        AdditionalLimitsExpLoweringEdit = new DevExpress.XtraEditors.LookUpEdit();
        AltReverseCheck = new DevExpress.XtraEditors.CheckEdit();
        OffsetSpin = new DevExpress.XtraEditors.SpinEdit();
        OnLimitInMovingLoweringEdit = new DevExpress.XtraEditors.SpinEdit();
        OffLimitOnParkLoweringEdit = new DevExpress.XtraEditors.SpinEdit();
        OffLimitInMovingLoweringEdit = new DevExpress.XtraEditors.SpinEdit();
        ThresholdLabel = new DevExpress.XtraEditors.LabelControl();
        TimeoutLabel = new DevExpress.XtraEditors.LabelControl();
        OffsetLabel = new DevExpress.XtraEditors.LabelControl();
        ScaleLabel = new DevExpress.XtraEditors.LabelControl();
        UnitsLabel = new DevExpress.XtraEditors.LabelControl();
        LimitTypeMovingLoweringCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        ExpressionAltCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        // GroupPanel repeats TopPanel's layout for the second group. Its lookup and spins report
        // to OnSecondGroupValueChanged rather than OnFirstGroupValueChanged.
        GroupPanel = new DevExpress.XtraEditors.PanelControl();
        RaisingSpin = new DevExpress.XtraEditors.SpinEdit();
        RaisingSpinLabel = new DevExpress.XtraEditors.LabelControl();
        TolerantLoweringLookUp = new DevExpress.XtraEditors.LookUpEdit();
        LoweringLabel = new DevExpress.XtraEditors.LabelControl();
        AltTolerantCheck = new DevExpress.XtraEditors.CheckEdit();
        DelaySpin = new DevExpress.XtraEditors.SpinEdit();
        DelayLabel = new DevExpress.XtraEditors.LabelControl();
        // SubPanel repeats SecondaryPanel's layout for the second group. Its type lookup shares
        // the OnTypeLookUpChanged handler with DetectionTypeLookUp.
        SubPanel = new DevExpress.XtraEditors.PanelControl();
        RaisingUnitLabel = new DevExpress.XtraEditors.LabelControl();
        DetectionTypeAltLookUp = new DevExpress.XtraEditors.LookUpEdit();
        DetectionTypeLabel = new DevExpress.XtraEditors.LabelControl();
        CorrectionSpin = new DevExpress.XtraEditors.SpinEdit();
        CorrectionLabel = new DevExpress.XtraEditors.LabelControl();
        ValueLabel = new DevExpress.XtraEditors.LabelControl();
        // AltSignCheck and SignCheck are placed straight on panelBaseParam, outside the scrollable
        // area. Both start hidden and are set up below as one radio pair.
        AltSignCheck = new DevExpress.XtraEditors.CheckEdit();
        SignCheck = new DevExpress.XtraEditors.CheckEdit();
        SignLabel = new DevExpress.XtraEditors.LabelControl();
        // ValueOrReestrPopupContainer is a type of this program. It is placed on panelBaseParam at
        // X 105 on the same row as the radio pair, and starts hidden.
        TankVolumePopupContainer = new ValueOrReestrPopupContainer();
        // Each group box is auto-sized and stacks three top-docked panels. Windows Forms docks
        // children starting from the last one added, so the panel added last sits on top. In
        // RaisingGroup, SubPanel (added last) lands at Y 23, GroupPanel at 23 + 67 = 90 and
        // ReversePanel at 90 + 57 = 147, which are the Location values written below. A hidden
        // docked panel takes no space, so with only SubPanel visible the auto-sized group shrinks
        // to hold just that row.
        RaisingGroup = new DevExpress.XtraEditors.GroupControl();
        LoweringGroup = new DevExpress.XtraEditors.GroupControl();
        // SettingsScrollPanel holds both groups and scrolls them when the groups' auto-sized
        // height is greater than its 574-pixel height. LoweringGroup, added last, docks first at Y
        // 0 with height 270, and RaisingGroup follows at Y 270.
        SettingsScrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
        // RefuelLabel and RefuelObjectEdit form one hidden caption and lookup row at Y 92 on
        // panelBaseParam, just below the radio pair and above the scroll panel, which starts at Y
        // 100.
        RefuelLabel = new DevExpress.XtraEditors.LabelControl();
        RefuelObjectEdit = new DevExpress.XtraEditors.LookUpEdit();
        ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
        ((Control)panelBaseParam).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)MainPanel).BeginInit();
        ((Control)MainPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)AdditionalLimitsExpRaisingEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)IsAdditionalLimitRaisingCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)OnLimitOnParkRaisingEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)HeightSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)LengthSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)DepthSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ConsumptionExprEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ConsumptionAltExprEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)TopPanel).BeginInit();
        ((Control)TopPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)LoweringSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)TolerantRaisingLookUp.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)TolerantCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)CapacitySpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryPanel).BeginInit();
        ((Control)SecondaryPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)DetectionTypeLookUp.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)CalibrationSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ReversePanel).BeginInit();
        ((Control)ReversePanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)AdditionalLimitsExpLoweringEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)AltReverseCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)OffsetSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)OnLimitInMovingLoweringEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)OffLimitOnParkLoweringEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)OffLimitInMovingLoweringEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)LimitTypeMovingLoweringCombo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)ExpressionAltCombo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)GroupPanel).BeginInit();
        ((Control)GroupPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)RaisingSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)TolerantLoweringLookUp.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)AltTolerantCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)DelaySpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)SubPanel).BeginInit();
        ((Control)SubPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)DetectionTypeAltLookUp.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)CorrectionSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)AltSignCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)SignCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)TankVolumePopupContainer.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)RaisingGroup).BeginInit();
        ((Control)RaisingGroup).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)LoweringGroup).BeginInit();
        ((Control)LoweringGroup).SuspendLayout();
        ((Control)SettingsScrollPanel).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)RefuelObjectEdit.Properties).BeginInit();
        // The user control's own layout is suspended last, after every child and every Properties
        // object has entered initialization. EndInit and ResumeLayout run in the same nesting at
        // the end of the method, and the top-level ResumeLayout comes last of all. While a
        // component is between BeginInit and EndInit it can defer work that depends on several
        // properties, so the order of the property assignments below matters less than it would
        // otherwise. The SetChildIndex calls on panelBaseParam each move one control to index 0 in
        // turn, so the last one moved, SettingsScrollPanel, ends frontmost, followed by
        // ContainerEditParam, TankVolumePopupContainer and the rest in reverse order of the calls.
        SuspendLayout();
        // 
        // panelLeft
        // 
        ((Control)panelLeft).Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        ((Control)panelLeft).Size = new System.Drawing.Size(107, 674);
        ((Control)panelLeft).Visible = false;
        // 
        // panelBaseParam
        // 
        ((Control)panelBaseParam).Controls.Add(SettingsScrollPanel);
        ((Control)panelBaseParam).Controls.Add(TankVolumePopupContainer);
        ((Control)panelBaseParam).Controls.Add(AltSignCheck);
        ((Control)panelBaseParam).Controls.Add(ValueLabel);
        ((Control)panelBaseParam).Controls.Add(CorrectionLabel);
        ((Control)panelBaseParam).Controls.Add(SignLabel);
        ((Control)panelBaseParam).Controls.Add(RefuelLabel);
        ((Control)panelBaseParam).Controls.Add(RefuelObjectEdit);
        ((Control)panelBaseParam).Controls.Add(SignCheck);
        ((Control)panelBaseParam).Dock = System.Windows.Forms.DockStyle.Fill;
        ((Control)panelBaseParam).Location = new System.Drawing.Point(107, 0);
        ((Control)panelBaseParam).Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        ((Control)panelBaseParam).Size = new System.Drawing.Size(761, 674);
        ((Control)panelBaseParam).Controls.SetChildIndex(lblDataSource, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(SignCheck, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(RefuelObjectEdit, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(RefuelLabel, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(SignLabel, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(CorrectionLabel, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(ValueLabel, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(AltSignCheck, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(TankVolumePopupContainer, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(ContainerEditParam, 0);
        ((Control)panelBaseParam).Controls.SetChildIndex(SettingsScrollPanel, 0);
        // 
        // panelMain
        // 
        ((Control)panelMain).Dock = System.Windows.Forms.DockStyle.Right;
        ((Control)panelMain).Location = new System.Drawing.Point(844, 0);
        ((Control)panelMain).Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        ((Control)panelMain).Size = new System.Drawing.Size(24, 674);
        ((Control)panelMain).Visible = false;
        // 
        // ContainerEditParam
        // 
        ((Control)ContainerEditParam).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        ((Control)ContainerEditParam).Location = new System.Drawing.Point(7, 35);
        ((Control)ContainerEditParam).Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        ((Control)ContainerEditParam).Size = new System.Drawing.Size(411, 20);
        // 
        // lblDataSource
        // 
        ((Control)lblDataSource).Visible = false;
        // 
        // MainPanel
        // 
        MainPanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)MainPanel).Controls.Add(AdditionalLimitsExpRaisingEdit);
        ((Control)MainPanel).Controls.Add(IsAdditionalLimitRaisingCheck);
        ((Control)MainPanel).Controls.Add(OnLimitOnParkRaisingEdit);
        ((Control)MainPanel).Controls.Add(HeightSpin);
        ((Control)MainPanel).Controls.Add(LengthSpin);
        ((Control)MainPanel).Controls.Add(DepthSpin);
        ((Control)MainPanel).Controls.Add(LevelLabel);
        ((Control)MainPanel).Controls.Add(VolumeLabel);
        ((Control)MainPanel).Controls.Add(WidthLabel);
        ((Control)MainPanel).Controls.Add(HeightLabel);
        ((Control)MainPanel).Controls.Add(SensorLabel);
        ((Control)MainPanel).Controls.Add(ConsumptionExprEdit);
        ((Control)MainPanel).Controls.Add(ConsumptionAltExprEdit);
        ((Control)MainPanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)MainPanel).Location = new System.Drawing.Point(2, 147);
        ((Control)MainPanel).Margin = new System.Windows.Forms.Padding(0);
        ((Control)MainPanel).Name = "rho";
        ((Control)MainPanel).Size = new System.Drawing.Size(750, 121);
        ((Control)MainPanel).TabIndex = 7;
        ((Control)MainPanel).Visible = false;
        // 
        // AdditionalLimitsExpRaisingEdit
        // 
        ((Control)AdditionalLimitsExpRaisingEdit).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)AdditionalLimitsExpRaisingEdit).Enabled = false;
        ((Control)AdditionalLimitsExpRaisingEdit).Location = new System.Drawing.Point(206, 1);
        ((Control)AdditionalLimitsExpRaisingEdit).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)AdditionalLimitsExpRaisingEdit).Name = "rdl";
        // Adds the drop-down arrow button. The lookup starts disabled, and nothing in this method
        // enables it, so the button only responds after a handler sets Enabled.
        AdditionalLimitsExpRaisingEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // A single column bound to the field "Text", 23 pixels wide, with no header. Whatever list
        // is later set as the data source has to expose a property of that name, or the drop-down
        // rows show nothing.
        AdditionalLimitsExpRaisingEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // The list shows the "Text" field, and the "Value" field set a few lines down becomes the
        // editor's EditValue. With NullText empty, an unset or unmatched value shows as a blank
        // box rather than a placeholder.
        AdditionalLimitsExpRaisingEdit.Properties.DisplayMember = "Text";
        ((RepositoryItem)AdditionalLimitsExpRaisingEdit.Properties).NullText = "";
        // With footer, header and grid lines all turned off, the popup is a plain list of
        // captions. The lower group's copy of this lookup uses the same three settings.
        AdditionalLimitsExpRaisingEdit.Properties.ShowFooter = false;
        AdditionalLimitsExpRaisingEdit.Properties.ShowHeader = false;
        AdditionalLimitsExpRaisingEdit.Properties.ShowLines = false;
        ((RepositoryItemLookUpEditBase)AdditionalLimitsExpRaisingEdit.Properties).ValueMember = "Value";
        ((Control)AdditionalLimitsExpRaisingEdit).Size = new System.Drawing.Size(528, 20);
        ((Control)AdditionalLimitsExpRaisingEdit).TabIndex = 12;
        // 
        // IsAdditionalLimitRaisingCheck
        // 
        ((Control)IsAdditionalLimitRaisingCheck).Location = new System.Drawing.Point(12, 1);
        ((Control)IsAdditionalLimitRaisingCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)IsAdditionalLimitRaisingCheck).Name = "den";
        ((RepositoryItemCheckEdit)IsAdditionalLimitRaisingCheck.Properties).Caption = "Переливать любые емкости";
        ((Control)IsAdditionalLimitRaisingCheck).Size = new System.Drawing.Size(202, 20);
        ((Control)IsAdditionalLimitRaisingCheck).TabIndex = 11;
        // Toggling this check box is the only hook this method provides for the adjacent lookup,
        // AdditionalLimitsExpRaisingEdit, which is created disabled. Whatever enabling rule
        // applies lives in OnAdditionalRaisingChanged.
        IsAdditionalLimitRaisingCheck.CheckedChanged += new System.EventHandler(OnAdditionalRaisingChanged);
        // 
        // OnLimitOnParkRaisingEdit
        // 
        ((BaseEdit)OnLimitOnParkRaisingEdit).EditValue = 1000m;
        ((Control)OnLimitOnParkRaisingEdit).Enabled = false;
        ((Control)OnLimitOnParkRaisingEdit).Location = new System.Drawing.Point(285, 81);
        ((Control)OnLimitOnParkRaisingEdit).Margin = new System.Windows.Forms.Padding(0);
        ((Control)OnLimitOnParkRaisingEdit).Name = "rea";
        ((RepositoryItemButtonEdit)OnLimitOnParkRaisingEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)OnLimitOnParkRaisingEdit.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)OnLimitOnParkRaisingEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
        // The decimal(int[]) constructor takes {low, mid, high, flags} words. Here {9999999, 0, 0,
        // 0} gives low = 9999999, mid = high = 0 and flags 0 (positive, scale 0), which is exactly
        // 9,999,999. The starting EditValue of 1000 lies well inside that bound.
        OnLimitOnParkRaisingEdit.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)OnLimitOnParkRaisingEdit).Size = new System.Drawing.Size(74, 20);
        ((Control)OnLimitOnParkRaisingEdit).TabIndex = 10;
        ((Control)OnLimitOnParkRaisingEdit).Visible = false;
        // 
        // HeightSpin
        // 
        ((BaseEdit)HeightSpin).EditValue = 1000m;
        ((Control)HeightSpin).Enabled = false;
        ((Control)HeightSpin).Location = new System.Drawing.Point(285, 53);
        ((Control)HeightSpin).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)HeightSpin).Name = "rdz";
        ((RepositoryItemButtonEdit)HeightSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)HeightSpin.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)HeightSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // Same 9,999,999 bound as above. HeightSpin is both disabled and hidden, like
        // OnLimitOnParkRaisingEdit in the right column.
        HeightSpin.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)HeightSpin).Size = new System.Drawing.Size(74, 20);
        ((Control)HeightSpin).TabIndex = 9;
        ((Control)HeightSpin).Visible = false;
        // 
        // LengthSpin
        // 
        ((BaseEdit)LengthSpin).EditValue = 1000m;
        ((Control)LengthSpin).Enabled = false;
        ((Control)LengthSpin).Location = new System.Drawing.Point(206, 81);
        ((Control)LengthSpin).Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        ((Control)LengthSpin).Name = "reb";
        ((RepositoryItemButtonEdit)LengthSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)LengthSpin.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)LengthSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // Unlike the right-column spins, LengthSpin is never hidden, only disabled. It stays
        // visible but read-only at X 206, Y 81 until some handler enables it.
        LengthSpin.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)LengthSpin).Size = new System.Drawing.Size(74, 20);
        ((Control)LengthSpin).TabIndex = 8;
        // 
        // DepthSpin
        // 
        ((BaseEdit)DepthSpin).EditValue = 1000m;
        ((Control)DepthSpin).Enabled = false;
        ((Control)DepthSpin).Location = new System.Drawing.Point(206, 53);
        ((Control)DepthSpin).Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
        ((Control)DepthSpin).Name = "rdy";
        ((RepositoryItemButtonEdit)DepthSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)DepthSpin.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)DepthSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // DepthSpin completes the visible-but-disabled left column at Y 53, the row shared with
        // ConsumptionExprEdit. Its TabIndex of 2 puts it early in MainPanel's tab order, ahead of
        // the combos (6 and 7).
        DepthSpin.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)DepthSpin).Size = new System.Drawing.Size(74, 20);
        ((Control)DepthSpin).TabIndex = 2;
        // 
        // LevelLabel
        // 
        ((Control)LevelLabel).Location = new System.Drawing.Point(285, 31);
        ((Control)LevelLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)LevelLabel).Name = "rbq";
        ((Control)LevelLabel).Size = new System.Drawing.Size(18, 13);
        ((Control)LevelLabel).TabIndex = 5;
        ((Control)LevelLabel).Text = "до:";
        ((Control)LevelLabel).Visible = false;
        // 
        // VolumeLabel
        // 
        ((Control)VolumeLabel).Location = new System.Drawing.Point(206, 31);
        ((Control)VolumeLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)VolumeLabel).Name = "rdw";
        ((Control)VolumeLabel).Size = new System.Drawing.Size(20, 13);
        ((Control)VolumeLabel).TabIndex = 4;
        ((Control)VolumeLabel).Text = "от:";
        ((Control)VolumeLabel).Visible = false;
        // 
        // WidthLabel
        // 
        ((Control)WidthLabel).Location = new System.Drawing.Point(12, 84);
        ((Control)WidthLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)WidthLabel).Name = "reh";
        ((Control)WidthLabel).Size = new System.Drawing.Size(42, 13);
        ((Control)WidthLabel).TabIndex = 3;
        ((Control)WidthLabel).Text = "Периоды";
        // 
        // HeightLabel
        // 
        ((Control)HeightLabel).Location = new System.Drawing.Point(12, 57);
        ((Control)HeightLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)HeightLabel).Name = "rky";
        ((Control)HeightLabel).Size = new System.Drawing.Size(51, 13);
        ((Control)HeightLabel).TabIndex = 2;
        ((Control)HeightLabel).Text = "Ограничения";
        // 
        // SensorLabel
        // 
        ((Control)SensorLabel).Location = new System.Drawing.Point(77, 31);
        ((Control)SensorLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)SensorLabel).Name = "";
        ((Control)SensorLabel).Size = new System.Drawing.Size(59, 13);
        ((Control)SensorLabel).TabIndex = 1;
        ((Control)SensorLabel).Text = "последние:";
        // 
        // ConsumptionExprEdit
        // 
        ((Control)ConsumptionExprEdit).Location = new System.Drawing.Point(77, 53);
        ((Control)ConsumptionExprEdit).Margin = new System.Windows.Forms.Padding(0, 0, 10, 5);
        ((Control)ConsumptionExprEdit).Name = "reg";
        ((RepositoryItemButtonEdit)ConsumptionExprEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        ((RepositoryItemPopupBaseAutoSearchEdit)ConsumptionExprEdit.Properties).PopupSizeable = true;
        ((RepositoryItemButtonEdit)ConsumptionExprEdit.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((Control)ConsumptionExprEdit).Size = new System.Drawing.Size(119, 20);
        ((Control)ConsumptionExprEdit).TabIndex = 6;
        // ConsumptionExprEdit sits on row Y 53, the row of DepthSpin and HeightSpin. Changing its
        // selection calls UpdateMovingRaisingLimitsEnabled. The editor style set just above blocks
        // free typing, so only the list can change the value.
        ConsumptionExprEdit.SelectedIndexChanged += new System.EventHandler(UpdateMovingRaisingLimitsEnabled);
        // 
        // ConsumptionAltExprEdit
        // 
        ((Control)ConsumptionAltExprEdit).Location = new System.Drawing.Point(77, 81);
        ((Control)ConsumptionAltExprEdit).Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
        ((Control)ConsumptionAltExprEdit).Name = "rep";
        ((RepositoryItemButtonEdit)ConsumptionAltExprEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        ((RepositoryItemPopupBaseAutoSearchEdit)ConsumptionAltExprEdit.Properties).PopupSizeable = true;
        ((RepositoryItemButtonEdit)ConsumptionAltExprEdit.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((Control)ConsumptionAltExprEdit).Size = new System.Drawing.Size(119, 20);
        ((Control)ConsumptionAltExprEdit).TabIndex = 7;
        // ConsumptionAltExprEdit sits on row Y 81 next to LengthSpin and OnLimitOnParkRaisingEdit,
        // and reports to UpdateParkRaisingLimitsEnabled. Like the combo above, it has no items
        // until they are filled elsewhere.
        ConsumptionAltExprEdit.SelectedIndexChanged += new System.EventHandler(UpdateParkRaisingLimitsEnabled);
        // 
        // TopPanel
        // 
        TopPanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)TopPanel).Controls.Add(LoweringSpin);
        ((Control)TopPanel).Controls.Add(LoweringSpinLabel);
        ((Control)TopPanel).Controls.Add(RaisingLabel);
        ((Control)TopPanel).Controls.Add(TolerantRaisingLookUp);
        ((Control)TopPanel).Controls.Add(TolerantCheck);
        ((Control)TopPanel).Controls.Add(CapacitySpin);
        ((Control)TopPanel).Controls.Add(CapacityLabel);
        ((Control)TopPanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)TopPanel).Location = new System.Drawing.Point(2, 90);
        ((Control)TopPanel).Margin = new System.Windows.Forms.Padding(0);
        ((Control)TopPanel).Name = "";
        ((Control)TopPanel).Size = new System.Drawing.Size(750, 57);
        ((Control)TopPanel).TabIndex = 5;
        ((Control)TopPanel).Visible = false;
        // 
        // LoweringSpin
        // 
        ((Control)LoweringSpin).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        ((BaseEdit)LoweringSpin).EditValue = 600m;
        ((Control)LoweringSpin).Location = new System.Drawing.Point(671, 1);
        ((Control)LoweringSpin).Margin = new System.Windows.Forms.Padding(0);
        ((Control)LoweringSpin).Name = "rkj";
        ((RepositoryItemButtonEdit)LoweringSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)LoweringSpin.Properties).Mask.EditMask = "hh:mm";
        ((RepositoryItemTextEdit)LoweringSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        ((RepositoryItemTextEdit)LoweringSpin.Properties).MaxLength = 3;
        // The range is 10 to 600, and the starting EditValue of 600 sits at the top of it.
        // MaxLength 3 fits this, since the largest allowed value, 600, has three digits.
        LoweringSpin.Properties.MaxValue = new decimal(new int[]
{600, 0, 0, 0});
        // The lower bound of 10 means a typed value below 10 is not accepted. The matching
        // RaisingSpin in the second group uses the same 10–600 range.
        LoweringSpin.Properties.MinValue = new decimal(new int[]
{10, 0, 0, 0});
        ((Control)LoweringSpin).Size = new System.Drawing.Size(63, 20);
        ((Control)LoweringSpin).TabIndex = 16;
        // 
        // LoweringSpinLabel
        // 
        ((Control)LoweringSpinLabel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        // AutoSizeMode None keeps the label at a fixed 58×23 instead of fitting its text. Placed
        // at X 613, it ends exactly at 613 + 58 = 671, where LoweringSpin begins, and both are
        // anchored right so they move together when the panel widens.
        LoweringSpinLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)LoweringSpinLabel).Location = new System.Drawing.Point(613, 1);
        ((Control)LoweringSpinLabel).Margin = new System.Windows.Forms.Padding(9, 0, 0, 5);
        ((Control)LoweringSpinLabel).Name = "rke";
        ((Control)LoweringSpinLabel).Size = new System.Drawing.Size(58, 23);
        ((Control)LoweringSpinLabel).TabIndex = 15;
        ((Control)LoweringSpinLabel).Text = "продолж.";
        // 
        // RaisingLabel
        // 
        ((Control)RaisingLabel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        // Far alignment pushes the text to the label's right edge, at X 520 + 84 = 604, next to
        // the duration caption at X 613. No Text is set in this method, so the label stays blank
        // until code elsewhere fills it.
        RaisingLabel.Appearance.Options.UseTextOptions = true;
        RaisingLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        // A fixed size is needed here so the right alignment has a width to align within. An
        // auto-sized label would shrink to its text, and the alignment would have no visible
        // effect.
        RaisingLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)RaisingLabel).Enabled = false;
        ((Control)RaisingLabel).Location = new System.Drawing.Point(520, 1);
        ((Control)RaisingLabel).Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
        ((Control)RaisingLabel).Name = "rlw";
        ((Control)RaisingLabel).Size = new System.Drawing.Size(84, 23);
        ((Control)RaisingLabel).TabIndex = 14;
        // 
        // TolerantRaisingLookUp
        // 
        ((Control)TolerantRaisingLookUp).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)TolerantRaisingLookUp).Location = new System.Drawing.Point(130, 1);
        ((Control)TolerantRaisingLookUp).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)TolerantRaisingLookUp).Name = "";
        ((RepositoryItemTextEdit)TolerantRaisingLookUp.Properties).AllowNullInput = DefaultBoolean.False;
        ((RepositoryItemButtonEdit)TolerantRaisingLookUp.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // AllowNullInput False, set above, stops the user from clearing this lookup to null with
        // the keyboard, so once a value is chosen it stays set. It reports to
        // OnFirstGroupValueChanged, as do CapacitySpin and CalibrationSpin.
        TolerantRaisingLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // Uses the same "Text"/"Value" field convention as every lookup in this form. This copy
        // leaves ShowLines unset, unlike the two limits lookups.
        TolerantRaisingLookUp.Properties.DisplayMember = "Text";
        ((RepositoryItem)TolerantRaisingLookUp.Properties).NullText = "";
        // At 292 pixels wide from X 130, the box ends at 422, just left of CapacitySpin at X 431.
        // It is anchored left and right, so it widens when the panel grows.
        TolerantRaisingLookUp.Properties.ShowFooter = false;
        TolerantRaisingLookUp.Properties.ShowHeader = false;
        ((RepositoryItemLookUpEditBase)TolerantRaisingLookUp.Properties).ValueMember = "Value";
        ((Control)TolerantRaisingLookUp).Size = new System.Drawing.Size(292, 20);
        ((Control)TolerantRaisingLookUp).TabIndex = 13;
        ((BaseEdit)TolerantRaisingLookUp).EditValueChanged += new System.EventHandler(OnFirstGroupValueChanged);
        // 
        // TolerantCheck
        // 
        ((Control)TolerantCheck).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)TolerantCheck).Location = new System.Drawing.Point(12, 25);
        ((Control)TolerantCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)TolerantCheck).Name = "rku";
        ((RepositoryItemCheckEdit)TolerantCheck.Properties).Caption = "Переливать в любую емкость";
        ((Control)TolerantCheck).Size = new System.Drawing.Size(585, 20);
        ((Control)TolerantCheck).TabIndex = 12;
        // 
        // CapacitySpin
        // 
        ((Control)CapacitySpin).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        ((BaseEdit)CapacitySpin).EditValue = 0m;
        ((Control)CapacitySpin).Location = new System.Drawing.Point(431, 1);
        ((Control)CapacitySpin).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)CapacitySpin).Name = "";
        ((RepositoryItemButtonEdit)CapacitySpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)CapacitySpin.Properties).Mask.EditMask = "hh:mm";
        ((RepositoryItemTextEdit)CapacitySpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // Upper bound 20 with a starting value of 0. No MinValue is set in this method. Changes
        // from this spin go to the same handler as the lookup and CalibrationSpin in this group.
        CapacitySpin.Properties.MaxValue = new decimal(new int[]
{20, 0, 0, 0});
        ((Control)CapacitySpin).Size = new System.Drawing.Size(84, 20);
        ((Control)CapacitySpin).TabIndex = 1;
        ((BaseEdit)CapacitySpin).EditValueChanged += new System.EventHandler(OnFirstGroupValueChanged);
        // 
        // CapacityLabel
        // 
        CapacityLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)CapacityLabel).Location = new System.Drawing.Point(12, 0);
        ((Control)CapacityLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)CapacityLabel).Name = "rfs";
        ((Control)CapacityLabel).Size = new System.Drawing.Size(112, 23);
        ((Control)CapacityLabel).TabIndex = 0;
        ((Control)CapacityLabel).Text = "Период активации";
        // 
        // SecondaryPanel
        // 
        SecondaryPanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)SecondaryPanel).Controls.Add(LoweringUnitLabel);
        ((Control)SecondaryPanel).Controls.Add(DetectionTypeLookUp);
        ((Control)SecondaryPanel).Controls.Add(CalibrationSpin);
        ((Control)SecondaryPanel).Controls.Add(UnitLabel);
        ((Control)SecondaryPanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)SecondaryPanel).Location = new System.Drawing.Point(2, 23);
        ((Control)SecondaryPanel).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)SecondaryPanel).Name = "gdy";
        ((Control)SecondaryPanel).Size = new System.Drawing.Size(750, 67);
        ((Control)SecondaryPanel).TabIndex = 6;
        // 
        // LoweringUnitLabel
        // 
        LoweringUnitLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)LoweringUnitLabel).Enabled = false;
        ((Control)LoweringUnitLabel).Location = new System.Drawing.Point(222, 37);
        ((Control)LoweringUnitLabel).Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
        ((Control)LoweringUnitLabel).Name = "rln";
        ((Control)LoweringUnitLabel).Size = new System.Drawing.Size(84, 23);
        ((Control)LoweringUnitLabel).TabIndex = 15;
        ((Control)LoweringUnitLabel).Visible = false;
        // 
        // DetectionTypeLookUp
        // 
        ((Control)DetectionTypeLookUp).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)DetectionTypeLookUp).Location = new System.Drawing.Point(12, 9);
        ((Control)DetectionTypeLookUp).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)DetectionTypeLookUp).Name = "rds";
        ((RepositoryItemButtonEdit)DetectionTypeLookUp.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // The type lookup fills the top row, 723 pixels wide from X 12 to 735, and is anchored to
        // stretch. Its EditValueChanged goes to OnTypeLookUpChanged, which DetectionTypeAltLookUp
        // also uses, so that handler receives events from both groups' type lookups.
        DetectionTypeLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // The displayed "Text" and stored "Value" fields follow the form-wide convention. A
        // PopupFormMinSize of 23×0 lets the popup be very narrow while still sizing to its
        // content.
        DetectionTypeLookUp.Properties.DisplayMember = "Text";
        ((RepositoryItem)DetectionTypeLookUp.Properties).NullText = "";
        ((RepositoryItemPopupBase)DetectionTypeLookUp.Properties).PopupFormMinSize = new System.Drawing.Size(23, 0);
        // The header and footer are hidden, but ShowLines is left unset here, unlike the limits
        // lookups.
        DetectionTypeLookUp.Properties.ShowFooter = false;
        DetectionTypeLookUp.Properties.ShowHeader = false;
        ((RepositoryItemLookUpEditBase)DetectionTypeLookUp.Properties).ValueMember = "Value";
        ((Control)DetectionTypeLookUp).Size = new System.Drawing.Size(723, 20);
        ((Control)DetectionTypeLookUp).TabIndex = 3;
        ((BaseEdit)DetectionTypeLookUp).EditValueChanged += new System.EventHandler(OnTypeLookUpChanged);
        // 
        // CalibrationSpin
        // 
        ((BaseEdit)CalibrationSpin).EditValue = 5m;
        ((Control)CalibrationSpin).Location = new System.Drawing.Point(130, 37);
        ((Control)CalibrationSpin).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)CalibrationSpin).Name = "ren";
        ((RepositoryItem)CalibrationSpin.Properties).Appearance.Options.UseTextOptions = true;
        ((RepositoryItem)CalibrationSpin.Properties).Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        ((RepositoryItemButtonEdit)CalibrationSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        ((RepositoryItem)CalibrationSpin.Properties).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        ((RepositoryItemTextEdit)CalibrationSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        ((Control)CalibrationSpin).Size = new System.Drawing.Size(84, 20);
        ((Control)CalibrationSpin).TabIndex = 1;
        ((Control)CalibrationSpin).Visible = false;
        ((BaseEdit)CalibrationSpin).EditValueChanged += new System.EventHandler(OnFirstGroupValueChanged);
        // 
        // UnitLabel
        // 
        UnitLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)UnitLabel).Location = new System.Drawing.Point(12, 37);
        ((Control)UnitLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)UnitLabel).Name = "rct";
        ((Control)UnitLabel).Size = new System.Drawing.Size(112, 23);
        ((Control)UnitLabel).TabIndex = 0;
        ((Control)UnitLabel).Text = "Количество дней";
        ((Control)UnitLabel).Visible = false;
        // 
        // ReversePanel
        // 
        ReversePanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)ReversePanel).Controls.Add(AdditionalLimitsExpLoweringEdit);
        ((Control)ReversePanel).Controls.Add(AltReverseCheck);
        ((Control)ReversePanel).Controls.Add(OffsetSpin);
        ((Control)ReversePanel).Controls.Add(OnLimitInMovingLoweringEdit);
        ((Control)ReversePanel).Controls.Add(OffLimitOnParkLoweringEdit);
        ((Control)ReversePanel).Controls.Add(OffLimitInMovingLoweringEdit);
        ((Control)ReversePanel).Controls.Add(ThresholdLabel);
        ((Control)ReversePanel).Controls.Add(TimeoutLabel);
        ((Control)ReversePanel).Controls.Add(OffsetLabel);
        ((Control)ReversePanel).Controls.Add(ScaleLabel);
        ((Control)ReversePanel).Controls.Add(UnitsLabel);
        ((Control)ReversePanel).Controls.Add(LimitTypeMovingLoweringCombo);
        ((Control)ReversePanel).Controls.Add(ExpressionAltCombo);
        ((Control)ReversePanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)ReversePanel).Location = new System.Drawing.Point(2, 147);
        ((Control)ReversePanel).Margin = new System.Windows.Forms.Padding(0);
        ((Control)ReversePanel).Name = "rkw";
        ((Control)ReversePanel).Size = new System.Drawing.Size(750, 120);
        ((Control)ReversePanel).TabIndex = 10;
        ((Control)ReversePanel).Visible = false;
        // 
        // AdditionalLimitsExpLoweringEdit
        // 
        ((Control)AdditionalLimitsExpLoweringEdit).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)AdditionalLimitsExpLoweringEdit).Enabled = false;
        ((Control)AdditionalLimitsExpLoweringEdit).Location = new System.Drawing.Point(206, 1);
        ((Control)AdditionalLimitsExpLoweringEdit).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)AdditionalLimitsExpLoweringEdit).Name = "rla";
        // Same drop-down button as the first group's limits lookup. This lookup is also created
        // disabled, and its enabling is tied to AltReverseCheck through
        // OnAdditionalLoweringChanged.
        AdditionalLimitsExpLoweringEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // One 23-pixel "Text" column, the same as its counterpart in MainPanel.
        AdditionalLimitsExpLoweringEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // "Text" is shown and "Value" is stored. NullText is set to an empty string right after.
        AdditionalLimitsExpLoweringEdit.Properties.DisplayMember = "Text";
        ((RepositoryItem)AdditionalLimitsExpLoweringEdit.Properties).NullText = "";
        // The popup is a plain list, with footer, header and lines hidden.
        AdditionalLimitsExpLoweringEdit.Properties.ShowFooter = false;
        AdditionalLimitsExpLoweringEdit.Properties.ShowHeader = false;
        AdditionalLimitsExpLoweringEdit.Properties.ShowLines = false;
        ((RepositoryItemLookUpEditBase)AdditionalLimitsExpLoweringEdit.Properties).ValueMember = "Value";
        ((Control)AdditionalLimitsExpLoweringEdit).Size = new System.Drawing.Size(528, 20);
        ((Control)AdditionalLimitsExpLoweringEdit).TabIndex = 12;
        // 
        // AltReverseCheck
        // 
        ((Control)AltReverseCheck).Location = new System.Drawing.Point(12, 1);
        ((Control)AltReverseCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)AltReverseCheck).Name = "reo";
        ((RepositoryItemCheckEdit)AltReverseCheck.Properties).Caption = "Переливать любые емкости";
        ((Control)AltReverseCheck).Size = new System.Drawing.Size(172, 20);
        ((Control)AltReverseCheck).TabIndex = 11;
        // This check box is 172 pixels wide, where its MainPanel counterpart is 202. Toggling it
        // raises OnAdditionalLoweringChanged, the second group's counterpart of
        // OnAdditionalRaisingChanged.
        AltReverseCheck.CheckedChanged += new System.EventHandler(OnAdditionalLoweringChanged);
        // 
        // OffsetSpin
        // 
        ((BaseEdit)OffsetSpin).EditValue = 1000m;
        ((Control)OffsetSpin).Enabled = false;
        ((Control)OffsetSpin).Location = new System.Drawing.Point(285, 81);
        ((Control)OffsetSpin).Margin = new System.Windows.Forms.Padding(0);
        ((Control)OffsetSpin).Name = "rmw";
        ((RepositoryItemButtonEdit)OffsetSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)OffsetSpin.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)OffsetSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // The right column (X 285) of ReversePanel starts hidden and disabled, as it does in
        // MainPanel. The bound is again 9,999,999, built through the same {low, 0, 0, 0} decimal
        // form.
        OffsetSpin.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)OffsetSpin).Size = new System.Drawing.Size(74, 20);
        ((Control)OffsetSpin).TabIndex = 10;
        ((Control)OffsetSpin).Visible = false;
        // 
        // OnLimitInMovingLoweringEdit
        // 
        ((BaseEdit)OnLimitInMovingLoweringEdit).EditValue = 1000m;
        ((Control)OnLimitInMovingLoweringEdit).Enabled = false;
        ((Control)OnLimitInMovingLoweringEdit).Location = new System.Drawing.Point(285, 53);
        ((Control)OnLimitInMovingLoweringEdit).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)OnLimitInMovingLoweringEdit).Name = "";
        ((RepositoryItemButtonEdit)OnLimitInMovingLoweringEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)OnLimitInMovingLoweringEdit.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)OnLimitInMovingLoweringEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
        // The top-right spin of this row is hidden, like its HeightSpin counterpart in MainPanel.
        OnLimitInMovingLoweringEdit.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)OnLimitInMovingLoweringEdit).Size = new System.Drawing.Size(74, 20);
        ((Control)OnLimitInMovingLoweringEdit).TabIndex = 9;
        ((Control)OnLimitInMovingLoweringEdit).Visible = false;
        // 
        // OffLimitOnParkLoweringEdit
        // 
        ((BaseEdit)OffLimitOnParkLoweringEdit).EditValue = 1000m;
        ((Control)OffLimitOnParkLoweringEdit).Enabled = false;
        ((Control)OffLimitOnParkLoweringEdit).Location = new System.Drawing.Point(206, 81);
        ((Control)OffLimitOnParkLoweringEdit).Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        ((Control)OffLimitOnParkLoweringEdit).Name = "rmg";
        ((RepositoryItemButtonEdit)OffLimitOnParkLoweringEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)OffLimitOnParkLoweringEdit.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)OffLimitOnParkLoweringEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
        // This spin stays visible but disabled at X 206, Y 81, on the row of ExpressionAltCombo.
        OffLimitOnParkLoweringEdit.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)OffLimitOnParkLoweringEdit).Size = new System.Drawing.Size(74, 20);
        ((Control)OffLimitOnParkLoweringEdit).TabIndex = 8;
        // 
        // OffLimitInMovingLoweringEdit
        // 
        ((BaseEdit)OffLimitInMovingLoweringEdit).EditValue = 1000m;
        ((Control)OffLimitInMovingLoweringEdit).Enabled = false;
        ((Control)OffLimitInMovingLoweringEdit).Location = new System.Drawing.Point(206, 53);
        ((Control)OffLimitInMovingLoweringEdit).Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
        ((Control)OffLimitInMovingLoweringEdit).Name = "";
        ((RepositoryItemButtonEdit)OffLimitInMovingLoweringEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)OffLimitInMovingLoweringEdit.Properties).Mask.EditMask = "dd.MM.yyyy";
        ((RepositoryItemTextEdit)OffLimitInMovingLoweringEdit.Properties).Mask.UseMaskAsDisplayFormat = true;
        // This is the visible, disabled top-left spin of the row, sharing row Y 53 with
        // LimitTypeMovingLoweringCombo.
        OffLimitInMovingLoweringEdit.Properties.MaxValue = new decimal(new int[]
{9999999, 0, 0, 0});
        ((Control)OffLimitInMovingLoweringEdit).Size = new System.Drawing.Size(74, 20);
        ((Control)OffLimitInMovingLoweringEdit).TabIndex = 2;
        // 
        // ThresholdLabel
        // 
        ((Control)ThresholdLabel).Location = new System.Drawing.Point(285, 31);
        ((Control)ThresholdLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)ThresholdLabel).Name = "rer";
        ((Control)ThresholdLabel).Size = new System.Drawing.Size(18, 13);
        ((Control)ThresholdLabel).TabIndex = 5;
        ((Control)ThresholdLabel).Text = "до:";
        ((Control)ThresholdLabel).Visible = false;
        // 
        // TimeoutLabel
        // 
        ((Control)TimeoutLabel).Location = new System.Drawing.Point(206, 31);
        ((Control)TimeoutLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)TimeoutLabel).Name = "";
        ((Control)TimeoutLabel).Size = new System.Drawing.Size(20, 13);
        ((Control)TimeoutLabel).TabIndex = 4;
        ((Control)TimeoutLabel).Text = "от:";
        ((Control)TimeoutLabel).Visible = false;
        // 
        // OffsetLabel
        // 
        ((Control)OffsetLabel).Location = new System.Drawing.Point(12, 84);
        ((Control)OffsetLabel).Margin = new System.Windows.Forms.Padding(0);
        ((Control)OffsetLabel).Name = "ras";
        ((Control)OffsetLabel).Size = new System.Drawing.Size(42, 13);
        ((Control)OffsetLabel).TabIndex = 3;
        ((Control)OffsetLabel).Text = "Периоды";
        // 
        // ScaleLabel
        // 
        ((Control)ScaleLabel).Location = new System.Drawing.Point(12, 57);
        ((Control)ScaleLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)ScaleLabel).Name = "rnv";
        ((Control)ScaleLabel).Size = new System.Drawing.Size(51, 13);
        ((Control)ScaleLabel).TabIndex = 2;
        ((Control)ScaleLabel).Text = "Ограничения";
        // 
        // UnitsLabel
        // 
        ((Control)UnitsLabel).Location = new System.Drawing.Point(77, 31);
        ((Control)UnitsLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)UnitsLabel).Name = "";
        ((Control)UnitsLabel).Size = new System.Drawing.Size(68, 13);
        ((Control)UnitsLabel).TabIndex = 1;
        ((Control)UnitsLabel).Text = "качественные:";
        // 
        // LimitTypeMovingLoweringCombo
        // 
        ((Control)LimitTypeMovingLoweringCombo).Location = new System.Drawing.Point(77, 53);
        ((Control)LimitTypeMovingLoweringCombo).Margin = new System.Windows.Forms.Padding(0, 0, 10, 5);
        ((Control)LimitTypeMovingLoweringCombo).Name = "";
        ((RepositoryItemButtonEdit)LimitTypeMovingLoweringCombo.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        ((RepositoryItemPopupBaseAutoSearchEdit)LimitTypeMovingLoweringCombo.Properties).PopupSizeable = true;
        ((RepositoryItemButtonEdit)LimitTypeMovingLoweringCombo.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((Control)LimitTypeMovingLoweringCombo).Size = new System.Drawing.Size(119, 20);
        ((Control)LimitTypeMovingLoweringCombo).TabIndex = 6;
        // The second group's combo on row Y 53. Its selection changes go to
        // UpdateMovingLoweringLimitsEnabled.
        LimitTypeMovingLoweringCombo.SelectedIndexChanged += new System.EventHandler(UpdateMovingLoweringLimitsEnabled);
        // 
        // ExpressionAltCombo
        // 
        ((Control)ExpressionAltCombo).Location = new System.Drawing.Point(77, 81);
        ((Control)ExpressionAltCombo).Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
        ((Control)ExpressionAltCombo).Name = "rkz";
        ((RepositoryItemButtonEdit)ExpressionAltCombo.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        ((RepositoryItemPopupBaseAutoSearchEdit)ExpressionAltCombo.Properties).PopupSizeable = true;
        ((RepositoryItemButtonEdit)ExpressionAltCombo.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((Control)ExpressionAltCombo).Size = new System.Drawing.Size(119, 20);
        ((Control)ExpressionAltCombo).TabIndex = 7;
        // The combo on row Y 81, which reports to UpdateParkLoweringLimitsEnabled. Text entry is
        // disabled, so only list items, filled elsewhere, can select a value.
        ExpressionAltCombo.SelectedIndexChanged += new System.EventHandler(UpdateParkLoweringLimitsEnabled);
        // 
        // GroupPanel
        // 
        GroupPanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)GroupPanel).Controls.Add(RaisingSpin);
        ((Control)GroupPanel).Controls.Add(RaisingSpinLabel);
        ((Control)GroupPanel).Controls.Add(TolerantLoweringLookUp);
        ((Control)GroupPanel).Controls.Add(LoweringLabel);
        ((Control)GroupPanel).Controls.Add(AltTolerantCheck);
        ((Control)GroupPanel).Controls.Add(DelaySpin);
        ((Control)GroupPanel).Controls.Add(DelayLabel);
        ((Control)GroupPanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)GroupPanel).Location = new System.Drawing.Point(2, 90);
        ((Control)GroupPanel).Margin = new System.Windows.Forms.Padding(0);
        ((Control)GroupPanel).Name = "";
        ((Control)GroupPanel).Size = new System.Drawing.Size(750, 57);
        ((Control)GroupPanel).TabIndex = 8;
        ((Control)GroupPanel).Visible = false;
        // 
        // RaisingSpin
        // 
        ((Control)RaisingSpin).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        ((BaseEdit)RaisingSpin).EditValue = 600m;
        ((Control)RaisingSpin).Location = new System.Drawing.Point(671, 1);
        ((Control)RaisingSpin).Margin = new System.Windows.Forms.Padding(0);
        ((Control)RaisingSpin).Name = "rlt";
        ((RepositoryItemButtonEdit)RaisingSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)RaisingSpin.Properties).Mask.EditMask = "hh:mm";
        ((RepositoryItemTextEdit)RaisingSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        ((RepositoryItemTextEdit)RaisingSpin.Properties).MaxLength = 3;
        // Starts at 600, the top of its range, just as LoweringSpin does in the first group.
        RaisingSpin.Properties.MaxValue = new decimal(new int[]
{600, 0, 0, 0});
        // The minimum of 10 matches LoweringSpin's lower bound.
        RaisingSpin.Properties.MinValue = new decimal(new int[]
{10, 0, 0, 0});
        ((Control)RaisingSpin).Size = new System.Drawing.Size(63, 20);
        ((Control)RaisingSpin).TabIndex = 17;
        // 
        // RaisingSpinLabel
        // 
        ((Control)RaisingSpinLabel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        // Fixed at 58×23 from X 613, so it ends at 671, where RaisingSpin starts. The two stay
        // aligned because both are anchored top-right.
        RaisingSpinLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)RaisingSpinLabel).Location = new System.Drawing.Point(613, 1);
        ((Control)RaisingSpinLabel).Margin = new System.Windows.Forms.Padding(9, 0, 0, 5);
        ((Control)RaisingSpinLabel).Name = "";
        ((Control)RaisingSpinLabel).Size = new System.Drawing.Size(58, 23);
        ((Control)RaisingSpinLabel).TabIndex = 16;
        ((Control)RaisingSpinLabel).Text = "продолж.";
        // 
        // TolerantLoweringLookUp
        // 
        ((Control)TolerantLoweringLookUp).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)TolerantLoweringLookUp).Location = new System.Drawing.Point(130, 1);
        ((Control)TolerantLoweringLookUp).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)TolerantLoweringLookUp).Name = "rnt";
        ((RepositoryItemTextEdit)TolerantLoweringLookUp.Properties).AllowNullInput = DefaultBoolean.False;
        ((RepositoryItemButtonEdit)TolerantLoweringLookUp.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // This lookup disallows null input, like TolerantRaisingLookUp. It reports to
        // OnSecondGroupValueChanged, together with DelaySpin and CorrectionSpin.
        TolerantLoweringLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // Uses the same "Text" display and "Value" storage fields as the first group's lookup.
        TolerantLoweringLookUp.Properties.DisplayMember = "Text";
        ((RepositoryItem)TolerantLoweringLookUp.Properties).NullText = "";
        // The header and footer are hidden, and lines are left at their default.
        TolerantLoweringLookUp.Properties.ShowFooter = false;
        TolerantLoweringLookUp.Properties.ShowHeader = false;
        ((RepositoryItemLookUpEditBase)TolerantLoweringLookUp.Properties).ValueMember = "Value";
        ((Control)TolerantLoweringLookUp).Size = new System.Drawing.Size(292, 20);
        ((Control)TolerantLoweringLookUp).TabIndex = 15;
        ((BaseEdit)TolerantLoweringLookUp).EditValueChanged += new System.EventHandler(OnSecondGroupValueChanged);
        // 
        // LoweringLabel
        // 
        ((Control)LoweringLabel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        // Right-aligned caption whose text is not set in this method. It is disabled from the
        // start.
        LoweringLabel.Appearance.Options.UseTextOptions = true;
        LoweringLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        // A fixed size gives the Far alignment room to act within the label's 84-pixel width.
        LoweringLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)LoweringLabel).Enabled = false;
        ((Control)LoweringLabel).Location = new System.Drawing.Point(520, 1);
        ((Control)LoweringLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)LoweringLabel).Name = "rku";
        ((Control)LoweringLabel).Size = new System.Drawing.Size(84, 23);
        ((Control)LoweringLabel).TabIndex = 14;
        // 
        // AltTolerantCheck
        // 
        ((Control)AltTolerantCheck).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)AltTolerantCheck).Location = new System.Drawing.Point(12, 25);
        ((Control)AltTolerantCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)AltTolerantCheck).Name = "rem";
        ((RepositoryItemCheckEdit)AltTolerantCheck.Properties).Caption = "Переливать в любую емкость";
        ((Control)AltTolerantCheck).Size = new System.Drawing.Size(585, 20);
        ((Control)AltTolerantCheck).TabIndex = 13;
        // 
        // DelaySpin
        // 
        ((Control)DelaySpin).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        ((BaseEdit)DelaySpin).EditValue = 0m;
        ((Control)DelaySpin).Location = new System.Drawing.Point(431, 1);
        ((Control)DelaySpin).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)DelaySpin).Name = "";
        ((RepositoryItemButtonEdit)DelaySpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton()});
        ((RepositoryItemTextEdit)DelaySpin.Properties).Mask.EditMask = "hh:mm";
        ((RepositoryItemTextEdit)DelaySpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        // Upper bound 20 with a starting value of 0, mirroring CapacitySpin. Value changes go to
        // OnSecondGroupValueChanged.
        DelaySpin.Properties.MaxValue = new decimal(new int[]
{20, 0, 0, 0});
        ((Control)DelaySpin).Size = new System.Drawing.Size(84, 20);
        ((Control)DelaySpin).TabIndex = 1;
        ((BaseEdit)DelaySpin).EditValueChanged += new System.EventHandler(OnSecondGroupValueChanged);
        // 
        // DelayLabel
        // 
        DelayLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)DelayLabel).Location = new System.Drawing.Point(12, 0);
        ((Control)DelayLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)DelayLabel).Name = "rab";
        ((Control)DelayLabel).Size = new System.Drawing.Size(112, 23);
        ((Control)DelayLabel).TabIndex = 0;
        ((Control)DelayLabel).Text = "Период активации";
        // 
        // SubPanel
        // 
        SubPanel.BorderStyle = BorderStyles.NoBorder;
        ((Control)SubPanel).Controls.Add(RaisingUnitLabel);
        ((Control)SubPanel).Controls.Add(DetectionTypeAltLookUp);
        ((Control)SubPanel).Controls.Add(DetectionTypeLabel);
        ((Control)SubPanel).Controls.Add(CorrectionSpin);
        ((Control)SubPanel).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)SubPanel).Location = new System.Drawing.Point(2, 23);
        ((Control)SubPanel).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)SubPanel).Name = "rki";
        ((Control)SubPanel).Size = new System.Drawing.Size(750, 67);
        ((Control)SubPanel).TabIndex = 9;
        // 
        // RaisingUnitLabel
        // 
        RaisingUnitLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)RaisingUnitLabel).Enabled = false;
        ((Control)RaisingUnitLabel).Location = new System.Drawing.Point(222, 38);
        ((Control)RaisingUnitLabel).Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
        ((Control)RaisingUnitLabel).Name = "";
        ((Control)RaisingUnitLabel).Size = new System.Drawing.Size(84, 23);
        ((Control)RaisingUnitLabel).TabIndex = 16;
        ((Control)RaisingUnitLabel).Visible = false;
        // 
        // DetectionTypeAltLookUp
        // 
        ((Control)DetectionTypeAltLookUp).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)DetectionTypeAltLookUp).Location = new System.Drawing.Point(12, 9);
        ((Control)DetectionTypeAltLookUp).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)DetectionTypeAltLookUp).Name = "rkl";
        ((RepositoryItemButtonEdit)DetectionTypeAltLookUp.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // The second group's type lookup spans the row at the same 723-pixel width. It shares
        // OnTypeLookUpChanged with DetectionTypeLookUp.
        DetectionTypeAltLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)}
        );
        // Follows the same "Text"/"Value" binding as every other lookup in this form.
        DetectionTypeAltLookUp.Properties.DisplayMember = "Text";
        ((RepositoryItem)DetectionTypeAltLookUp.Properties).NullText = "";
        ((RepositoryItemPopupBase)DetectionTypeAltLookUp.Properties).PopupFormMinSize = new System.Drawing.Size(23, 0);
        // Header and footer hidden. The popup minimum width of 23, set just above, matches
        // DetectionTypeLookUp's.
        DetectionTypeAltLookUp.Properties.ShowFooter = false;
        DetectionTypeAltLookUp.Properties.ShowHeader = false;
        ((RepositoryItemLookUpEditBase)DetectionTypeAltLookUp.Properties).ValueMember = "Value";
        ((Control)DetectionTypeAltLookUp).Size = new System.Drawing.Size(723, 20);
        ((Control)DetectionTypeAltLookUp).TabIndex = 3;
        ((BaseEdit)DetectionTypeAltLookUp).EditValueChanged += new System.EventHandler(OnTypeLookUpChanged);
        // 
        // DetectionTypeLabel
        // 
        DetectionTypeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)DetectionTypeLabel).Location = new System.Drawing.Point(12, 37);
        ((Control)DetectionTypeLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)DetectionTypeLabel).Name = "rbn";
        ((Control)DetectionTypeLabel).Size = new System.Drawing.Size(112, 23);
        ((Control)DetectionTypeLabel).TabIndex = 0;
        ((Control)DetectionTypeLabel).Text = "Количество дней";
        ((Control)DetectionTypeLabel).Visible = false;
        // 
        // CorrectionSpin
        // 
        ((BaseEdit)CorrectionSpin).EditValue = 5m;
        ((Control)CorrectionSpin).Location = new System.Drawing.Point(130, 38);
        ((Control)CorrectionSpin).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)CorrectionSpin).Name = "rmr";
        ((RepositoryItem)CorrectionSpin.Properties).Appearance.Options.UseTextOptions = true;
        ((RepositoryItem)CorrectionSpin.Properties).Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        ((RepositoryItemButtonEdit)CorrectionSpin.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        ((RepositoryItem)CorrectionSpin.Properties).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
        ((RepositoryItemTextEdit)CorrectionSpin.Properties).Mask.UseMaskAsDisplayFormat = true;
        ((Control)CorrectionSpin).Size = new System.Drawing.Size(84, 20);
        ((Control)CorrectionSpin).TabIndex = 1;
        ((Control)CorrectionSpin).Visible = false;
        ((BaseEdit)CorrectionSpin).EditValueChanged += new System.EventHandler(OnSecondGroupValueChanged);
        // 
        // CorrectionLabel
        // 
        ((Control)CorrectionLabel).Location = new System.Drawing.Point(8, 12);
        ((Control)CorrectionLabel).Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
        ((Control)CorrectionLabel).Name = "rgz";
        ((Control)CorrectionLabel).Size = new System.Drawing.Size(29, 13);
        ((Control)CorrectionLabel).TabIndex = 4;
        ((Control)CorrectionLabel).Text = "Танки:";
        // 
        // ValueLabel
        // 
        ((Control)ValueLabel).Location = new System.Drawing.Point(9, 68);
        ((Control)ValueLabel).Name = "ran";
        ((Control)ValueLabel).Size = new System.Drawing.Size(64, 13);
        ((Control)ValueLabel).TabIndex = 12;
        ((Control)ValueLabel).Text = "Коэффициент";
        ((Control)ValueLabel).Visible = false;
        // 
        // AltSignCheck
        // 
        ((BaseEdit)AltSignCheck).EditValue = true;
        ((Control)AltSignCheck).Location = new System.Drawing.Point(188, 65);
        ((Control)AltSignCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)AltSignCheck).Name = "rhh";
        ((RepositoryItemCheckEdit)AltSignCheck.Properties).Caption = "Танк поставщика";
        // Radio style makes this check box act as one option of an exclusive pair rather than an
        // independent toggle.
        AltSignCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        // AltSignCheck and SignCheck both use RadioGroupIndex 0, so checking one clears the other.
        // AltSignCheck's EditValue of true makes it the option selected at start.
        AltSignCheck.Properties.RadioGroupIndex = 0;
        ((Control)AltSignCheck).Size = new System.Drawing.Size(97, 20);
        ((Control)AltSignCheck).TabIndex = 10;
        ((Control)AltSignCheck).Visible = false;
        // 
        // SignCheck
        // 
        ((Control)SignCheck).Location = new System.Drawing.Point(292, 65);
        ((Control)SignCheck).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)SignCheck).Name = "";
        ((RepositoryItemCheckEdit)SignCheck.Properties).Caption = "Танк пользователя";
        // Radio style pairs this option with AltSignCheck.
        SignCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        // Sharing group 0 keeps exactly one of the two checked once a choice is made. TabStop
        // false, set below, makes keyboard Tab skip this option.
        SignCheck.Properties.RadioGroupIndex = 0;
        ((Control)SignCheck).Size = new System.Drawing.Size(126, 20);
        ((Control)SignCheck).TabIndex = 11;
        ((BaseEdit)SignCheck).TabStop = false;
        ((Control)SignCheck).Visible = false;
        // 
        // SignLabel
        // 
        ((Control)SignLabel).Location = new System.Drawing.Point(9, 68);
        ((Control)SignLabel).Name = "";
        ((Control)SignLabel).Size = new System.Drawing.Size(80, 13);
        ((Control)SignLabel).TabIndex = 10;
        ((Control)SignLabel).Text = "Коэффициент:";
        ((Control)SignLabel).Visible = false;
        // 
        // TankVolumePopupContainer
        // 
        ((Control)TankVolumePopupContainer).Location = new System.Drawing.Point(105, 66);
        ((Control)TankVolumePopupContainer).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)TankVolumePopupContainer).Name = "";
        ((RepositoryItemButtonEdit)TankVolumePopupContainer.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // IsFloat is turned off on the popup container's properties.
        TankVolumePopupContainer.Properties.IsFloat = false;
        // The upper bound of 9,999,999 is given as a double here. It matches the decimal MaxValue
        // used on the spin edits.
        TankVolumePopupContainer.Properties.MaxValue = 9999999d;
        // The lower bound is 1, so the range set on this container runs from 1 to 9,999,999.
        TankVolumePopupContainer.Properties.MinValue = 1d;
        ((RepositoryItemPopupBase)TankVolumePopupContainer.Properties).PopupFormSize = new System.Drawing.Size(205, 210);
        // The popup's close button is turned off, and the popup form size is fixed at 205×210.
        TankVolumePopupContainer.Properties.ShowPopupCloseButton = false;
        ((Control)TankVolumePopupContainer).Size = new System.Drawing.Size(117, 20);
        ((Control)TankVolumePopupContainer).TabIndex = 13;
        ((Control)TankVolumePopupContainer).Visible = false;
        // 
        // RaisingGroup
        // 
        RaisingGroup.AutoSize = true;
        ((Control)RaisingGroup).Controls.Add(ReversePanel);
        ((Control)RaisingGroup).Controls.Add(GroupPanel);
        ((Control)RaisingGroup).Controls.Add(SubPanel);
        ((Control)RaisingGroup).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)RaisingGroup).Location = new System.Drawing.Point(0, 270);
        ((Control)RaisingGroup).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)RaisingGroup).Name = "";
        ((Control)RaisingGroup).Size = new System.Drawing.Size(754, 269);
        ((Control)RaisingGroup).TabIndex = 13;
        ((Control)RaisingGroup).Text = "2. Танки";
        // 
        // LoweringGroup
        // 
        LoweringGroup.AutoSize = true;
        ((Control)LoweringGroup).Controls.Add(MainPanel);
        ((Control)LoweringGroup).Controls.Add(TopPanel);
        ((Control)LoweringGroup).Controls.Add(SecondaryPanel);
        ((Control)LoweringGroup).Dock = System.Windows.Forms.DockStyle.Top;
        ((Control)LoweringGroup).Location = new System.Drawing.Point(0, 0);
        ((Control)LoweringGroup).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)LoweringGroup).Name = "";
        ((Control)LoweringGroup).Size = new System.Drawing.Size(754, 270);
        ((Control)LoweringGroup).TabIndex = 12;
        ((Control)LoweringGroup).Text = "1. Заправка операторов";
        // 
        // SettingsScrollPanel
        // 
        ((Control)SettingsScrollPanel).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ((Control)SettingsScrollPanel).Controls.Add(RaisingGroup);
        ((Control)SettingsScrollPanel).Controls.Add(LoweringGroup);
        ((Control)SettingsScrollPanel).Location = new System.Drawing.Point(4, 100);
        ((Control)SettingsScrollPanel).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)SettingsScrollPanel).Name = "rkt";
        ((Control)SettingsScrollPanel).Size = new System.Drawing.Size(754, 574);
        ((Control)SettingsScrollPanel).TabIndex = 14;
        ((Control)SettingsScrollPanel).Visible = false;
        // 
        // RefuelLabel
        // 
        RefuelLabel.AutoSizeMode = LabelAutoSizeMode.None;
        ((Control)RefuelLabel).Location = new System.Drawing.Point(9, 92);
        ((Control)RefuelLabel).Name = "rmd";
        ((Control)RefuelLabel).Size = new System.Drawing.Size(173, 20);
        ((Control)RefuelLabel).TabIndex = 12;
        ((Control)RefuelLabel).Text = "Дочерний шаблон:";
        ((Control)RefuelLabel).Visible = false;
        // 
        // RefuelObjectEdit
        // 
        ((Control)RefuelObjectEdit).Location = new System.Drawing.Point(188, 92);
        ((Control)RefuelObjectEdit).Name = "rga";
        ((RepositoryItemButtonEdit)RefuelObjectEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        // This lookup uses the two-argument LookUpColumnInfo constructor, so its "Text" column
        // keeps the default width instead of the 23 pixels given elsewhere.
        RefuelObjectEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
{
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")}
        );
        // Follows the "Text" display and "Value" storage convention. It stays hidden with its
        // label until code elsewhere shows it.
        RefuelObjectEdit.Properties.DisplayMember = "Text";
        ((RepositoryItem)RefuelObjectEdit.Properties).NullText = "";
        // A minimum popup width of 23 lets the list size itself to the items placed in it.
        RefuelObjectEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
        // Header and footer are hidden, leaving a bare list of names.
        RefuelObjectEdit.Properties.ShowFooter = false;
        RefuelObjectEdit.Properties.ShowHeader = false;
        ((RepositoryItemLookUpEditBase)RefuelObjectEdit.Properties).ValueMember = "Value";
        ((Control)RefuelObjectEdit).Size = new System.Drawing.Size(230, 20);
        ((Control)RefuelObjectEdit).TabIndex = 13;
        ((Control)RefuelObjectEdit).Visible = false;
        // 
        // TankUC
        // 
        base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        // With Dpi scaling and a design base of 96×96, Windows Forms scales sizes by the ratio of
        // the current DPI to 96. At 144 DPI the factor is 1.5, so the 922×695 control becomes
        // about 1383×1043.
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        // Outer margin of the user control itself. The inherited panels' margins are set
        // separately above.
        base.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
        base.Name = "TankUC";
        // This is the design size. At run time the host container can resize the control, and the
        // anchored and docked children follow it.
        base.Size = new System.Drawing.Size(922, 695);
        // The Load event is routed to OnDetectionTypeChanged, so that handler runs once the
        // control is first loaded, after all the hidden and disabled states set in this method are
        // in place.
        base.Load += new System.EventHandler(OnDetectionTypeChanged);
        ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
        ((Control)panelBaseParam).ResumeLayout(false);
        ((Control)panelBaseParam).PerformLayout();
        ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
        ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)MainPanel).EndInit();
        ((Control)MainPanel).ResumeLayout(false);
        ((Control)MainPanel).PerformLayout();
        ((System.ComponentModel.ISupportInitialize)AdditionalLimitsExpRaisingEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)IsAdditionalLimitRaisingCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)OnLimitOnParkRaisingEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)HeightSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)LengthSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)DepthSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)ConsumptionExprEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)ConsumptionAltExprEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)TopPanel).EndInit();
        ((Control)TopPanel).ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)LoweringSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)TolerantRaisingLookUp.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)TolerantCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)CapacitySpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryPanel).EndInit();
        ((Control)SecondaryPanel).ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)DetectionTypeLookUp.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)CalibrationSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)ReversePanel).EndInit();
        ((Control)ReversePanel).ResumeLayout(false);
        ((Control)ReversePanel).PerformLayout();
        ((System.ComponentModel.ISupportInitialize)AdditionalLimitsExpLoweringEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)AltReverseCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)OffsetSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)OnLimitInMovingLoweringEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)OffLimitOnParkLoweringEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)OffLimitInMovingLoweringEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)LimitTypeMovingLoweringCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)ExpressionAltCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)GroupPanel).EndInit();
        ((Control)GroupPanel).ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)RaisingSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)TolerantLoweringLookUp.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)AltTolerantCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)DelaySpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)SubPanel).EndInit();
        ((Control)SubPanel).ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)DetectionTypeAltLookUp.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)CorrectionSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)AltSignCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)SignCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)TankVolumePopupContainer.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)RaisingGroup).EndInit();
        ((Control)RaisingGroup).ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)LoweringGroup).EndInit();
        ((Control)LoweringGroup).ResumeLayout(false);
        ((Control)SettingsScrollPanel).ResumeLayout(false);
        ((Control)SettingsScrollPanel).PerformLayout();
        ((System.ComponentModel.ISupportInitialize)RefuelObjectEdit.Properties).EndInit();
        // ResumeLayout(false) lifts the suspension without forcing an immediate layout.
        // panelBaseParam, MainPanel, ReversePanel and SettingsScrollPanel get an explicit
        // PerformLayout just above; the other panels and groups only resume. Every EndInit runs
        // before the top-level resume, so deferred initialization is finished before layout runs.
        ResumeLayout(false);
    }
}

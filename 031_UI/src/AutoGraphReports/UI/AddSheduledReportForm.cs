/*
 * Provides a dialog that adds a scheduled report to a SheduleTask or edits one of its reports. The
 * constructors fill the report tree, the device tree, the export-format radio group and the period
 * combo. The Shown handler then creates or loads a SheduledReport and copies its settings into the
 * editors. After that, each editor's change handler writes straight back into that SheduledReport,
 * and _suppressEvents stops handlers from running while code, not the user, sets values. OK
 * validates the report, then appends it to the task's SReportsListUI or replaces the entry at the
 * edit index.
 */
namespace AutoGraphReports.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

public partial class AddSheduledReportForm
    : XtraForm
{
    /// <summary>
    /// Passed to every SheduledReport this form creates and to ElementsInfo.GetDevicesArray when
    /// the device tree is filled.
    /// </summary>
    internal IZennoDor ShellProvider;
    /// <summary>
    /// Text colours for focused (Selected) and unfocused (Assigned) prlg rows in the report tree;
    /// tlReportsList_CustomDrawNodeCell applies them.
    /// </summary>
    private Color ColorCarAssigned = Color.Green, ColorCarSelected = Color.Green;
    private FormType _control_formType;
    /// <summary>
    /// While true, the editor change handlers return at once, so values set by code are not copied
    /// back into _sheduledReport or echoed into paired controls.
    /// </summary>
    private bool _suppressEvents;
    /// <summary>
    /// The report being built or edited; each change handler writes into it. It is created in the
    /// Edit constructor or, failing that, in the Shown handler, so handlers that run before Shown
    /// must not rely on it.
    /// </summary>
    private SheduledReport
        _sheduledReport;
    private readonly SheduleTask _sheduleTask;
    /// <summary>
    /// Index in SReportsListUI of the report being edited; it stays -1 in Add mode.
    /// </summary>
    private readonly int
        _taskEditId
        = -1;
    /// <summary>
    /// Elements bound to tlCarList; GetAllChildrenGuid looks each node's Guid up here to learn
    /// whether the node is a group.
    /// </summary>
    private readonly List<ElementsInfo> _devices;
    private Color ColorFileReportSelected = Color.Orange, ColorFileReportAssigned = Color.Orange;
    /// <summary>
    /// UI strings marked [Translatable]; the ControlFormType setter and the OK handler read them
    /// when they build button, title and error text.
    /// </summary>
    [Translatable]
    public string
        str_Add = "Добавить",
        str_Edit = "Изменить",
        str_AddNewReport = "Добавление нового отчета",
        str_EditReport = "Изменение отчета",
        str_ReportIncorrect = "Неверно заданы параметры отчета!\nПроверьте ",
        str_Error = "Ошибка";

    /// <summary>
    /// Designer-managed components and controls; InitializeComponent creates and lays them out.
    /// </summary>
    private IContainer components;
    private SimpleButton btnReportParamOK;
    private SimpleButton btnCancel;
    private PanelControl pnlButtons;
    private GroupControl gcReports;
    public TreeList tlReportsList;
    private TreeListColumn colReportId;
    private TreeListColumn colReportName;
    private RepositoryItemButtonEdit repositoryItemButtonEdit;
    private GroupControl gcParams;
    private CheckEdit chIsLoadMaps;
    private CheckEdit cbIsProceedCars;
    private CheckEdit sw_park;
    private CheckEdit sw_min;
    private ComboBoxEdit cbPeriodType;
    private LabelControl lblShiftStart;
    private GroupControl gcCars;
    private SpinEdit seShiftEnd;
    private SpinEdit seShiftStart;
    private PanelControl pnlPeriod;
    private LabelControl lblShiftEnd;
    private GroupControl gcExportFormat;
    private RadioGroup rgExportFormat;
    public TreeList tlCarList;
    private TreeListColumn colCarName;
    public TreeListColumn colGuid;
    private TreeListColumn colCarInfo;
    private SpinEdit seTripsSeparateIndex;
    private SvgImageCollection svgImages;

    /// <summary>
    /// Setting this also rebuilds the OK button caption and the window title, adding the task name
    /// when it has one. The setter reads _sheduleTask, so it needs a constructor that supplied a
    /// task.
    /// </summary>
    private FormType ControlFormType
    {
        get => _control_formType;
        set
        {
            _control_formType = value;
            btnReportParamOK.Text = _control_formType == FormType.Add ? str_Add : str_Edit;
            Text = (_control_formType == FormType.Add ? str_AddNewReport : str_EditReport) +
                   (string.IsNullOrEmpty(_sheduleTask.TaskName)
                       ? ""
                       : ResourceStrings.LookupString(18595) + _sheduleTask.TaskName);
        }
    }

    public AddSheduledReportForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Add-mode constructor. _suppressEvents stays true while the data sources and item lists are
    /// filled, so bindings raised during setup do not write into a report.
    /// </summary>
    public AddSheduledReportForm(SheduleTask currtask, IZennoDor baseShellProvider) :
        this()
    {
        _sheduleTask = currtask;
        ShellProvider = baseShellProvider;
        _suppressEvents = true;
        // Binding the tree can focus a node; tlReportsList_FocusedNodeChanged ignores that while
        // events are suppressed.
        tlReportsList.DataSource = ReportsList.reports;
        _devices = ElementsInfo.GetDevicesArray(baseShellProvider);
        tlCarList.DataSource = _devices;

        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Xls, ResourceStrings.LookupString(18752)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Docx, ResourceStrings.LookupString(18790)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Gif, ResourceStrings.LookupString(18793)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Xlsx, ResourceStrings.LookupString(18829)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Jpeg, ResourceStrings.LookupString(18817)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Rtf, ResourceStrings.LookupString(18846)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Bmp, ResourceStrings.LookupString(18804)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Html, ResourceStrings.LookupString(18756)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Pdf, ResourceStrings.LookupString(18800)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Csv, ResourceStrings.LookupString(18786)));
        rgExportFormat.Properties.Items.Add(
            new RadioGroupItem(ReportExportFormat.Png, ResourceStrings.LookupString(18796)));
        rgExportFormat.EditValue = ReportExportFormat.Xls;
        // Replaces the designer's period items with SheduledReport's strings. LoadSheduledReport
        // casts ReportPeriodType directly to this index, and cbPeriodType_SelectedIndexChanged
        // maps index to enum, so these seven items must keep the enum's order.
        cbPeriodType.Properties.Items.Clear();
        cbPeriodType.Properties.Items.AddRange(new string[]
        {
            AutoGraphReports.SheduledReport.str_Arbitrary, AutoGraphReports.SheduledReport.str_CurrentDay,
            AutoGraphReports.SheduledReport.str_CurrentWeek, AutoGraphReports.SheduledReport.str_CurrentMonth,
            AutoGraphReports.SheduledReport.str_PreviousDay, AutoGraphReports.SheduledReport.str_PreviousWeek,
            AutoGraphReports.SheduledReport.str_PreviousMonth
        });
        _suppressEvents = false;
        ControlFormType = FormType.Add;
    }

    /// <summary>
    /// Edit-mode constructor. The chained constructor first sets Add mode; this one switches to
    /// Edit. It then builds the working SheduledReport from report through the constructor that
    /// takes one, and keeps listId so OK replaces that entry.
    /// </summary>
    public AddSheduledReportForm(SheduleTask currtask, SheduledReport report, int listId, IZennoDor baseShellProvider) :
        this(currtask, baseShellProvider)
    {
        ControlFormType = FormType.Edit;
        _sheduledReport = new SheduledReport(baseShellProvider, report);
        _taskEditId = listId;
    }

    private void AddSheduledReportForm_Shown(object sender, EventArgs e)
    {
        // Loading runs with events suppressed, so the editor values set in LoadSheduledReport do
        // not trigger the write-back handlers.
        _suppressEvents = true;
        if (_sheduledReport == null)
            _sheduledReport = new SheduledReport(ShellProvider);
        LoadSheduledReport();
        _suppressEvents = false;
        // The period handler is attached only here, after the first load, so setting SelectedIndex
        // during loading cannot reset the shift values.
        cbPeriodType.SelectedIndexChanged += cbPeriodType_SelectedIndexChanged;
        // Re-applies the setter so the button and title text are rebuilt from the current strings
        // and task name.
        ControlFormType = _control_formType;
    }

    /// <summary>
    /// Copies every setting of _sheduledReport into the editors. It expects _suppressEvents to be
    /// true, otherwise each assignment would be written straight back.
    /// </summary>
    private void LoadSheduledReport()
    {
        var node = tlReportsList.FindNodeByKeyID(_sheduledReport.MatchingReport?.ReportID);
        tlReportsList.SetFocusedNode(node);
        LoadCarsCheckState();
        // Any period other than Arbitrary (index 0) disables the shift editors and shows 60 and 0.
        // Nothing is written to the report here because events are suppressed.
        cbPeriodType.SelectedIndex = (int)_sheduledReport.ReportPeriodType;
        if (cbPeriodType.SelectedIndex > 0)
        {
            lblShiftStart.Enabled = false;
            lblShiftEnd.Enabled = false;
            seShiftStart.Enabled = false;
            seShiftEnd.Value = 0;
            seShiftEnd.Enabled = false;
            seShiftStart.Value = 60;
        }
        else
        {
            lblShiftStart.Enabled = true;
            seShiftStart.Enabled = true;
            seShiftEnd.Enabled = true;
            lblShiftEnd.Enabled = true;

            // A stored start shift of 0 is replaced by 60 in both the editor and the report. For
            // example, ShiftTimeS 0 becomes 60, while 45 stays 45.
            seShiftStart.Value = _sheduledReport.ShiftTimeS =
                _sheduledReport.ShiftTimeS == 0 ? 60 : _sheduledReport.ShiftTimeS;
            seShiftEnd.Value = _sheduledReport.ShiftTimeE;
        }

        sw_min.Checked = _sheduledReport.BinDataType == BinDataTypes.Default;
        sw_park.Checked = _sheduledReport.BinDataType == BinDataTypes.Park;
        cbIsProceedCars.Checked = _sheduledReport.TripsSeparate;
        seTripsSeparateIndex.Enabled = cbIsProceedCars.Checked;
        seTripsSeparateIndex.EditValue = (decimal)_sheduledReport.TripsSeparateIndex;
        chIsLoadMaps.Checked = _sheduledReport.LoadMaps;
        // A report with no matching report ID takes the ID of whatever node the tree has focused,
        // because the focus-changed handler was suppressed during loading.
        if (tlReportsList.FocusedNode != null &&
            string.IsNullOrEmpty(_sheduledReport.MatchingReport?.ReportID))
            _sheduledReport.ReportID = (string)tlReportsList.FocusedNode.GetValue(colReportId);
        rgExportFormat.EditValue = _sheduledReport.ExportFormat;
    }
    /// <summary>
    /// Проверка создаваемого отчета
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnReportParamOK_Click(object sender, EventArgs e)
    {
        // The report validates itself. On failure the dialog stays open and shows the validation
        // message after the fixed prefix.
        if (!_sheduledReport.IsCorrect(out string validationMessage))
        {
            XtraMessageBox.Show(str_ReportIncorrect + @"параметры печати" + "\n" + validationMessage, str_Error,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            if (_control_formType == FormType.Add)
            {
                _sheduleTask.SReportsListUI.Add(_sheduledReport);
            }
            else if (_control_formType == FormType.Edit && _taskEditId > -1)
            {
                _sheduleTask.SReportsListUI[_taskEditId] = _sheduledReport;
            }

            Close();
        }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    #region Select with parent
    /// <summary>
    /// Turns each click into a plain toggle. A Checked node becomes Unchecked; an Unchecked or
    /// Indeterminate node becomes Checked.
    /// </summary>
    private void tlCarList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
    {
        e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
    }

    /// <summary>
    /// Children are updated first, then ancestors, and only then is the device selection recomputed
    /// from the whole tree. During suppressed loading the tree's state changes, but the report's
    /// GuidsList does not.
    /// </summary>
    private void tlCarList_AfterCheckNode(object sender, NodeEventArgs e)
    {
        var node = e.Node;
        var state = e.Node.CheckState;
        SetCheckStateToChildren(node, state);
        SetCheckedStateToParents(e.Node, e.Node.CheckState);

        if (_suppressEvents)
            return;
        // Recomputes the full selection from the children of the tree's first root node rather
        // than adjusting it for the single node that changed.
        _sheduledReport.GuidsList = GetAllChildrenGuid(tlCarList.Nodes.FirstNode);
    }

    /// <summary>
    /// Builds a compact Guid selection. A fully checked group adds only its own Guid, a partly
    /// checked group is searched recursively, and a leaf adds itself when checked. For example, if
    /// group G has A checked and B unchecked, G is Indeterminate and the result is [A]; if both are
    /// checked, the result is [G].
    /// </summary>
    private List<Guid> GetAllChildrenGuid(TreeListNode parent)
    {
        var res = new List<Guid>();
        foreach (TreeListNode child in parent.Nodes)
        {
            // Linear search of _devices for the element whose Guid matches this node; nodes with
            // no matching element are skipped.
            var elementInfo = _devices.FirstOrDefault(delegate (ElementsInfo m)
            {
                return m.Guid == (Guid)child.GetValue(colGuid);
            });

            if (elementInfo == null)
            {
                continue;
            }
            if (elementInfo.IsGroup)
            {
                switch (child.CheckState)
                {
                    case CheckState.Checked:
                        res.Add(elementInfo.Guid);
                        break;
                    case CheckState.Indeterminate:
                        res.AddRange(GetAllChildrenGuid(child));
                        break;
                    case CheckState.Unchecked:
                        break;
                }
            }
            else
            {
                if (child.Checked)
                    res.Add(elementInfo.Guid);
            }
        }
        return res;
    }

    /**
	 * Propagates the check state of a node to its parent nodes recursively
	 */
    private static void SetCheckedStateToParents(TreeListNode node, CheckState checkState)
    {
        if (node.ParentNode == null)
        {
            return;
        }

        // Scans every sibling under the parent, the node itself included, so index 0 always exists
        // and the do-while body runs at least once. The first sibling whose state differs from
        // checkState stops the scan.
        var indeterminate = false;
        var x = -1;
        CheckState state;
        do // if any child node differs from the given state, make parent indeterminate
        {
            x++;
            state = node.ParentNode.Nodes[x].CheckState;
            if (checkState.Equals(state))
            {
                continue;
            }
            indeterminate = true;
            break;
        } while (x < (node.ParentNode.Nodes.Count - 1));

        // For example, if two of three siblings are Checked and one is Unchecked, the parent
        // becomes Indeterminate; if all three are Checked, it becomes Checked. The recursion then
        // compares the parent's siblings with the same checkState.
        node.ParentNode.CheckState = indeterminate ? CheckState.Indeterminate : checkState;
        SetCheckedStateToParents(node.ParentNode, checkState);
    }
    #endregion

    private void tlReportsList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        if (_suppressEvents || tlReportsList.FocusedNode == null || _sheduledReport == null)
            return;

        // Only a move away from an existing focused node changes the report ID. Focus arriving
        // from no node is ignored, and LoadSheduledReport covers that case.
        if (e.OldNode == null)
            return;

        _sheduledReport.ReportID = (string)tlReportsList.FocusedNode.GetValue(colReportId);
    }

    private void cbPeriodType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        // Suppression stops the shift editors' handlers from writing while the values below are
        // reset.
        _suppressEvents = true;
        lblShiftStart.Enabled = false;
        lblShiftEnd.Enabled = false;
        seShiftStart.Enabled = false;
        seShiftEnd.Enabled = false;
        switch (cbPeriodType.SelectedIndex)
        {
            case 0:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.Arbitrary;
                lblShiftStart.Enabled = true;
                lblShiftEnd.Enabled = true;
                seShiftStart.Enabled = true;
                seShiftEnd.Enabled = true;
                // Choosing Arbitrary resets the shifts to 60 and 0. The editors' change handlers
                // are suppressed here, so the report's shift fields are written directly.
                seShiftStart.Value = 60;
                seShiftEnd.Value = 0;
                _sheduledReport.ShiftTimeS = 60;
                _sheduledReport.ShiftTimeE = 0;
                break;
            case 1:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.CurrentDay;
                break;
            case 2:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.CurrentWeek;
                break;
            case 3:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.CurrentMonth;
                break;
            case 4:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.PreviousDay;
                break;
            case 5:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.PreviousWeek;
                break;
            case 6:
                _sheduledReport.ReportPeriodType = ReportPeriodTypes.PreviousMonth;
                break;
        }
        _suppressEvents = false;
    }

    /// <summary>
    /// Stores the start shift as a whole number; the spin editor allows up to 999999.
    /// </summary>
    private void seShiftStart_EditValueChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _sheduledReport.ShiftTimeS = (int)seShiftStart.Value;
    }

    private void seShiftEnd_EditValueChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _sheduledReport.ShiftTimeE = (int)seShiftEnd.Value;
    }

    /// <summary>
    /// sw_min and sw_park act as a radio pair. Each handler sets the other to the opposite value
    /// under suppression, then derives BinDataType from sw_min: checked gives Default, unchecked
    /// gives Park.
    /// </summary>
    private void sw_min_Toggled(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _suppressEvents = true;
        sw_park.Checked = !sw_min.Checked;
        _sheduledReport.BinDataType = sw_min.Checked ? BinDataTypes.Default : BinDataTypes.Park;
        _suppressEvents = false;
    }
    private void sw_park_Toggled(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _suppressEvents = true;
        sw_min.Checked = !sw_park.Checked;
        _sheduledReport.BinDataType = sw_min.Checked ? BinDataTypes.Default : BinDataTypes.Park;
        _suppressEvents = false;
    }

    /// <summary>
    /// The trips-separate index can be edited only while trip separation is on.
    /// </summary>
    private void cbIsProceedCars_CheckedChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        seTripsSeparateIndex.Enabled = cbIsProceedCars.Checked;
        _sheduledReport.TripsSeparate = cbIsProceedCars.Checked;
    }

    private void chIsLoadMaps_CheckedChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _sheduledReport.LoadMaps = chIsLoadMaps.Checked;
    }

    private void rgExportFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
            return;
        _sheduledReport.ExportFormat = (ReportExportFormat)rgExportFormat.EditValue;
    }

    /// <summary>
    /// Runs even while events are suppressed. It reads EditValue as a decimal, which the spin
    /// editor restricts to whole numbers from 1 to 10.
    /// </summary>
    private void spinEdit1_Properties_EditValueChanged(object sender, EventArgs e)
    {
        _sheduledReport.TripsSeparateIndex = (int)(decimal)seTripsSeparateIndex.EditValue;
    }

    /// <summary>
    /// Colours only the report-name cell. prlg reports use the car colours, file, stat and stat2
    /// reports use the file-report colours, and focus chooses the Selected or Assigned shade. Other
    /// report types keep the default appearance.
    /// </summary>
    private void tlReportsList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        var item = ReportsList.GetItemByID((string)e.Node.GetValue(colReportId));
        if (item == null || e.Column != colReportName)
            return;
        if (e.Node == tlReportsList.FocusedNode)
        {
            if (item.reportType == ReportType.prlg)
            {
                e.Appearance.ForeColor = ColorCarSelected;
                return;
            }

            if (item.reportType is ReportType.file or ReportType.stat or ReportType.stat2)
            {
                e.Appearance.ForeColor = ColorFileReportSelected;
            }
            return;
        }

        if (item.reportType == ReportType.prlg)
        {
            e.Appearance.ForeColor = ColorCarAssigned;
            return;
        }

        if (item.reportType is ReportType.file or ReportType.stat or ReportType.stat2)
        {
            e.Appearance.ForeColor = ColorFileReportAssigned;
        }

    }

    /// <summary>
    /// Sorts the report tree by file type first, then by non-prlg before prlg, then groups before
    /// single reports, then by NumCompare on the name. For example, a file report against a stat
    /// report scores 0 - 1 = -1, so the file report comes first.
    /// </summary>
    private void tlReportsList_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
        var o1 = e.RowObject1 as ReportItem;
        var o2 = e.RowObject2 as ReportItem;
        if (o1 == null || o2 == null)
            return;
        var result = (o1.reportType != ReportType.file ? 1 : 0) -
                     (o2.reportType != ReportType.file ? 1 : 0);
        if (result == 0)
            result = (o1.reportType == ReportType.prlg ? 1 : 0) -
                     (o2.reportType == ReportType.prlg ? 1 : 0);
        if (result == 0)
            result = (!o1.IsGroup ? 1 : 0) -
                     (!o2.IsGroup ? 1 : 0);
        if (result == 0)
            result = o1.ReportName.NumCompare(o2.ReportName);
        e.Result = result;
    }

    /// <summary>
    /// Chooses an index into svgImages: 0 for a non-prlg group, 1 for a prlg group, 2 for a
    /// non-prlg report and 3 for a prlg report. The order of images added in InitializeComponent
    /// must match.
    /// </summary>
    private void tlReportsList_GetStateImage(object sender, GetStateImageEventArgs e)
    {
        var item = ReportsList.GetItemByID((string)e.Node.GetValue(colReportId));
        if (item == null)
            return;
        if (item.IsGroup)
        {
            if (item.reportType == ReportType.prlg)
            {
                e.NodeImageIndex = 1;
                return;
            }
            e.NodeImageIndex = 0;
            return;
        }

        if (item.reportType == ReportType.prlg)
        {
            e.NodeImageIndex = 3;
            return;
        }
        e.NodeImageIndex = 2;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls and hooks up their handlers. The trips-separate spin
    /// editor starts disabled with a range of 1 to 10, and the shift spin editors accept up to
    /// 999999. tlCarList is read-only with check boxes and builds its hierarchy from
    /// ParentFieldName, and colGuid reads the same field used as the tree's key. The period items
    /// added here are replaced by the Add-mode constructor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var editorButtonImageOptions = new EditorButtonImageOptions();
        var appearanceButton = new SerializableAppearanceObject();
        var appearanceButtonHovered = new SerializableAppearanceObject();
        var appearanceButtonPressed = new SerializableAppearanceObject();
        var appearanceButtonDisabled = new SerializableAppearanceObject();
        var resources = new ComponentResourceManager(typeof(AddSheduledReportForm));
        btnReportParamOK = new SimpleButton();
        btnCancel = new SimpleButton();
        pnlButtons = new PanelControl();
        gcReports = new GroupControl();
        tlReportsList = new TreeList();
        colReportId = new TreeListColumn();
        colReportName = new TreeListColumn();
        repositoryItemButtonEdit = new RepositoryItemButtonEdit();
        svgImages = new SvgImageCollection(components);
        gcParams = new GroupControl();
        seTripsSeparateIndex = new SpinEdit();
        gcExportFormat = new GroupControl();
        rgExportFormat = new RadioGroup();
        pnlPeriod = new PanelControl();
        cbPeriodType = new ComboBoxEdit();
        lblShiftEnd = new LabelControl();
        lblShiftStart = new LabelControl();
        seShiftEnd = new SpinEdit();
        seShiftStart = new SpinEdit();
        chIsLoadMaps = new CheckEdit();
        cbIsProceedCars = new CheckEdit();
        sw_park = new CheckEdit();
        sw_min = new CheckEdit();
        gcCars = new GroupControl();
        tlCarList = new TreeList();
        colCarName = new TreeListColumn();
        colCarInfo = new TreeListColumn();
        colGuid = new TreeListColumn();
        ((ISupportInitialize)pnlButtons).BeginInit();
        pnlButtons.SuspendLayout();
        ((ISupportInitialize)gcReports).BeginInit();
        gcReports.SuspendLayout();
        ((ISupportInitialize)tlReportsList).BeginInit();
        ((ISupportInitialize)repositoryItemButtonEdit).BeginInit();
        ((ISupportInitialize)svgImages).BeginInit();
        ((ISupportInitialize)gcParams).BeginInit();
        gcParams.SuspendLayout();
        ((ISupportInitialize)seTripsSeparateIndex.Properties).BeginInit();
        ((ISupportInitialize)gcExportFormat).BeginInit();
        gcExportFormat.SuspendLayout();
        ((ISupportInitialize)rgExportFormat.Properties).BeginInit();
        ((ISupportInitialize)pnlPeriod).BeginInit();
        pnlPeriod.SuspendLayout();
        ((ISupportInitialize)cbPeriodType.Properties).BeginInit();
        ((ISupportInitialize)seShiftEnd.Properties).BeginInit();
        ((ISupportInitialize)seShiftStart.Properties).BeginInit();
        ((ISupportInitialize)chIsLoadMaps.Properties).BeginInit();
        ((ISupportInitialize)cbIsProceedCars.Properties).BeginInit();
        ((ISupportInitialize)sw_park.Properties).BeginInit();
        ((ISupportInitialize)sw_min.Properties).BeginInit();
        ((ISupportInitialize)gcCars).BeginInit();
        gcCars.SuspendLayout();
        ((ISupportInitialize)tlCarList).BeginInit();
        SuspendLayout();
        //
        // btnReportParamOK
        //
        btnReportParamOK.Anchor = AnchorStyles.Bottom;
        btnReportParamOK.Location = new Point(243, 12);
        btnReportParamOK.Name = ResourceStrings.LookupString(17844);
        btnReportParamOK.Size = new Size(75, 23);
        btnReportParamOK.TabIndex = 0;
        btnReportParamOK.Text = ResourceStrings.LookupString(17843);
        btnReportParamOK.Click += BtnReportParamOK_Click;
        //
        // btnCancel
        //
        btnCancel.Anchor = AnchorStyles.Bottom;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(363, 12);
        btnCancel.Name = ResourceStrings.LookupString(18871);
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 1;
        btnCancel.Text = ResourceStrings.LookupString(18856);
        btnCancel.Click += BtnCancel_Click;
        //
        // pnlButtons
        //
        pnlButtons.Controls.Add(btnReportParamOK);
        pnlButtons.Controls.Add(btnCancel);
        pnlButtons.Dock = DockStyle.Bottom;
        pnlButtons.Location = new Point(0, 597);
        pnlButtons.Name = ResourceStrings.LookupString(18854);
        pnlButtons.Size = new Size(680, 47);
        pnlButtons.TabIndex = 2;
        //
        // gcReports
        //
        gcReports.Controls.Add(tlReportsList);
        gcReports.Dock = DockStyle.Fill;
        gcReports.Location = new Point(0, 0);
        gcReports.MinimumSize = new Size(185, 0);
        gcReports.Name = ResourceStrings.LookupString(17738);
        gcReports.Size = new Size(207, 597);
        gcReports.TabIndex = 3;
        gcReports.Text = ResourceStrings.LookupString(17784);
        //
        // tlReportsList
        //
        tlReportsList.Columns.AddRange(new TreeListColumn[] { colReportId, colReportName });
        tlReportsList.Dock = DockStyle.Fill;
        tlReportsList.KeyFieldName = ResourceStrings.LookupString(19186);
        tlReportsList.Location = new Point(2, 23);
        tlReportsList.Name = ResourceStrings.LookupString(17774);
        tlReportsList.OptionsCustomization.AllowQuickHideColumns = false;
        tlReportsList.OptionsMenu.ShowExpandCollapseItems = false;
        tlReportsList.OptionsSelection.EnableAppearanceFocusedCell = false;
        tlReportsList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        tlReportsList.OptionsView.ShowColumns = false;
        tlReportsList.OptionsView.ShowHorzLines = false;
        tlReportsList.OptionsView.ShowIndicator = false;
        tlReportsList.OptionsView.ShowVertLines = false;
        tlReportsList.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit });
        tlReportsList.Size = new Size(203, 572);
        tlReportsList.StateImageList = svgImages;
        tlReportsList.TabIndex = 0;
        tlReportsList.GetStateImage += tlReportsList_GetStateImage;
        tlReportsList.FocusedNodeChanged += tlReportsList_FocusedNodeChanged;
        tlReportsList.CustomColumnSort += tlReportsList_CustomColumnSort;
        tlReportsList.CustomDrawNodeCell += tlReportsList_CustomDrawNodeCell;
        //
        // colReportId
        //
        colReportId.Caption = ResourceStrings.LookupString(19179);
        colReportId.FieldName = ResourceStrings.LookupString(19186);
        colReportId.Name = ResourceStrings.LookupString(19179);
        //
        // colReportName
        //
        colReportName.Caption = ResourceStrings.LookupString(19231);
        colReportName.FieldName = ResourceStrings.LookupString(19219);
        colReportName.Name = ResourceStrings.LookupString(19206);
        colReportName.OptionsColumn.AllowEdit = false;
        colReportName.OptionsColumn.AllowSort = false;
        colReportName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        colReportName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        colReportName.Visible = true;
        colReportName.VisibleIndex = 0;
        //
        // repositoryItemButtonEdit
        //
        repositoryItemButtonEdit.AutoHeight = false;
        repositoryItemButtonEdit.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton(ButtonPredefines.Glyph, ResourceStrings.LookupString(19252), -1, true, true, false,
                editorButtonImageOptions, new KeyShortcut(Keys.None), appearanceButton, appearanceButtonHovered,
                appearanceButtonPressed, appearanceButtonDisabled, ResourceStrings.LookupString(19252), null, null,
                ToolTipAnchor.Default)
        });
        repositoryItemButtonEdit.Name = ResourceStrings.LookupString(19242);
        repositoryItemButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
        //
        // svgImages
        //
        svgImages.Add(ResourceStrings.LookupString(19276), (SvgImage)resources.GetObject(ResourceStrings.LookupString(19274)));
        svgImages.Add(ResourceStrings.LookupString(19308), (SvgImage)resources.GetObject(ResourceStrings.LookupString(19296)));
        svgImages.Add(ResourceStrings.LookupString(19328), (SvgImage)resources.GetObject(ResourceStrings.LookupString(19391)));
        svgImages.Add(ResourceStrings.LookupString(19362), (SvgImage)resources.GetObject(ResourceStrings.LookupString(19413)));
        //
        // gcParams
        //
        gcParams.Controls.Add(seTripsSeparateIndex);
        gcParams.Controls.Add(gcExportFormat);
        gcParams.Controls.Add(pnlPeriod);
        gcParams.Controls.Add(chIsLoadMaps);
        gcParams.Controls.Add(cbIsProceedCars);
        gcParams.Controls.Add(sw_park);
        gcParams.Controls.Add(sw_min);
        gcParams.Dock = DockStyle.Right;
        gcParams.Location = new Point(415, 0);
        gcParams.Name = ResourceStrings.LookupString(19444);
        gcParams.Size = new Size(265, 597);
        gcParams.TabIndex = 4;
        gcParams.Text = ResourceStrings.LookupString(19428);
        //
        // seTripsSeparateIndex
        //
        seTripsSeparateIndex.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        seTripsSeparateIndex.Enabled = false;
        seTripsSeparateIndex.Location = new Point(208, 190);
        seTripsSeparateIndex.Name = ResourceStrings.LookupString(17420);
        seTripsSeparateIndex.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        seTripsSeparateIndex.Properties.IsFloatValue = false;
        seTripsSeparateIndex.Properties.Mask.EditMask = ResourceStrings.LookupString(17424);
        seTripsSeparateIndex.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
        seTripsSeparateIndex.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        seTripsSeparateIndex.Properties.NullText = ResourceStrings.LookupString(19434);
        seTripsSeparateIndex.Size = new Size(45, 20);
        seTripsSeparateIndex.TabIndex = 17;
        seTripsSeparateIndex.EditValueChanged += spinEdit1_Properties_EditValueChanged;
        //
        // gcExportFormat
        //
        gcExportFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gcExportFormat.Controls.Add(rgExportFormat);
        gcExportFormat.Location = new Point(2, 239);
        gcExportFormat.Name = ResourceStrings.LookupString(19165);
        gcExportFormat.Size = new Size(261, 354);
        gcExportFormat.TabIndex = 13;
        gcExportFormat.Text = ResourceStrings.LookupString(19155);
        //
        // rgExportFormat
        //
        rgExportFormat.Dock = DockStyle.Fill;
        rgExportFormat.Location = new Point(2, 23);
        rgExportFormat.Name = ResourceStrings.LookupString(19137);
        rgExportFormat.Size = new Size(257, 329);
        rgExportFormat.TabIndex = 0;
        rgExportFormat.SelectedIndexChanged += rgExportFormat_SelectedIndexChanged;
        //
        // pnlPeriod
        //
        pnlPeriod.Controls.Add(cbPeriodType);
        pnlPeriod.Controls.Add(lblShiftEnd);
        pnlPeriod.Controls.Add(lblShiftStart);
        pnlPeriod.Controls.Add(seShiftEnd);
        pnlPeriod.Controls.Add(seShiftStart);
        pnlPeriod.Dock = DockStyle.Top;
        pnlPeriod.Location = new Point(2, 23);
        pnlPeriod.Name = ResourceStrings.LookupString(17721);
        pnlPeriod.Size = new Size(261, 141);
        pnlPeriod.TabIndex = 12;
        //
        // cbPeriodType
        //
        cbPeriodType.EditValue = ResourceStrings.LookupString(18890);
        cbPeriodType.Location = new Point(9, 12);
        cbPeriodType.Name = ResourceStrings.LookupString(18900);
        cbPeriodType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        cbPeriodType.Properties.Items.AddRange(new object[]
        {
            ResourceStrings.LookupString(18890), ResourceStrings.LookupString(18940),
            ResourceStrings.LookupString(18915), ResourceStrings.LookupString(18947),
            ResourceStrings.LookupString(19036), ResourceStrings.LookupString(19025),
            ResourceStrings.LookupString(19015)
        });
        cbPeriodType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        cbPeriodType.Size = new Size(242, 20);
        cbPeriodType.TabIndex = 0;
        //
        // lblShiftEnd
        //
        lblShiftEnd.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblShiftEnd.Location = new Point(9, 85);
        lblShiftEnd.Name = ResourceStrings.LookupString(19062);
        lblShiftEnd.Size = new Size(167, 39);
        lblShiftEnd.TabIndex = 11;
        lblShiftEnd.Text = ResourceStrings.LookupString(19044);
        //
        // lblShiftStart
        //
        lblShiftStart.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblShiftStart.Location = new Point(9, 39);
        lblShiftStart.Name = ResourceStrings.LookupString(17597);
        lblShiftStart.Size = new Size(167, 39);
        lblShiftStart.TabIndex = 2;
        lblShiftStart.Text = ResourceStrings.LookupString(17587);
        //
        // seShiftEnd
        //
        seShiftEnd.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        seShiftEnd.Location = new Point(182, 93);
        seShiftEnd.Name = ResourceStrings.LookupString(17638);
        seShiftEnd.Properties.Appearance.Options.UseTextOptions = true;
        seShiftEnd.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        seShiftEnd.Properties.Mask.EditMask = ResourceStrings.LookupString(17684);
        seShiftEnd.Properties.MaxLength = 6;
        seShiftEnd.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
        seShiftEnd.Size = new Size(69, 20);
        seShiftEnd.TabIndex = 10;
        seShiftEnd.EditValueChanged += seShiftEnd_EditValueChanged;
        //
        // seShiftStart
        //
        seShiftStart.EditValue = new decimal(new int[] { 60, 0, 0, 0 });
        seShiftStart.Location = new Point(182, 47);
        seShiftStart.Name = ResourceStrings.LookupString(17687);
        seShiftStart.Properties.Appearance.Options.UseTextOptions = true;
        seShiftStart.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        seShiftStart.Properties.Mask.EditMask = ResourceStrings.LookupString(17684);
        seShiftStart.Properties.MaxLength = 6;
        seShiftStart.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
        seShiftStart.Size = new Size(69, 20);
        seShiftStart.TabIndex = 9;
        seShiftStart.EditValueChanged += seShiftStart_EditValueChanged;
        //
        // chIsLoadMaps
        //
        chIsLoadMaps.Location = new Point(9, 214);
        chIsLoadMaps.Name = ResourceStrings.LookupString(17669);
        chIsLoadMaps.Properties.Caption = ResourceStrings.LookupString(17409);
        chIsLoadMaps.Size = new Size(193, 20);
        chIsLoadMaps.TabIndex = 8;
        chIsLoadMaps.CheckedChanged += chIsLoadMaps_CheckedChanged;
        //
        // cbIsProceedCars
        //
        cbIsProceedCars.Location = new Point(9, 191);
        cbIsProceedCars.Name = ResourceStrings.LookupString(17467);
        cbIsProceedCars.Properties.Caption = ResourceStrings.LookupString(17444);
        cbIsProceedCars.Size = new Size(193, 20);
        cbIsProceedCars.TabIndex = 7;
        cbIsProceedCars.CheckedChanged += cbIsProceedCars_CheckedChanged;
        //
        // sw_park
        //
        sw_park.Location = new Point(60, 169);
        sw_park.Name = ResourceStrings.LookupString(17472);
        sw_park.Properties.Caption = ResourceStrings.LookupString(17535);
        sw_park.Properties.CheckStyle = CheckStyles.Radio;
        sw_park.Size = new Size(57, 20);
        sw_park.TabIndex = 6;
        sw_park.CheckedChanged += sw_park_Toggled;
        //
        // sw_min
        //
        sw_min.EditValue = true;
        sw_min.Location = new Point(9, 169);
        sw_min.Name = ResourceStrings.LookupString(17711);
        sw_min.Properties.Caption = ResourceStrings.LookupString(17702);
        sw_min.Properties.CheckStyle = CheckStyles.Radio;
        sw_min.Size = new Size(57, 20);
        sw_min.TabIndex = 5;
        sw_min.CheckedChanged += sw_min_Toggled;
        //
        // gcCars
        //
        gcCars.Controls.Add(tlCarList);
        gcCars.Dock = DockStyle.Right;
        gcCars.Location = new Point(207, 0);
        gcCars.Name = ResourceStrings.LookupString(17531);
        gcCars.Size = new Size(208, 597);
        gcCars.TabIndex = 5;
        gcCars.Text = ResourceStrings.LookupString(17513);
        //
        // tlCarList
        //
        tlCarList.Columns.AddRange(new TreeListColumn[] { colCarName, colCarInfo, colGuid });
        tlCarList.Dock = DockStyle.Fill;
        tlCarList.KeyFieldName = ResourceStrings.LookupString(17550);
        tlCarList.Location = new Point(2, 23);
        tlCarList.Name = ResourceStrings.LookupString(17547);
        tlCarList.OptionsBehavior.Editable = false;
        tlCarList.OptionsMenu.ShowExpandCollapseItems = false;
        tlCarList.OptionsSelection.EnableAppearanceFocusedCell = false;
        tlCarList.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
        tlCarList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        tlCarList.OptionsView.ShowHorzLines = false;
        tlCarList.OptionsView.ShowIndicator = false;
        tlCarList.OptionsView.ShowVertLines = false;
        tlCarList.ParentFieldName = ResourceStrings.LookupString(17698);
        tlCarList.Size = new Size(204, 572);
        tlCarList.TabIndex = 0;
        tlCarList.BeforeCheckNode += tlCarList_BeforeCheckNode;
        tlCarList.AfterCheckNode += tlCarList_AfterCheckNode;
        //
        // colCarName
        //
        colCarName.Caption = ResourceStrings.LookupString(17749);
        colCarName.FieldName = ResourceStrings.LookupString(17749);
        colCarName.MinWidth = 34;
        colCarName.Name = ResourceStrings.LookupString(17746);
        colCarName.Visible = true;
        colCarName.VisibleIndex = 0;
        colCarName.Width = 146;
        //
        // colCarInfo
        //
        colCarInfo.Caption = ResourceStrings.LookupString(17839);
        colCarInfo.FieldName = ResourceStrings.LookupString(17839);
        colCarInfo.Name = ResourceStrings.LookupString(17830);
        colCarInfo.Visible = true;
        colCarInfo.VisibleIndex = 1;
        colCarInfo.Width = 73;
        //
        // colGuid
        //
        colGuid.Caption = ResourceStrings.LookupString(17880);
        colGuid.FieldName = ResourceStrings.LookupString(17550);
        colGuid.Name = ResourceStrings.LookupString(17880);
        //
        // AddSheduledReportForm
        //
        AcceptButton = btnReportParamOK;
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new Size(680, 644);
        Controls.Add(gcReports);
        Controls.Add(gcCars);
        Controls.Add(gcParams);
        Controls.Add(pnlButtons);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        IconOptions.ShowIcon = false;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = ResourceStrings.LookupString(17820);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = ResourceStrings.LookupString(17802);
        Shown += AddSheduledReportForm_Shown;
        ((ISupportInitialize)pnlButtons).EndInit();
        pnlButtons.ResumeLayout(false);
        ((ISupportInitialize)gcReports).EndInit();
        gcReports.ResumeLayout(false);
        ((ISupportInitialize)tlReportsList).EndInit();
        ((ISupportInitialize)repositoryItemButtonEdit).EndInit();
        ((ISupportInitialize)svgImages).EndInit();
        ((ISupportInitialize)gcParams).EndInit();
        gcParams.ResumeLayout(false);
        ((ISupportInitialize)seTripsSeparateIndex.Properties).EndInit();
        ((ISupportInitialize)gcExportFormat).EndInit();
        gcExportFormat.ResumeLayout(false);
        ((ISupportInitialize)rgExportFormat.Properties).EndInit();
        ((ISupportInitialize)pnlPeriod).EndInit();
        pnlPeriod.ResumeLayout(false);
        ((ISupportInitialize)cbPeriodType.Properties).EndInit();
        ((ISupportInitialize)seShiftEnd.Properties).EndInit();
        ((ISupportInitialize)seShiftStart.Properties).EndInit();
        ((ISupportInitialize)chIsLoadMaps.Properties).EndInit();
        ((ISupportInitialize)cbIsProceedCars.Properties).EndInit();
        ((ISupportInitialize)sw_park.Properties).EndInit();
        ((ISupportInitialize)sw_min.Properties).EndInit();
        ((ISupportInitialize)gcCars).EndInit();
        gcCars.ResumeLayout(false);
        ((ISupportInitialize)tlCarList).EndInit();
        ResumeLayout(false);
    }
}

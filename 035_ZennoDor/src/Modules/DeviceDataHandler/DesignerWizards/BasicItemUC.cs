/*
 * Lets the designer pick a parameter from a tree inside a drop-down, fill in its one or two
 * arguments and, on a SensorUC, also an operator and a comparison value, then shows the whole
 * choice as one line of text in ContainerEditParam. Focusing a tree node runs
 * treeListBaseParam_FocusedNodeChanged, which sets up the argument editors, labels and panels from
 * the node's prms metadata. Accepting the popup runs buttonEditValueOrReestr_QueryResultValue,
 * which clamps typed numbers to their range and copies the editor values into currParam,
 * CurrBaseParam, CurrUserParam2, CurrOperator, CurrUserParam and ShowListWhDataAndOper. That
 * handler then builds the text and raises OnSelectBaseParam. Init goes the other way: it pushes
 * those stored fields back into the editors and rebuilds the same text without opening the popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using System.Xml.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Интерфейс для задания условия на выполнение блоков, основанных на сравнении и изменении параметра.
    /// </summary>
    public class BasicItemUC : BasicUC
    {
        /// <summary>
        /// Событие выбора базового параметра в контроле выбора базового параметра.
        /// </summary>
        public event OnSelectBaseParamDelegate OnSelectBaseParam;

        /// <summary>
        /// Текущий параметр для сравниения.
        /// </summary>
        private DesignerParamExpression currParam;

        /// <summary>
        /// Значение первого аргумента параметра.
        /// </summary>
        internal ValueOrReestrParam CurrBaseParam;

        /// <summary>
        /// Значение второго аргумента параметра.
        /// </summary>
        internal ValueOrReestrParam CurrUserParam2;

        /// <summary>
        /// Признак отображения оператора и значения для сравнения.
        /// </summary>
        internal bool ShowListWhDataAndOper;

        /// <summary>
        /// Выбранный оператор сравнения.
        /// </summary>
        internal Operator CurrOperator;

        /// <summary>
        /// Значение для сравнения.
        /// </summary>
        internal ValueOrReestrParam CurrUserParam;

        /// <summary>
        /// Owns the tooltip controller created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its default controller's GetActiveObjectInfo is wired to
        /// ToolTipController_GetActiveObjectInfo, which builds super tips for tree cells.
        /// </summary>
        private DefaultToolTipController defaultToolTipController1;
        public PanelControl panelLeft;
        public PanelControl panelBaseParam;
        public PanelControl panelMain;
        /// <summary>
        /// Content of the ContainerEditParam drop-down: the parameter tree docked left and the
        /// argument group filling the rest.
        /// </summary>
        private PopupContainerControl popupContainerControlBaseParamTree;
        private LabelControl labelControlUserParamTitle;
        private LabelControl labelControlBaseParamTitle;
        private LabelControl labelControlUserParamRangeInfo;
        private LabelControl labelControlBaseParamRangeInfo;
        internal GroupControl groupControlUserParamTitles;
        /// <summary>
        /// Collapsed editor whose EditValue holds the description string built by Init or by the
        /// QueryResultValue handler.
        /// </summary>
        public PopupContainerEdit ContainerEditParam;
        /// <summary>
        /// Labelled "OK"; its click accepts and closes the popup. It is shown only for parameters
        /// that have one or two arguments.
        /// </summary>
        private SimpleButton simpleButtonDefValues;
        /// <summary>
        /// Editor for the first argument (prms[0]); its value is stored in CurrBaseParam when the
        /// popup is accepted.
        /// </summary>
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerBaseParam;
        /// <summary>
        /// Editor for the second argument (prms[1]); its value is stored in CurrUserParam2 when the
        /// popup is accepted.
        /// </summary>
        private ValueOrReestrPopupContainer valueOrReestrPopupContainerUserParam;
        /// <summary>
        /// Holds the second-argument editor and labels; visible only for two-argument parameters.
        /// </summary>
        private PanelControl panelControlUserParamBottom;
        /// <summary>
        /// Holds the first-argument editor and labels; made visible for one- and two-argument
        /// parameters.
        /// </summary>
        private PanelControl panelControlUserParamTabLeft;
        /// <summary>
        /// Holds the operator and comparison value; shown only on a SensorUC for parameters that
        /// pass the comparison test.
        /// </summary>
        private PanelControl panelControlUserParamRight;
        private LabelControl labelControlOperator;
        /// <summary>
        /// Comparison value editor, set up as an int editor with no range; its value goes to
        /// CurrUserParam.
        /// </summary>
        private ValueOrReestrPopupContainer containerEditValueOrReestr;
        /// <summary>
        /// Operator choice bound to BasicSettings.OperatorLookUpEditItems; its EditValue is cast to
        /// Operator when the popup is accepted.
        /// </summary>
        private LookUpEdit lookUpEditOperator;
        private TreeListColumn treeListColumnGroup;
        /// <summary>
        /// Tree of candidate parameters, keyed by the "Id" field so FindNodeByKeyID(currParam.Id)
        /// can find the stored choice.
        /// </summary>
        internal TreeList treeListBaseParam;

        /// <summary>
        /// Описание элемента управления окна редактирования группировки.
        /// </summary>
        [Translatable]
        public string StrGroupEditingToolTip = "Tooltip";

        /// <summary>
        /// Конструктор.
        /// </summary>
        public BasicItemUC()
        {
            // The placeholder texts that InitializeComponent gives the labels are cleared so
            // nothing shows before a node is chosen.
            InitializeComponent();
            labelControlBaseParamTitle.Text = "";
            labelControlBaseParamRangeInfo.Text = "";
            labelControlUserParamTitle.Text = "";
            labelControlUserParamRangeInfo.Text = "";

            // The operator list starts on Operator.Complement until Init or the user picks
            // another.
            lookUpEditOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
            lookUpEditOperator.EditValue = Operator.Complement;

        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_baseShellProvider"> Доменное приложение. </param>
        /// <param name="_CurrGuid"> Уникальный идентификатор элемента управления. </param>
        /// <param name="ParamsList"> Список параметров из которого происходит выбор для сравнивания. </param>
        /// <param name="_currParam"> Текущий параметр для сравниения. </param>
        protected BasicItemUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            // Unlike the parameterless constructor, this one keeps the designer label texts until
            // a node is focused and FocusedNodeChanged overwrites them.
            InitializeComponent();
            lookUpEditOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
            lookUpEditOperator.EditValue = Operator.Complement;
        }

        /// <summary>
        /// Текущий параметр для сравниения.
        /// </summary>
        internal DesignerParamExpression CurrParam
         {
             // Plain accessor over currParam; the QueryResultValue handler assigns through it,
             // while the other methods use the field.
             get { return currParam; }
             set { currParam = value; }
         }

        /// <summary>
        /// Обработчик события Resize.
        /// </summary>
        /// <param name="sender"> Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void BasicItemUC_Resize(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Обновление информации на етом контроле.
        /// </summary>
        internal void Init()
        {
            // Nothing is restored until a parameter has been chosen, because every later step
            // reads currParam.
            if (currParam == null) return;
            // The operator and comparison value are assigned before the tree focus moves.
            lookUpEditOperator.EditValue = CurrOperator;
            containerEditValueOrReestr.EditValue = CurrUserParam;
            // Focusing the stored node can raise FocusedNodeChanged, which fills empty argument
            // editors with defaults. Assigning CurrBaseParam and CurrUserParam2 afterwards keeps
            // the stored values over those defaults.
            treeListBaseParam.FocusedNode = treeListBaseParam.FindNodeByKeyID(currParam.Id);
            valueOrReestrPopupContainerBaseParam.EditValue = CurrBaseParam;
            valueOrReestrPopupContainerUserParam.EditValue = CurrUserParam2;

            // The text starts with the parameter name; null prms leaves only the name. An empty
            // prms array appends "False". One argument gives Name + "Param1:" + base +
            // "Param1End;", and two arguments put "And" plus the second value between them.
            string Description = currParam.Name;
            if (currParam.prms != null)
            {
                if (currParam.prms.Length == 0) Description += "False";
                if (currParam.prms.Length == 1)
                    Description = string.Concat(Description, "Param1:", CurrBaseParam, "Param1End;");
                else if (currParam.prms.Length == 2)
                    Description = string.Concat(new object[] { Description, "Param1:", CurrBaseParam, "And", CurrUserParam2, "Param1End;" });
            }
            // && binds tighter than ||, so the comparison suffix is added when ParamForComparsion
            // is set, or when the type is not BaseParam and the group is not RemoteControlGroup.
            // Example: a BaseParam in another group without the flag gets no suffix.
            if (this is SensorUC)
            {
                if (currParam.ParamForComparsion || currParam.ParamType != ParamType.BaseParam && currParam.GroupType != ParamGroupType.RemoteControlGroup)
                {
                    // Finds the display item whose Value matches CurrOperator so the operator's
                    // Name, not its enum value, appears in the text.
                    LookUpEditItem Param = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(Operators);
                    Description = string.Concat(new object[] { Description, "Operator", Param.Name, "Operator", CurrUserParam });
                }
            }
            // Writes the text straight into the collapsed editor; no popup or QueryResultValue is
            // involved here.
            ContainerEditParam.EditValue = Description;

            // Local predicate shared by the FirstOrDefault lookup; it compares each item's Value,
            // cast to Operator, with the stored operator.
            bool Operators(LookUpEditItem p)
            {
                return (Operator)p.Value == CurrOperator;
            }

        }

        /// <summary>
        ///  Обработчик события получения инструсии инструмента.
        /// </summary>
        /// <param name="sender">  Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Only the parameter tree gets custom tips; for other controls e.Info is left
            // untouched.
            if (e.SelectedControl != treeListBaseParam) return;
            TreeListHitInfo Info = treeListBaseParam.CalcHitInfo(e.ControlMousePosition);
            // Hovering over empty space, lines or buttons gives no tip; only cells do.
            if (Info.HitInfoType != HitInfoType.Cell) return;
            // Rows that are not DesignerParamExpression records get no tip.
            DesignerParamExpression SelectedParam = treeListBaseParam.GetDataRecordByNode(Info.Node) as DesignerParamExpression;
            if (SelectedParam == null) return;
            // Ties the tip to the hovered node so moving to another node shows that node's tip.
            e.Info = new ToolTipControlInfo(Info.Node, "");
            e.Info.ToolTipType = ToolTipType.SuperTip;
            SuperToolTip SuperToolTip1 = new SuperToolTip();
            e.Info.SuperTip = SuperToolTip1;
            String Description;
            // Expression parameters get a built tip: caption, a blank line, the field name, a
            // blank line, then the group caption taken from AllWriteParams by GroupType. Other
            // types show their own Description.
            if (SelectedParam.ParamType == ParamType.Expression)
            {
                Description = string.Concat(SelectedParam.Caption, Environment.NewLine, Environment.NewLine);
                Description = string.Concat(new string[] { Description, ThisUC.str_FieldName, "FieldLongName", Environment.NewLine, SelectedParam.FieldName, Environment.NewLine, Environment.NewLine });
                Description = string.Concat(new string[] { Description, ThisUC.str_Group, "FieldLongName", Environment.NewLine, ThisUC.str_UserParam, "FieldValue", AllWriteParams[SelectedParam.GroupType].Caption });
            }
            else Description = SelectedParam.Description;
            // The single text item makes up the whole super tip body.
            ToolTipItem ToolTipItem1 = SuperToolTip1.Items.Add(Description);
        }

        /// <summary>
        /// Преобразует тип возвращаемого параметра в тип выводимого контрола.
        /// </summary>
        /// <param name="type">  Тип параметра. </param>
        /// <returns> Тип контрола. </returns>
        private static PropType ParamTypeTo(ReturnType type)
        {
            // Chooses the editor kind for an argument's return type, and through it IsString,
            // since every caller treats PropType.all as text.
            switch (type)
            {
                case ReturnType.Bool:
                    return PropType.bool_;
                // Float falls into the integer editor kind; callers pass the float flag separately
                // to SetRange (returnType == Float), so Float still gets fractional limits.
                case ReturnType.Float:
                case ReturnType.Sbyte:
                case ReturnType.Int:
                case ReturnType.Long:
                    return PropType.int_;
                case ReturnType.Double:
                case ReturnType.Decimal:
                    return PropType.double_;
                // Any other return type, for example a string, gets PropType.all and its value is
                // marked IsString.
                default:
                    return PropType.all;
            }
        }

        /// <summary>
        /// Обработчик события, изменение выбора базового параметра.
        /// </summary>
        /// <param name="sender">  Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void treeListBaseParam_MouseClick(Object sender, MouseEventArgs e)
        {
            // Clicks on indents, expand buttons or empty space are ignored.
            if (treeListBaseParam.CalcHitInfo(e.Location).HitInfoType != HitInfoType.Cell) return;
            // Reads the focused node, not the hit node, so this acts on the record
            // FocusedNodeChanged has just set up.
            DesignerParamExpression SelectedParam = treeListBaseParam.GetDataRecordByNode(treeListBaseParam.FocusedNode) as DesignerParamExpression;
            if (SelectedParam == null) return;
            // Only parameters without arguments close the popup at once; parameters with arguments
            // keep it open for input and the OK button.
            if (SelectedParam.prms == null)
            {
                // This is the exact negation of the sensor test in FocusedNodeChanged: the popup
                // closes at once on a non-sensor control, or on a sensor when no operator panel is
                // needed.
                if (!(this is SensorUC) || !SelectedParam.ParamForComparsion && (SelectedParam.ParamType == ParamType.BaseParam || SelectedParam.GroupType == ParamGroupType.RemoteControlGroup))
                {
                    if (popupContainerControlBaseParamTree.Visible)
                    {
                        // While the drop-down is open the popup control's parent is a
                        // PopupContainerForm. OkButtonClick accepts it, which leads to
                        // QueryResultValue, before the popup is closed.
                        PopupContainerForm WinForm = popupContainerControlBaseParamTree.Parent as PopupContainerForm;
                        if (WinForm != null)
                        {
                            WinForm.OkButtonClick();
                            WinForm.Focus();
                            ContainerEditParam.ClosePopup();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Обработчик события, изменение выбора параметра для сравнивания.
        /// </summary>
        /// <param name="sender"> Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        internal void treeListBaseParam_FocusedNodeChanged(Object sender, FocusedNodeChangedEventArgs e)
        {
            // Every focus change reconfigures the argument area from the focused record's prms.
            DesignerParamExpression SelectedParam = treeListBaseParam.GetDataRecordByNode(treeListBaseParam.FocusedNode) as DesignerParamExpression;
            if (SelectedParam == null) return;
            // A parameter without arguments hides every argument panel and the OK button, and
            // clears all four labels.
            if (SelectedParam.prms == null)
            {
                labelControlBaseParamTitle.Text = labelControlBaseParamRangeInfo.Text = labelControlUserParamTitle.Text = labelControlUserParamRangeInfo.Text = "";
                panelControlUserParamRight.Visible = panelControlUserParamTabLeft.Visible = panelControlUserParamBottom.Visible = simpleButtonDefValues.Visible = false;
            }
            else
            {
                // Only lengths 1 and 2 are handled; any other length, including 0, leaves panels
                // and labels as they were.
                int PrmCount = SelectedParam.prms.Length;
                switch (PrmCount)
                {
                    case 1:
                    {
                        // The editor kind comes from ParamTypeTo; SetRange gets the float flag and
                        // the nullable min and max of prms[0].
                        valueOrReestrPopupContainerBaseParam.Init(baseShellProvider, CurrGuid, ParamTypeTo(SelectedParam.prms[0].returnType));
                        valueOrReestrPopupContainerBaseParam.SetRange(SelectedParam.prms[0].returnType == ReturnType.Float, SelectedParam.prms[0].minValue, SelectedParam.prms[0].maxValue);
                        // The current value is read before any defaults are applied, so a value
                        // created by SetValue below is not in ValueParam1.
                        ValueOrReestrParam ValueParam1 = valueOrReestrPopupContainerBaseParam.EditValue as ValueOrReestrParam;
                        if (ValueParam1 != null)
                        {
                            ValueParam1.IsString = ParamTypeTo(SelectedParam.prms[0].returnType) == PropType.all;
                            valueOrReestrPopupContainerBaseParam.UpdateText();
                        }
                        // An empty editor defaults to the minimum. Example: an Int argument with
                        // minValue 10 and no value gets 10; with no minValue it stays empty.
                        if (SelectedParam.prms[0].minValue.HasValue && valueOrReestrPopupContainerBaseParam.EditValue == null)
                        {
                            valueOrReestrPopupContainerBaseParam.SetValue(SelectedParam.prms[0].minValue.Value);
                        }

                        // An empty Bool argument defaults to false.
                        if (SelectedParam.prms[0].returnType == ReturnType.Bool)
                        {
                            if (valueOrReestrPopupContainerBaseParam.EditValue == null)
                            {
                                valueOrReestrPopupContainerBaseParam.SetValue(false);
                            }
                        }


                        // The OK button and the first-argument panel are shown; the
                        // second-argument labels are cleared.
                        simpleButtonDefValues.Visible = true;
                        labelControlBaseParamTitle.Text = SelectedParam.prms[0].title;
                        labelControlBaseParamRangeInfo.Text = SelectedParam.prms[0].rangeInfo;
                        labelControlUserParamTitle.Text = "";
                        labelControlUserParamRangeInfo.Text = "";

                        panelControlUserParamTabLeft.Visible = true;

                        // Last fallback for empty text; a null minValue gives "" because a null
                        // Nullable's ToString returns an empty string.
                        if (string.IsNullOrEmpty(valueOrReestrPopupContainerBaseParam.Text))
                        {
                            valueOrReestrPopupContainerBaseParam.Text = SelectedParam.prms[0].minValue.ToString();
                        }
                        // A one-argument parameter hides the second-argument panel.
                        panelControlUserParamBottom.Visible = false;
                        // Values that refer to IsReestr entries are not refreshed; only plain
                        // values are.
                        if (ValueParam1 != null && !ValueParam1.IsReestr) valueOrReestrPopupContainerBaseParam.RefreshValue();
                        break;
                    }
                    case 2:
                    {
                        // Same setup as the one-argument case, applied to prms[0] and then to
                        // prms[1] with the second editor.
                        valueOrReestrPopupContainerBaseParam.Init(baseShellProvider, CurrGuid, ParamTypeTo(SelectedParam.prms[0].returnType));
                        valueOrReestrPopupContainerBaseParam.SetRange(SelectedParam.prms[0].returnType == ReturnType.Float, SelectedParam.prms[0].minValue, SelectedParam.prms[0].maxValue);
                        if (SelectedParam.prms[0].minValue.HasValue)
                        {
                            if (valueOrReestrPopupContainerBaseParam.EditValue == null)
                            {
                                valueOrReestrPopupContainerBaseParam.SetValue(SelectedParam.prms[0].minValue.Value);
                            }
                        }
                        if (SelectedParam.prms[0].returnType == ReturnType.Bool)
                        {
                            if (valueOrReestrPopupContainerBaseParam.EditValue == null)
                            {
                                valueOrReestrPopupContainerBaseParam.SetValue(false);
                            }
                        }

                        valueOrReestrPopupContainerUserParam.Init(baseShellProvider, CurrGuid, ParamTypeTo(SelectedParam.prms[1].returnType));
                        valueOrReestrPopupContainerUserParam.SetRange(SelectedParam.prms[1].returnType == ReturnType.Float, SelectedParam.prms[1].minValue, SelectedParam.prms[1].maxValue);
                        if (SelectedParam.prms[1].minValue.HasValue && valueOrReestrPopupContainerUserParam.EditValue == null)
                        {
                            valueOrReestrPopupContainerUserParam.SetValue(SelectedParam.prms[1].minValue.Value);
                        }

                        if (SelectedParam.prms[1].returnType == ReturnType.Bool && valueOrReestrPopupContainerUserParam.EditValue == null)
                        {
                            valueOrReestrPopupContainerUserParam.SetValue(false);
                        }

                        // Here both values are read after the defaults are set, so freshly created
                        // values also get their IsString flag.
                        ValueOrReestrParam ValueParam1 = valueOrReestrPopupContainerBaseParam.EditValue as ValueOrReestrParam;
                        if (ValueParam1 != null)
                        {
                            ValueParam1.IsString = ParamTypeTo(SelectedParam.prms[0].returnType) == PropType.all;
                            valueOrReestrPopupContainerBaseParam.UpdateText();
                        }
                        ValueOrReestrParam ValueParam2 = valueOrReestrPopupContainerUserParam.EditValue as ValueOrReestrParam;
                        if (ValueParam2 != null)
                        {
                            ValueParam2.IsString = ParamTypeTo(SelectedParam.prms[1].returnType) == PropType.all;
                            valueOrReestrPopupContainerUserParam.UpdateText();
                        }

                        simpleButtonDefValues.Visible = true;
                        labelControlBaseParamTitle.Text = SelectedParam.prms[0].title;
                        labelControlBaseParamRangeInfo.Text = SelectedParam.prms[0].rangeInfo;
                        labelControlUserParamTitle.Text = SelectedParam.prms[1].title;
                        labelControlUserParamRangeInfo.Text = SelectedParam.prms[1].rangeInfo;
                        // Both argument panels are shown for two-argument parameters.
                        panelControlUserParamTabLeft.Visible = panelControlUserParamBottom.Visible = true;

                        // Same empty-text fallback to each argument's minimum as in the
                        // one-argument case.
                        if (string.IsNullOrEmpty(valueOrReestrPopupContainerBaseParam.Text))
                        {
                            valueOrReestrPopupContainerBaseParam.Text = SelectedParam.prms[0].minValue.ToString();
                        }
                        if (string.IsNullOrEmpty(valueOrReestrPopupContainerUserParam.Text))
                        {
                            valueOrReestrPopupContainerUserParam.Text = SelectedParam.prms[1].minValue.ToString();
                        }

                        // Each plain value is refreshed; IsReestr values are skipped, checked
                        // separately for each argument.
                        if (ValueParam1 != null && !ValueParam1.IsReestr) valueOrReestrPopupContainerBaseParam.RefreshValue();
                        if (ValueParam2 != null && !ValueParam2.IsReestr) valueOrReestrPopupContainerUserParam.RefreshValue();
                        break;
                    }
                }
            }

            // Sensor parameters that pass the same comparison test as in Init get the operator
            // panel and a flag the QueryResultValue handler also sets.
            if (this is SensorUC)
            {
                if (SelectedParam.ParamForComparsion || SelectedParam.ParamType != ParamType.BaseParam && SelectedParam.GroupType != ParamGroupType.RemoteControlGroup)
                {
                    ShowListWhDataAndOper = true;
                    // The comparison value uses an int editor kind, but SetRange(true, null, null)
                    // allows fractions and sets no limits; an empty value becomes 0.
                    containerEditValueOrReestr.Init(baseShellProvider, CurrGuid, PropType.int_);
                    containerEditValueOrReestr.SetRange(true, null, null);
                    if (containerEditValueOrReestr.EditValue == null)
                        containerEditValueOrReestr.SetValue(0);
                    // Comparison values are always numeric, so IsString is cleared.
                    ValueOrReestrParam ValueParam1 = containerEditValueOrReestr.EditValue as ValueOrReestrParam;
                    if (ValueParam1 != null)
                    {
                        ValueParam1.IsString = false;
                        containerEditValueOrReestr.UpdateText();
                    }

                    panelControlUserParamRight.Visible = true;

                    // Changes this panel's place among the panels docked to the top of the group.
                    panelControlUserParamRight.BringToFront();
                    // Returns early so the reset below does not hide the panel that was just
                    // shown.
                    return;
                }
            }
            // Every other path hides the operator panel and clears the flag.
            ShowListWhDataAndOper = false;
            panelControlUserParamRight.Visible = false;
        }

        /// <summary>
        /// Обработчик события, перед открытием итогового контрола.
        /// </summary>
        /// <param name="sender">  Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void buttonEditValueOrReestr_QueryResultValue(Object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // Whatever node is focused when the popup is accepted becomes the current parameter.
            CurrParam = treeListBaseParam.GetDataRecordByNode(treeListBaseParam.FocusedNode) as DesignerParamExpression;
            // With no valid record focused, e.Value is not set and no event is raised.
            if (currParam == null) return;
            // The operator and comparison value are captured even when their panel is hidden.
            CurrOperator = (Operator)lookUpEditOperator.EditValue;
            CurrUserParam = (ValueOrReestrParam)containerEditValueOrReestr.EditValue;
            String Description = currParam.Name;
            if (currParam.prms != null)
            {
                if (currParam.prms.Length == 0) Description += "False";
                else if (currParam.prms.Length == 1)
                {
                    // Empty text takes the minimum. Parsed text is clamped: with range 0 to 100,
                    // "150" becomes "100" and "-5" becomes "0". A null bound never compares true,
                    // so that side is not limited, and text that does not parse is kept as typed.
                    if (string.IsNullOrEmpty(valueOrReestrPopupContainerBaseParam.Text))
                    {
                        valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].minValue.ToString();
                    }
                    else if (Double.TryParse(valueOrReestrPopupContainerBaseParam.Text, out Double v1))
                    {
                        if (v1 < currParam.prms[0].minValue)
                        {
                            valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].minValue.ToString();
                        }
                        if (v1 > currParam.prms[0].maxValue)
                        {
                            valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].maxValue.ToString();
                        }
                    }

                    // EditValue is read only after the text has been corrected.
                    CurrBaseParam = (ValueOrReestrParam)valueOrReestrPopupContainerBaseParam.EditValue;
                    Description = string.Concat(Description, "Param1:", CurrBaseParam, "Param1End;");
                }
                else if (currParam.prms.Length == 2)
                {
                    // Same clamp as the one-argument case, applied to the first argument.
                    if (string.IsNullOrEmpty(valueOrReestrPopupContainerBaseParam.Text))
                    {
                        valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].minValue.ToString();
                    }
                    else if (Double.TryParse(valueOrReestrPopupContainerBaseParam.Text, out Double v1))
                    {
                        if (v1 < currParam.prms[0].minValue)
                        {
                            valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].minValue.ToString();
                        }
                        if (v1 > currParam.prms[0].maxValue)
                        {
                            valueOrReestrPopupContainerBaseParam.Text = currParam.prms[0].maxValue.ToString();
                        }
                    }
                    CurrBaseParam = (ValueOrReestrParam)valueOrReestrPopupContainerBaseParam.EditValue;

                    // Same clamp for the second argument, using prms[1] bounds.
                    if (string.IsNullOrEmpty(valueOrReestrPopupContainerUserParam.Text))
                    {
                        valueOrReestrPopupContainerUserParam.Text = currParam.prms[1].minValue.ToString();
                    }
                    else if (Double.TryParse(valueOrReestrPopupContainerUserParam.Text, out Double v2))
                    {
                        if (v2 < currParam.prms[1].minValue)
                        {
                            valueOrReestrPopupContainerUserParam.Text = currParam.prms[1].minValue.ToString();
                        }
                        if (v2 > currParam.prms[1].maxValue)
                        {
                            valueOrReestrPopupContainerUserParam.Text = currParam.prms[1].maxValue.ToString();
                        }
                    }
                    // Both stored arguments feed the text, in the same format Init produces.
                    CurrUserParam2 = (ValueOrReestrParam)valueOrReestrPopupContainerUserParam.EditValue;
                    Description = string.Concat(new object[] { Description, "Param1:", CurrBaseParam, "And", CurrUserParam2, "Param1End;" });
                }
            }
            // The flag becomes true only on a SensorUC whose parameter passes the comparison test;
            // every other path sets it false.
            if (this is SensorUC)
            {
                if (currParam.ParamForComparsion || currParam.ParamType != ParamType.BaseParam && currParam.GroupType != ParamGroupType.RemoteControlGroup)
                {
                    ShowListWhDataAndOper = true;
                    LookUpEditItem Param = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(Operators);
                    Description = string.Concat(new object[] { Description, "Operator", Param.Name, "Operator", CurrUserParam });
                }
                else ShowListWhDataAndOper = false;
            }
            else ShowListWhDataAndOper = false;
            // This string becomes the collapsed editor's text.
            e.Value = Description;
            // Copied to a local so the null check and the call use the same delegate list.
            OnSelectBaseParamDelegate Event = OnSelectBaseParam;
            Event?.Invoke();
            // Runs after the event, so subscribers already see the updated Curr fields. A linked
            // parameter is saved only when present and not IsEmpty.
            if (currParam.LinkedParam != null)
            {
                if (!currParam.LinkedParam.IsEmpty)
                {
                    SaveParam(currParam.LinkedParam.Value);
                }
            }
            // Same operator predicate as in Init, reading the CurrOperator just captured.
            bool Operators(LookUpEditItem p)
            {
                return (Operator)p.Value == CurrOperator;
            }
        }
        /// <summary>
        /// Обработчик события, закрытия контрола выбора дополнительных условий для исполнения блока.
        /// </summary>
        /// <param name="sender">  Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void simpleButtonDefValues_Click(Object sender, EventArgs e)
        {
            // Accepting the form leads to QueryResultValue, which stores values and text, before
            // the popup closes.
            PopupContainerForm WinForm = popupContainerControlBaseParamTree.Parent as PopupContainerForm;
            if (WinForm != null)
            {
                WinForm.OkButtonClick();
                // Focus returns to the collapsed editor, unlike the tree-click path, which focuses
                // the popup form.
                ContainerEditParam.Focus();
                ContainerEditParam.ClosePopup();
            }
        }

        /// <summary>
        /// Обработчик события, возврат выбора к текущему параметру.
        /// </summary>
        /// <param name="sender">  Объект, инициировавший событие. </param>
        /// <param name="e"> Аргументы события. </param>
        private void treeListBaseParam_Leave(Object sender, EventArgs e)
        {
            // After leaving the tree, focus goes back to the stored parameter's node. That can
            // raise FocusedNodeChanged and set the editors up for that parameter again.
            if (currParam == null) return;
            TreeListNode Node = treeListBaseParam.FindNodeByKeyID(currParam.Id);
            treeListBaseParam.FocusedNode = Node;
        }

        /// <summary>
        /// Освобождение неуправляемых ресурсов.
        /// </summary>
        /// <param name="disposing"> Состояние ресурса. </param>
        protected override void Dispose(bool disposing)
        {
            // Managed components, such as the tooltip controller, are released only when disposing
            // explicitly; the base class then releases the rest.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Загружает иницилизирует пользовательские контролы.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            defaultToolTipController1 = new DefaultToolTipController(components);
            panelLeft = new PanelControl();
            panelBaseParam = new PanelControl();
            popupContainerControlBaseParamTree = new PopupContainerControl();
            groupControlUserParamTitles = new GroupControl();
            panelControlUserParamRight = new PanelControl();
            lookUpEditOperator = new LookUpEdit();
            labelControlOperator = new LabelControl();
            containerEditValueOrReestr = new ValueOrReestrPopupContainer();
            panelControlUserParamBottom = new PanelControl();
            labelControlUserParamTitle = new LabelControl();
            valueOrReestrPopupContainerUserParam = new ValueOrReestrPopupContainer();
            labelControlUserParamRangeInfo = new LabelControl();
            panelControlUserParamTabLeft = new PanelControl();
            valueOrReestrPopupContainerBaseParam = new ValueOrReestrPopupContainer();
            labelControlBaseParamRangeInfo = new LabelControl();
            labelControlBaseParamTitle = new LabelControl();
            simpleButtonDefValues = new SimpleButton();
            treeListBaseParam = new TreeList();
            treeListColumnGroup = new TreeListColumn();
            ContainerEditParam = new PopupContainerEdit();
            panelMain = new PanelControl();

            ((ISupportInitialize)(panelLeft)).BeginInit();
            ((ISupportInitialize)(panelBaseParam)).BeginInit();
            panelBaseParam.SuspendLayout();
            ((ISupportInitialize)(popupContainerControlBaseParamTree)).BeginInit();
            popupContainerControlBaseParamTree.SuspendLayout();
            ((ISupportInitialize)(groupControlUserParamTitles)).BeginInit();
            groupControlUserParamTitles.SuspendLayout();
            ((ISupportInitialize)(panelControlUserParamRight)).BeginInit();
            panelControlUserParamRight.SuspendLayout();
            ((ISupportInitialize)(lookUpEditOperator.Properties)).BeginInit();
            ((ISupportInitialize)(containerEditValueOrReestr.Properties)).BeginInit();
            ((ISupportInitialize)(panelControlUserParamBottom)).BeginInit();
            panelControlUserParamBottom.SuspendLayout();
            ((ISupportInitialize)(valueOrReestrPopupContainerUserParam.Properties)).BeginInit();
            ((ISupportInitialize)(panelControlUserParamTabLeft)).BeginInit();
            panelControlUserParamTabLeft.SuspendLayout();
            ((ISupportInitialize)(valueOrReestrPopupContainerBaseParam.Properties)).BeginInit();
            ((ISupportInitialize)(treeListBaseParam)).BeginInit();
            ((ISupportInitialize)(ContainerEditParam.Properties)).BeginInit();
            ((ISupportInitialize)(panelMain)).BeginInit();
            SuspendLayout();
            // 
            // defaultToolTipController1
            // 
            defaultToolTipController1.DefaultController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ToolTipController_GetActiveObjectInfo);
            // 
            // panelLeft
            // 
            defaultToolTipController1.SetAllowHtmlText(panelLeft, DefaultBoolean.Default);
            panelLeft.BorderStyle = BorderStyles.NoBorder;
            panelLeft.Dock = DockStyle.Left;
            panelLeft.Location = new Point(0, 0);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new Size(92, 344);
            panelLeft.TabIndex = 9;
            // 
            // panelBaseParam
            // 
            defaultToolTipController1.SetAllowHtmlText(panelBaseParam, DefaultBoolean.Default);
            panelBaseParam.BorderStyle = BorderStyles.NoBorder;
            panelBaseParam.Controls.Add(popupContainerControlBaseParamTree);
            panelBaseParam.Controls.Add(ContainerEditParam);
            panelBaseParam.Dock = DockStyle.Left;
            panelBaseParam.Location = new Point(92, 0);
            panelBaseParam.Name = "panelBaseParam";
            panelBaseParam.Size = new Size(456, 344);
            panelBaseParam.TabIndex = 10;
            // 
            // popupContainerControlBaseParamTree
            // 
            defaultToolTipController1.SetAllowHtmlText(popupContainerControlBaseParamTree, DefaultBoolean.Default);
            popupContainerControlBaseParamTree.Controls.Add(groupControlUserParamTitles);
            popupContainerControlBaseParamTree.Controls.Add(treeListBaseParam);
            popupContainerControlBaseParamTree.Location = new Point(17, 67);
            popupContainerControlBaseParamTree.Name = "popupContainerControlBaseParamTree";
            popupContainerControlBaseParamTree.Size = new Size(405, 251);
            popupContainerControlBaseParamTree.TabIndex = 10;
            // 
            // groupControlUserParamTitles
            // 
            groupControlUserParamTitles.Controls.Add(panelControlUserParamRight);
            groupControlUserParamTitles.Controls.Add(panelControlUserParamBottom);
            groupControlUserParamTitles.Controls.Add(panelControlUserParamTabLeft);
            groupControlUserParamTitles.Controls.Add(simpleButtonDefValues);
            groupControlUserParamTitles.Dock = DockStyle.Fill;
            groupControlUserParamTitles.Location = new Point(205, 0);
            groupControlUserParamTitles.Name = "groupControlUserParamTitles";
            groupControlUserParamTitles.Size = new Size(200, 251);
            groupControlUserParamTitles.TabIndex = 16;
            groupControlUserParamTitles.Text = "Param1";
            groupControlUserParamTitles.ToolTipController = defaultToolTipController1.DefaultController;
            // 
            // panelControlUserParamRight
            // 
            defaultToolTipController1.SetAllowHtmlText(panelControlUserParamRight, DefaultBoolean.Default);
            panelControlUserParamRight.BorderStyle = BorderStyles.NoBorder;
            panelControlUserParamRight.Controls.Add(lookUpEditOperator);
            panelControlUserParamRight.Controls.Add(labelControlOperator);
            panelControlUserParamRight.Controls.Add(containerEditValueOrReestr);
            panelControlUserParamRight.Dock = DockStyle.Top;
            panelControlUserParamRight.Location = new Point(2, 149);
            panelControlUserParamRight.Name = "panelControlUserParamRight";
            panelControlUserParamRight.Size = new Size(196, 59);
            panelControlUserParamRight.TabIndex = 21;
            // 
            // lookUpEditOperator
            // 
            lookUpEditOperator.Location = new Point(11, 31);
            lookUpEditOperator.Name = "lookUpEditOperator";
            lookUpEditOperator.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEditOperator.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("IdGroup", "Group") });
            lookUpEditOperator.Properties.DisplayMember = "IdGroup";
            lookUpEditOperator.Properties.KeyMember = "Group";
            lookUpEditOperator.Properties.NullText = "";
            lookUpEditOperator.Properties.ValueMember = "Group";
            lookUpEditOperator.Size = new Size(44, 20);
            lookUpEditOperator.TabIndex = 22;
            // 
            // labelControlOperator
            // 
            labelControlOperator.Location = new Point(11, 6);
            labelControlOperator.Name = "labelControlOperator";
            labelControlOperator.Size = new Size(43, 13);
            labelControlOperator.TabIndex = 18;
            labelControlOperator.Text = "Operator";
            // 
            // containerEditValueOrReestr
            // 
            containerEditValueOrReestr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            containerEditValueOrReestr.Location = new Point(61, 31);
            containerEditValueOrReestr.Name = "containerEditValueOrReestr";
            containerEditValueOrReestr.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            containerEditValueOrReestr.Properties.CloseOnOuterMouseClick = false;
            containerEditValueOrReestr.Properties.MaxValue = default(double?);
            containerEditValueOrReestr.Properties.MinValue = default(double?);
            containerEditValueOrReestr.Properties.PopupFormSize = new Size(170, 180);
            containerEditValueOrReestr.Properties.ShowPopupCloseButton = false;
            containerEditValueOrReestr.Size = new Size(125, 20);
            containerEditValueOrReestr.TabIndex = 18;
            // 
            // panelControlUserParamBottom
            // 
            defaultToolTipController1.SetAllowHtmlText(panelControlUserParamBottom, DefaultBoolean.Default);
            panelControlUserParamBottom.BorderStyle = BorderStyles.NoBorder;
            panelControlUserParamBottom.Controls.Add(labelControlUserParamTitle);
            panelControlUserParamBottom.Controls.Add(valueOrReestrPopupContainerUserParam);
            panelControlUserParamBottom.Controls.Add(labelControlUserParamRangeInfo);
            panelControlUserParamBottom.Dock = DockStyle.Top;
            panelControlUserParamBottom.Location = new Point(2, 84);
            panelControlUserParamBottom.Name = "panelControlUserParamBottom";
            panelControlUserParamBottom.Size = new Size(196, 65);
            panelControlUserParamBottom.TabIndex = 20;
            // 
            // labelControlUserParamTitle
            // 
            labelControlUserParamTitle.Location = new Point(11, 3);
            labelControlUserParamTitle.Name = "labelControlUserParamTitle";
            labelControlUserParamTitle.Size = new Size(63, 13);
            labelControlUserParamTitle.TabIndex = 13;
            labelControlUserParamTitle.Text = "Param";
            // 
            // valueOrReestrPopupContainerUserParam
            // 
            valueOrReestrPopupContainerUserParam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueOrReestrPopupContainerUserParam.Location = new Point(11, 38);
            valueOrReestrPopupContainerUserParam.Name = "valueOrReestrPopupContainerUserParam";
            valueOrReestrPopupContainerUserParam.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerUserParam.Properties.CloseOnOuterMouseClick = false;
            valueOrReestrPopupContainerUserParam.Properties.MaxValue = default(double?);
            valueOrReestrPopupContainerUserParam.Properties.MinValue = default(double?);
            valueOrReestrPopupContainerUserParam.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerUserParam.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerUserParam.Size = new Size(175, 20);
            valueOrReestrPopupContainerUserParam.TabIndex = 17;
            // 
            // labelControlUserParamRangeInfo
            // 
            labelControlUserParamRangeInfo.Location = new Point(11, 19);
            labelControlUserParamRangeInfo.Name = "labelControlUserParamRangeInfo";
            labelControlUserParamRangeInfo.Size = new Size(44, 13);
            labelControlUserParamRangeInfo.TabIndex = 15;
            labelControlUserParamRangeInfo.Text = "DiapasongOfValuesOfTheParameterForComparison";
            // 
            // panelControlUserParamTabLeft
            // 
            defaultToolTipController1.SetAllowHtmlText(panelControlUserParamTabLeft, DefaultBoolean.Default);
            panelControlUserParamTabLeft.BorderStyle = BorderStyles.NoBorder;
            panelControlUserParamTabLeft.Controls.Add(valueOrReestrPopupContainerBaseParam);
            panelControlUserParamTabLeft.Controls.Add(labelControlBaseParamRangeInfo);
            panelControlUserParamTabLeft.Controls.Add(labelControlBaseParamTitle);
            panelControlUserParamTabLeft.Dock = DockStyle.Top;
            panelControlUserParamTabLeft.Location = new Point(2, 20);
            panelControlUserParamTabLeft.Name = "panelControlUserParamTabLeft";
            panelControlUserParamTabLeft.Size = new Size(196, 64);
            panelControlUserParamTabLeft.TabIndex = 19;
            // 
            // valueOrReestrPopupContainerBaseParam
            // 
            valueOrReestrPopupContainerBaseParam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueOrReestrPopupContainerBaseParam.Location = new Point(11, 38);
            valueOrReestrPopupContainerBaseParam.Name = "valueOrReestrPopupContainerBaseParam";
            valueOrReestrPopupContainerBaseParam.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            valueOrReestrPopupContainerBaseParam.Properties.CloseOnOuterMouseClick = false;
            valueOrReestrPopupContainerBaseParam.Properties.MaxValue = default(double?);
            valueOrReestrPopupContainerBaseParam.Properties.MinValue = default(double?);
            valueOrReestrPopupContainerBaseParam.Properties.PopupFormSize = new Size(170, 180);
            valueOrReestrPopupContainerBaseParam.Properties.ShowPopupCloseButton = false;
            valueOrReestrPopupContainerBaseParam.Size = new Size(175, 20);
            valueOrReestrPopupContainerBaseParam.TabIndex = 16;
            // 
            // labelControlBaseParamRangeInfo
            // 
            labelControlBaseParamRangeInfo.Location = new Point(11, 19);
            labelControlBaseParamRangeInfo.Name = "labelControlBaseParamRangeInfo";
            labelControlBaseParamRangeInfo.Size = new Size(44, 13);
            labelControlBaseParamRangeInfo.TabIndex = 14;
            labelControlBaseParamRangeInfo.Text = "DiapasongOfValuesOfTheParameterForComparison";
            // 
            // labelControlBaseParamTitle
            // 
            labelControlBaseParamTitle.Location = new Point(11, 3);
            labelControlBaseParamTitle.Name = "labelControlBaseParamTitle";
            labelControlBaseParamTitle.Size = new Size(63, 13);
            labelControlBaseParamTitle.TabIndex = 11;
            labelControlBaseParamTitle.Text = "Param";
            // 
            // simpleButtonDefValues
            // 
            simpleButtonDefValues.Location = new Point(58, 220);
            simpleButtonDefValues.Name = "simpleButtonDefValues";
            simpleButtonDefValues.Size = new Size(75, 23);
            simpleButtonDefValues.TabIndex = 18;
            simpleButtonDefValues.Text = "OK";
            simpleButtonDefValues.Click += new EventHandler(simpleButtonDefValues_Click);
            // 
            // treeListBaseParam
            // 
            treeListBaseParam.Columns.AddRange(new TreeListColumn[] { treeListColumnGroup });
            treeListBaseParam.DataSource = null;
            treeListBaseParam.Dock = DockStyle.Left;
            treeListBaseParam.KeyFieldName = "Id";
            treeListBaseParam.Location = new Point(0, 0);
            treeListBaseParam.Name = "treeListBaseParam";
            treeListBaseParam.OptionsBehavior.Editable = false;
            treeListBaseParam.OptionsBehavior.EnableFiltering = true;
            treeListBaseParam.OptionsCustomization.AllowBandMoving = false;
            treeListBaseParam.OptionsCustomization.AllowBandResizing = false;
            treeListBaseParam.OptionsCustomization.AllowColumnMoving = false;
            treeListBaseParam.OptionsCustomization.AllowColumnResizing = false;
            treeListBaseParam.OptionsCustomization.AllowFilter = false;
            treeListBaseParam.OptionsCustomization.AllowQuickHideColumns = false;
            treeListBaseParam.OptionsFind.AllowFindPanel = true;
            treeListBaseParam.OptionsFind.FindDelay = 500;
            treeListBaseParam.OptionsFind.ShowClearButton = false;
            treeListBaseParam.OptionsFind.ShowCloseButton = false;
            treeListBaseParam.OptionsFind.ShowFindButton = false;
            treeListBaseParam.OptionsMenu.EnableColumnMenu = false;
            treeListBaseParam.OptionsPrint.PrintHorzLines = false;
            treeListBaseParam.OptionsPrint.PrintVertLines = false;
            treeListBaseParam.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListBaseParam.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            treeListBaseParam.OptionsView.ShowColumns = false;
            treeListBaseParam.OptionsView.ShowHorzLines = false;
            treeListBaseParam.OptionsView.ShowIndicator = false;
            treeListBaseParam.Size = new Size(205, 251);
            treeListBaseParam.TabIndex = 17;
            treeListBaseParam.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeListBaseParam_FocusedNodeChanged);
            treeListBaseParam.Leave += new EventHandler(treeListBaseParam_Leave);
            treeListBaseParam.MouseClick += new MouseEventHandler(treeListBaseParam_MouseClick);
            // 
            // treeListColumnGroup
            // 
            treeListColumnGroup.FieldName = "ParamsDesignerExpressionProperties";
            treeListColumnGroup.Name = "treeListColumnGroup";
            treeListColumnGroup.Visible = true;
            treeListColumnGroup.VisibleIndex = 0;
            // 
            // ContainerEditParam
            // 
            ContainerEditParam.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ContainerEditParam.Location = new Point(6, 12);
            ContainerEditParam.Name = "ContainerEditParam";
            ContainerEditParam.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ContainerEditParam.Properties.CloseUpKey = new KeyShortcut(Keys.None);
            ContainerEditParam.Properties.PopupControl = popupContainerControlBaseParamTree;
            ContainerEditParam.Properties.PopupFormMinSize = new Size(20, 0);
            ContainerEditParam.Properties.PopupSizeable = false;
            ContainerEditParam.Properties.ShowPopupCloseButton = false;
            ContainerEditParam.Properties.ValidateOnEnterKey = true;
            ContainerEditParam.Size = new Size(444, 20);
            ContainerEditParam.TabIndex = 9;
            ContainerEditParam.QueryResultValue += new QueryResultValueEventHandler(buttonEditValueOrReestr_QueryResultValue);
            // 
            // panelMain
            // 
            defaultToolTipController1.SetAllowHtmlText(panelMain, DefaultBoolean.Default);
            panelMain.BorderStyle = BorderStyles.NoBorder;
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(548, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(103, 344);
            panelMain.TabIndex = 11;
            // 
            // BasicItemUC
            // 
            defaultToolTipController1.SetAllowHtmlText(this, DefaultBoolean.Default);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Controls.Add(panelBaseParam);
            Controls.Add(panelLeft);
            Name = "BasicItemUC";
            Size = new Size(705, 365);
            Resize += new EventHandler(BasicItemUC_Resize);
            Controls.SetChildIndex(panelLeft, 0);
            Controls.SetChildIndex(panelBaseParam, 0);
            Controls.SetChildIndex(panelMain, 0);

            ((ISupportInitialize)(panelLeft)).EndInit();
            ((ISupportInitialize)(panelBaseParam)).EndInit();
            panelBaseParam.ResumeLayout(false);
            ((ISupportInitialize)(popupContainerControlBaseParamTree)).EndInit();
            popupContainerControlBaseParamTree.ResumeLayout(false);
            ((ISupportInitialize)(groupControlUserParamTitles)).EndInit();
            groupControlUserParamTitles.ResumeLayout(false);
            ((ISupportInitialize)(panelControlUserParamRight)).EndInit();
            panelControlUserParamRight.ResumeLayout(false);
            panelControlUserParamRight.PerformLayout();
            ((ISupportInitialize)(lookUpEditOperator.Properties)).EndInit();
            ((ISupportInitialize)(containerEditValueOrReestr.Properties)).EndInit();
            ((ISupportInitialize)(panelControlUserParamBottom)).EndInit();
            panelControlUserParamBottom.ResumeLayout(false);
            panelControlUserParamBottom.PerformLayout();
            ((ISupportInitialize)(valueOrReestrPopupContainerUserParam.Properties)).EndInit();
            ((ISupportInitialize)(panelControlUserParamTabLeft)).EndInit();
            panelControlUserParamTabLeft.ResumeLayout(false);
            panelControlUserParamTabLeft.PerformLayout();
            ((ISupportInitialize)(valueOrReestrPopupContainerBaseParam.Properties)).EndInit();
            ((ISupportInitialize)(treeListBaseParam)).EndInit();
            ((ISupportInitialize)(ContainerEditParam.Properties)).EndInit();
            ((ISupportInitialize)(panelMain)).EndInit();
            ResumeLayout(false);
        }

    }
}

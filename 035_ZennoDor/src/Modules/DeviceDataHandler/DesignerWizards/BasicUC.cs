/*
 * Serves as the base panel for a designer part: it holds the shell provider, the guids, the
 * parameter list and the current parameter passed in by its owner, and subclasses override the
 * virtual settings methods. Each instance gets its own partGuid. That guid goes into the Tag of
 * its add and delete buttons, so BasicContainer can cast a clicked button's Tag back to a Guid and
 * find the matching child. Setting TypeOfOperator fills the operator lookup, and the bottom
 * panel's visibility is tracked separately so that height changes stay consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors.Controls;

#pragma warning disable 0414
#pragma warning disable 0162



namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// UC output
    /// </summary>
    public partial class BasicUC : UserControl
    {
        public event OnChangeUnitsDelegate OnChangeUnitsEvent;

        public IZennoDor baseShellProvider;
        public Guid CurrGuid;
        internal List<DesignerParam> ParamsList;
        internal DesignerParamExpression CurrParam;
        public ParamGroupType UCType;
        internal List<OperatorItem> typeOfOperatorList;
        public Guid partGuid;

        public BasicUC()
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            // Both buttons carry the same guid, so one lookup by partGuid serves either click.
            simpleButtonAdd.Tag = simpleButtonDelete.Tag = partGuid;
            _bottomPanelVisible = panelBottom.Visible;
        }

        /// <summary>
        /// arg constructor
        /// </summary>
        /// <param name="_baseShellProvider">
        /// base provider
        /// </param>
        /// <param name="_CurrGuid">
        /// guid
        /// </param>
        /// <param name="_ParamsList">
        /// all parameters list
        /// </param>
        /// <param name="_currParam">
        /// current paramer to set up from
        /// </param>
        public BasicUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, DesignerParamExpression _currParam)
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            simpleButtonAdd.Tag = simpleButtonDelete.Tag = partGuid;
            _bottomPanelVisible = panelBottom.Visible;
            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
            ParamsList = _ParamsList;
            CurrParam = _currParam;
        }

        public CommonFields f { get { return (baseShellProvider as ZennoDor.Fundamental.MainWindow).Shell.f; } }

        private OperatorType _TypeOfOperator;
        public OperatorType TypeOfOperator
        {
            get { return _TypeOfOperator; }
            set
            {
                // The setter can run before Load, for example from BasicContainer's constructor
                // right after InitializeComponent, so the list is created here if it does not
                // exist yet.
                if (ol == null)
                {
                    ol = new OperatorsList(Program.Shell.f);
                }

                _TypeOfOperator = value;
                typeOfOperatorList = OperatorItem.GetItems(ol, TypeOfOperator);
                lookUpEditOperators.Properties.DataSource = typeOfOperatorList;
                // If the list is null or empty, EditValue keeps its previous value.
                if (typeOfOperatorList != null && typeOfOperatorList.Count() > 0)
                    lookUpEditOperators.EditValue = typeOfOperatorList.First().Caption;
            }
        }

        private OperatorsList ol;
        private void BasicUC_Load(object sender, EventArgs e)
        {
            // In the designer, Program.Shell is not touched.
            if (GraphicsUnitConvertor.IsDesignMode(this))
                return;
            ol = new OperatorsList(Program.Shell.f);
        }

        internal void baseShellProviderOnChangeUnitsHandlerCall(string UnitName)
        {
            if (OnChangeUnitsEvent != null)
                OnChangeUnitsEvent(UnitName);
        }

        // panelBottom's own visibility: its Visible reads false while the control is not shown yet
        private bool _bottomPanelVisible;

        public void SetBottomPanelVisibility(bool _Visible)
        {
            // Repeating the current value does nothing, so the height is never adjusted twice for
            // one change.
            if (_bottomPanelVisible != _Visible)
            {
                _bottomPanelVisible = _Visible;
                panelBottom.Visible = _Visible;
                // With the designer sizes, hiding a 21-pixel panel shrinks a 127-pixel control to
                // 106, and showing it again restores 127.
                Height += _Visible ? panelBottom.Height : -panelBottom.Height;
            }
        }

        public void SetRightPanelVisibility(bool _Visible)
        {
            // BasicContainer.RebuildHeight shows this for every child and then hides it again on
            // the control at index 1.
            panelControl5.Visible = _Visible;
        }

        public virtual void FillBaseParams()
        {

        }

        /// <summary>
        /// Returns empty settings; BasicContainer overrides this to store its operator and each
        /// child's settings in Group.
        /// </summary>
        public virtual BasicSettings GetSettings()
        {
            return new BasicSettings();
        }

        public virtual void RestoreSettings(BasicSettings settings)
        {

        }

    }
}

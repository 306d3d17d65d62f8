/*
 * A user control with two buttons docked on the right and an operator drop-down along the bottom,
 * meant to be extended through its virtual methods. Setting TypeOfOperator fills the drop-down
 * with the items for that type and sets EditValue to the first item's Value. Each instance gets a
 * new partGuid, which is stored in the Tag of both buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public partial class BasicTaskUC : UserControl
    {
        public BasicTaskContainer ParentUC;
        public IZennoDor baseShellProvider;
        public Guid CurrGuid;
        private OperatorsList operatorsList;
        public ParamGroupType UCType;
        private OperatorType operatorType;
        internal List<OperatorItem> operatorItems;
        public Guid partGuid;

        public CommonFields LocalizedFields
        {
            get { return GlobalSettings.CommonFields; }
        }

        public OperatorType TypeOfOperator
        {
            get { return operatorType; }
            set
            {
                // The setter can run before Load creates the list, so it builds one here when none
                // exists yet.
                if (operatorsList == null)
                    operatorsList = new OperatorsList(GlobalSettings.CommonFields);
                operatorType = value;
                operatorItems = operatorsList.GetOperatorsListByType(TypeOfOperator);
                operatorLookUp.Properties.DataSource = operatorItems;
                // A null or empty item list leaves EditValue unchanged.
                if (operatorItems != null && operatorItems.Count > 0)
                    operatorLookUp.EditValue = operatorItems.First().Value;
            }
        }

        public BasicTaskUC()
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            menuButton.Tag = browseButton.Tag = partGuid;
        }

        public BasicTaskUC(IZennoDor _baseShellProvider, Guid _CurrGuid)
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            menuButton.Tag = browseButton.Tag = partGuid;
            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
        }

        private void BasicTaskUC_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            operatorsList = new OperatorsList(GlobalSettings.CommonFields);
        }

        public void SetBottomPanelVisibility(bool _Visible)
        {
            // The early return stops the height from being adjusted twice; without it, hiding
            // twice would shrink 147 to 123 and then to 99.
            if (lookUpPanel.Visible == _Visible)
                return;
            lookUpPanel.Visible = _Visible;
            // The control's Height follows the bottom panel: 147 with its 24-high panel becomes
            // 123 when hidden and goes back to 147 when shown.
            Height += _Visible ? lookUpPanel.Height : -lookUpPanel.Height;
        }

        public void SetRightPanelVisibility(bool _Visible)
        {
            buttonPanel.Visible = _Visible;
        }

        public virtual void FillBaseParams()
        {
        }

        /// <summary>
        /// The base returns a default settings object; subclasses override it and RestoreSettings
        /// to round-trip their own values.
        /// </summary>
        public virtual TaskContainerSettings GetSettings()
        {
            return new TaskContainerSettings();
        }

        public virtual void RestoreSettings(TaskContainerSettings settings)
        {
        }

        public virtual void SetColor(Color color)
        {
        }
    }
}

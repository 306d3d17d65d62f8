/*
 * Provides the base WinForms control for a task editor: a right panel with "+" and "-" buttons and
 * a bottom lookup of operators. The operator list is loaded from the data folder of the shell's
 * CommonFields, either on Load or on the first set of TypeOfOperator, whichever comes first.
 * Setting TypeOfOperator refills the lookup and selects the first operator. The virtual settings
 * and colour methods do nothing here, so derived editors supply the real behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class BasicTaskUC : UserControl
    {
        public BasicTaskContainer ParentUC;
        public IZennoDor baseShellProvider = null;
        public Guid CurrGuid;

        OperatorsList operlist = null;
        public ParamGroupType UCType;
        OperatorType _TypeOfOperator;
        internal List<OperatorItem> opersitems;

        public Guid partGuid;

        public BasicTaskUC()
        { 
            InitializeComponent();
            // Both buttons carry this instance's own Guid in Tag, which links them to this
            // control.
            partGuid = Guid.NewGuid();
            btSelectAll.Tag = btClearAll.Tag = partGuid;
        }
        public BasicTaskUC(IZennoDor _baseShellProvider, Guid _CurrGuid)
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            btSelectAll.Tag = btClearAll.Tag = partGuid;

            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
        }
        /// <summary>
        /// Requires baseShellProvider to be an AutoGRAPH. Otherwise the cast yields null and
        /// reading CommonFields throws.
        /// </summary>
        public CommonFields f { get { return (baseShellProvider as AutoGRAPH).CommonFields; } }


        private void OnLoad(object sender, EventArgs e)
        {
            // Skips loading in the designer, where no shell provider exists.
            if (DesignMode) return;
            operlist = OperatorsWorker.LoadOperators(f.DataPath);
        }

        public OperatorType TypeOfOperator
        {
            get { return _TypeOfOperator; }
            set 
            {
                // Loads lazily because the property can be set before Load runs.
                if (operlist == null) operlist = OperatorsWorker.LoadOperators(f.DataPath);
                // The type is stored before GetAvailableOperators is handed this control.
                _TypeOfOperator = value;
                opersitems = operlist.GetAvailableOperators(this);
                ContainerEditParam.Properties.DataSource = opersitems;
                // Selects by oId, the lookup's ValueMember. A null or empty list leaves EditValue
                // as it was.
                if ((opersitems != null) && (opersitems.Count() > 0)) ContainerEditParam.EditValue = opersitems.First().oId;
            }
        }
        public void SetBottomPanelVisibility(bool _Visible)
        {
            
            // Acting only on a real change keeps the height from being adjusted twice. For
            // example, hiding at height 127 with a 21-pixel panel gives 106.
            if (this.panelBottom.Visible != _Visible)
            {
                this.panelBottom.Visible = _Visible;
                this.Height = this.Height + (_Visible ? this.panelBottom.Height : - this.panelBottom.Height);
            }
        }

        public void SetRightPanelVisibility(bool _Visible)
        {
            this.panelRight.Visible = _Visible;
        }
        public virtual void FillBaseParams()
        {

        }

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

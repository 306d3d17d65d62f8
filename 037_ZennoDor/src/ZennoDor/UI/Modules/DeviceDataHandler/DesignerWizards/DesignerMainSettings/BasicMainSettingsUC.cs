/*
 * A base WinForms settings page that stores a shell provider, a Guid and a parameter list from its
 * constructor for subclasses to use. Subclasses override GetSettings and RestoreSettings; the base
 * versions return an empty BasicMainSettings and do nothing.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrariNo;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class BasicMainSettingsUC : UserControl
    {
        protected IZennoDor baseShellProvider;
        protected Guid CurrGuid;
        protected List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> ParamsList;
        private IContainer components;

        /// <summary>
        /// Leaves the stored fields at their defaults, so subclasses that read them need the other
        /// constructor.
        /// </summary>
        public BasicMainSettingsUC()
        {
            InitializeComponent();
        }

        public BasicMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<ZennoDor.Modules.DeviceDataHandler.DesignerParam> _ParamsList)
        {
            InitializeComponent();

            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
            // The list reference is shared, not copied, so changes made by either side are visible
            // to both.
            ParamsList = _ParamsList;
        }

        public virtual BasicMainSettings GetSettings()
        {
            return new BasicMainSettings();
        }

        public virtual void RestoreSettings(BasicMainSettings settings)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers a container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

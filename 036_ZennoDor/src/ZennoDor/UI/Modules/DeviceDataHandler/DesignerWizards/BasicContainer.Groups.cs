using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class BasicContainer
    {
        /// <summary>A child's settings button: the child (found by its tag) is wrapped in a new group at its place.</summary>
        void AddNewGroup(object sender, EventArgs e)
        {
            var tag = (Guid)((SimpleButton)sender).Tag;
            foreach (Control c in pnlChildsContainer.Controls)
                if (c is BasicUC child && child.partGuid == tag)
                {
                    AddNewGroup(child, pnlChildsContainer.Controls.IndexOf(c));
                    return;
                }
            AddNewGroup(null, 0);
        }

        /// <summary>
        /// Adds a group (a container of this one's child type and operators) at the end, or in the place of panel, which it
        /// then holds; settings, when given, fill the new group.
        /// </summary>
        void AddNewGroup(BasicUC panel, int index, ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            SuspendLayout();
            var group = new BasicContainer(this, UCtype, TypeOfOperator, baseShellProvider, CurrGuid, ParamsList, CurrParam);
            baseShellProvider.TranslateForm(group);
            group.OnDeleteAllChilds += OnDeleteChild;
            group.OpenedGroups = Math.Min(OpenedGroups + 1, colors.Length - 1);
            group.Dock = DockStyle.Top;
            group.pnlChildsContainer.Padding = new Padding(15, 3, 3, 3);
            group.UCType = UCType;
            if (settings != null)
                group.RestoreSettings(settings);
            if (panel != null)
            {
                panel.SettingsButton.Click -= AddNewGroup;
                panel.ExpandButton.Click -= OnDeleteChild;
                pnlChildsContainer.Controls.Remove(panel);
                group.LookUpEditor.EditValue = panel.LookUpEditor.EditValue;
                group.AddNewPanel(panel);
            }
            pnlChildsContainer.Controls.Add(group);
            if (panel != null)
                pnlChildsContainer.Controls.SetChildIndex(group, index);
            SwitchButtonAllGroup();
            ResumeLayout();
        }
    }
}

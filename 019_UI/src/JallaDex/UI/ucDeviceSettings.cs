/*
 * Loads and stores the IsTaskGroup flag of a setModuleMapsDevice settings object through one check
 * box; the designer wires the get and set settings events to the two handlers. Each handler asks
 * the shell for the task element's node by e.Guid and touches the flag only for an Elements node,
 * otherwise disabling the box.
 */
using GarraTix;
using GarraTix.UI;
using System;

namespace JallaDex.UI
{
    public partial class ucDeviceSettings : ModuleControl
    {
        public ucDeviceSettings()
        {
            InitializeComponent();
        }

        private void ucDeviceSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo elementInfo
                = ((IZennoDor)e.ShellProvider).GetElementNodeInfo(ElementType.TaskElement, e.Guid);

            // A missing node, a non-Elements node or a settings object of another type all take
            // the else branch.
            if (elementInfo != null
                && elementInfo.Type == GroupNodeType.Elements
                && e.SettingsObject is setModuleMapsDevice mapsDevice)
            {
                chkIsTaskGroup.Enabled = true;
                chkIsTaskGroup.Checked = mapsDevice.IsTaskGroup;
            }
            else
            {
                chkIsTaskGroup.Enabled = false;
                return;
            }
        }

        private void ucDeviceSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo elementInfo
                = ((IZennoDor)e.ShellProvider).GetElementNodeInfo(ElementType.TaskElement, e.Guid);

            if (elementInfo != null 
                && elementInfo.Type == GroupNodeType.Elements
                && e.SettingsObject is setModuleMapsDevice mapsDevice)
            {
                chkIsTaskGroup.Enabled = true;
                // Writes back only under the same test used when loading, so a disabled box leaves
                // the stored flag unchanged.
                mapsDevice.IsTaskGroup = chkIsTaskGroup.Checked;
            }
            else
            {
                chkIsTaskGroup.Enabled = false;
                return;
            }
        }
    }
}

/*
 * Shows a list of violation entries as collapsible layout groups, each hosting a panel, a
 * scrollable container and a TaskViolationUC editor. The GetControlSettings handler builds one
 * group per saved entry, while the SetControlSettings handler walks the groups and writes each
 * editor's settings back as a new list. Groups can be added from the top button and removed from a
 * header button after a Yes/No confirmation, and expanding one group collapses the others.
 * ShellHost must be assigned before any group is added, because building the editor dereferences
 * it.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks
{
    public partial class GrpComOptTaskViolations : ModuleControl
    {
        /// <summary>
        /// Default caption for groups with no saved settings or with an empty caption.
        /// </summary>
        [Translatable]
        public string str_NewViolation = "New violation";

        [Translatable]
        public string str_Confirmation = "Confirmation";

        [Translatable]
        public string str_AreYouSure = "Are you sure";

        /// <summary>
        /// Groups created by AddViolation, kept so that ShowTrueForSingleGroup can collapse the
        /// others and RemoveViolation can drop them.
        /// </summary>
        private readonly List<LayoutControlGroup> li_lcgViolations = new List<LayoutControlGroup>();

        /// <summary>
        /// Host passed to each editor, used to build its parameter list and to translate it.
        /// </summary>
        internal GarraTix.UI.IZennoDor ShellHost;

        public GrpComOptTaskViolations()
        {
            InitializeComponent();
        }

        private void TasksViolationsGrpComSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any other settings type is ignored.
            if (!(e.SettingsObject is TasksViolationSettingsGrpCom l_ObjAreaSettings))
                return;

            // Adds one group per saved entry, in list order.
            foreach (TaskViolationSettings l_DevAreaSettings in l_ObjAreaSettings.ViolationSettings)
                AddViolation(l_DevAreaSettings);
        }

        private void TasksViolationsGrpComSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any other settings type is left unchanged.
            if (!(e.SettingsObject is TasksViolationSettingsGrpCom l_ObjAreaSettings))
                return;

            List<TaskViolationSettings> l_objTaskLimits = new List<TaskViolationSettings>();

            // Relies on the nesting that AddViolation builds (group item, PanelControl,
            // XtraScrollableControl as its first control, TaskViolationUC as the scroller's first
            // control). Items in any other shape are skipped, and the result follows the order of
            // lcgSettings.Items.
            foreach (LayoutControlGroup l_Group in lcgSettings.Items.OfType<LayoutControlGroup>())
                foreach (LayoutControlItem l_Control in l_Group.Items.OfType<LayoutControlItem>())
                    if (l_Control.Control is PanelControl l_Panel &&
                        l_Panel.Controls[0] is XtraScrollableControl l_Scroll &&
                        l_Scroll.Controls[0] is TaskViolationUC l_DevID)
                        l_objTaskLimits.Add(l_DevID.GetSettings());

            // Replaces the whole list, so with no groups the settings get an empty list.
            l_ObjAreaSettings.ViolationSettings = l_objTaskLimits;
        }

        private void AddViolation(object a_sender, EventArgs a_Event)
        {
            AddViolation(null);
        }

        /// <summary>
        /// A null argument creates a blank entry captioned str_NewViolation; otherwise the group is
        /// filled from the given settings.
        /// </summary>
        private void AddViolation(TaskViolationSettings l_DevAreaSettings)
        {
            LayoutControlGroup l_Group = new LayoutControlGroup()
            {
                ExpandButtonVisible = true,
                HeaderButtonsLocation = GroupElementLocation.AfterText,
                ExpandOnDoubleClick = true
            };

            lcSettings.GroupExpandChanged += cgSettings_GroupExpandChanged;
            li_lcgViolations.Add(l_Group);
            lcgSettings.AddGroup(l_Group);
            // Collapses every previously added group, so only the new one stays open.
            ShowTrueForSingleGroup(l_Group);
            l_Group.Padding = new Padding(0);

            DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl l_Close = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonControl()
            {
                UseCaption = false
            };

            l_Close.ImageOptions.SvgImage = Properties.Resources.action_cancel;
            l_Group.CustomHeaderButtons.Add(l_Close);
            l_Group.CustomButtonClick += ControlGroup_CustomButtonClick;

            Skin l_Skin = CommonSkins.GetSkin(lcMain.LookAndFeel);
            // Tints the header text with the current skin's highlight colour, so it follows the
            // active look and feel.
            l_Group.AppearanceGroup.ForeColor = l_Skin.Colors[CommonColors.Highlight].normalizedColor();
            l_Group.Text = l_DevAreaSettings == null ? str_NewViolation : l_DevAreaSettings.ViolationCaption;

            PanelControl l_objParent = new PanelControl();

            LayoutControlItem l_DevSettingsHolder = l_Group.AddItem();
            l_DevSettingsHolder.Control = l_objParent;
            l_DevSettingsHolder.Text = String.Empty;
            l_DevSettingsHolder.TextVisible = false;
            l_DevSettingsHolder.Padding = new Padding(0);
            // Sizes the holder to the settings area so the editor fills it.
            l_DevSettingsHolder.Size = lcSettings.Size;

            XtraScrollableControl l_Scroll = new XtraScrollableControl()
            {
                Dock = DockStyle.Fill
            };

            l_objParent.Controls.Add(l_Scroll);
            l_objParent.BorderStyle = BorderStyles.NoBorder;

            TaskViolationUC l_UniqueSettings = new TaskViolationUC(ShellHost, global::ZennoDor.Modules.DeviceDataHandler.Tasks.TasksExtenders.GetParametersList((GarraTix.IZennoDor)ShellHost))
            {
                // Tag links the editor back to its group, which ChangeTaskViolationText uses to
                // retitle the header.
                Tag = l_Group
            };

            // With no saved settings the editor starts from a fresh object whose caption matches
            // the header.
            l_UniqueSettings.RestoreSettings(l_DevAreaSettings ?? new TaskViolationSettings() { ViolationCaption = str_NewViolation });
            l_UniqueSettings.Dock = DockStyle.Fill;
            l_UniqueSettings.OnChangeTaskViolationText += ChangeTaskViolationText;

            // Translation runs before the editor is added to the scroller.
            ShellHost.TranslateForm(l_UniqueSettings);
            l_Scroll.Controls.Add(l_UniqueSettings);
        }

        private void ChangeTaskViolationText(TaskViolationUC a_DevAreaSettings, string a_ViolationCaption)
        {
            LayoutControlGroup l_Group = a_DevAreaSettings.Tag as LayoutControlGroup;

            // An empty or null caption falls back to str_NewViolation, so the header never goes
            // blank.
            if (l_Group != null)
                l_Group.Text = String.IsNullOrEmpty(a_ViolationCaption) ? str_NewViolation : a_ViolationCaption;
        }

        private void ControlGroup_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            // Answering No leaves the group untouched.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            // The sender is the group whose header button was clicked.
            LayoutControlGroup l_Group = sender as LayoutControlGroup;

            RemoveViolation(l_Group);
        }

        private void RemoveViolation(LayoutControlGroup a_Group)
        {
            // Walks backward and disposes each item's hosted control, which with WinForms also
            // disposes the scroller and editor inside it.
            for (int i = a_Group.Items.Count - 1; i > -1; i--)
            {
                if ((a_Group.Items[i] as LayoutControlItem) is LayoutControlItem l_objControlItem &&
                    !(l_objControlItem.Control is null))
                {
                    l_objControlItem.Control.Dispose();
                    l_objControlItem.Control = null;
                }
            }

            // Removing the group from the list stops ShowTrueForSingleGroup from touching it.
            li_lcgViolations.Remove(a_Group);

            a_Group.Items.Clear();

            // Finds the group's position in lcgSettings and removes it there.
            lcgSettings.Items.RemoveAt(lcgSettings.Items.IndexOf(a_Group));
        }

        private void cgSettings_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            // Acts only on expansion, so collapsing a group opens no other.
            if (e.Group.Expanded)
                ShowTrueForSingleGroup(e.Group as LayoutControlGroup);
        }

        private void ShowTrueForSingleGroup(LayoutControlGroup a_objSection)
        {
            foreach (LayoutControlGroup l_Group in li_lcgViolations)
                if (l_Group != a_objSection)
                    l_Group.Expanded = false;
        }
    }
}

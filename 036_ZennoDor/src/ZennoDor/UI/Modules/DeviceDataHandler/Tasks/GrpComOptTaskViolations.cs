/*
 * Shows a list of collapsible groups in which each group hosts one violation editor, created from
 * saved settings or blank by the add button. The GetControlSettings handler builds one group per
 * stored entry, and the SetControlSettings handler reads every editor back into the settings
 * object in group order. Each group nests a borderless panel, then a scrollable container, then
 * the editor, and reading settings depends on that nesting. Expanding any group collapses all
 * others, and a header button removes a group after a Yes/No prompt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.Tasks;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Properties;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using static GarraTix.Extenders.StringExtenders;
using AGIUI = GarraTix.UI;
using System.Windows.Forms;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.XtraEditors.ButtonsPanelControl;

namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks;

public partial class GrpComOptTaskViolations : GarraTix.ModuleControl
{
	/// <summary>
	/// Must be assigned before any group is added, because each new editor is built and translated
	/// through it.
	/// </summary>
	internal GarraTix.UI.IZennoDor Shell;
	/// <summary>
	/// Holds the same groups as grGroups, so collapsing can skip the header group of the layout.
	/// </summary>
	private readonly List<LayoutControlGroup> grViolations = new();
	[GarraTix.TranslatableAttribute()]
	public string str_NewViolation = "Новый контроль".normalizedString();
	[GarraTix.TranslatableAttribute()]
	public string str_Confirmation = "Подтверждение удаления".normalizedString();
	[GarraTix.TranslatableAttribute()]
	public string str_AreYouSure = "Вы действительно хотите удалить вкладку?".normalizedString();

	public GrpComOptTaskViolations()
	{
		InitializeComponent();
		// The Get handler fills the UI from the settings object and the Set handler writes the UI
		// back into it.
		SetControlSettings += GrpComOptTaskViolations_SetControlSettings;
		GetControlSettings += GrpComOptTaskViolations_GetControlSettings;
	}

	private void GrpComOptTaskViolations_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
	{
		//Настройки оптимизации
		if (e.SettingsObject is not TasksViolationSettingsGrpCom set)
			return;
		// Appends groups and never removes existing ones, so a second call adds a second set of
		// entries.
		foreach (var s in set.ViolationSettings)
			addViolation(s);
	}

	private void GrpComOptTaskViolations_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
	{
		//Настройки оптимизации
		if (e.SettingsObject is not TasksViolationSettingsGrpCom set)
			return;

		List<TaskViolationSettings> settings = new();
		// Only items that are groups holding a panel, then a scrollable container, then an editor
		// as their first children are read, and the rest are skipped.
		foreach (LayoutControlGroup g in grGroups.Items.OfType<LayoutControlGroup>())
		{
			foreach (LayoutControlItem lc in g.Items.OfType<LayoutControlItem>())
			{
				if (lc.Control is not PanelControl panelHost)
					continue;
				if (panelHost.Controls[0] is not XtraScrollableControl scroll)
					continue;
				if (scroll.Controls[0] is not TaskViolationUC taskF)
					continue;
				settings.Add(taskF.GetSettings());
			}
		}
		// Replaces the stored list, so deleted groups drop out of the saved settings.
		set.ViolationSettings = settings;
	}

	private void addNewViolation(object sender, EventArgs e)
	{
		addViolation(null);
	}

	/// <summary>
	/// A null argument means a blank entry with the default caption; otherwise the caption and
	/// editor state come from the given settings.
	/// </summary>
	private void addViolation(TaskViolationSettings s)
	{
		LayoutControlGroup gr = new()
		{
			ExpandButtonVisible = true,
			HeaderButtonsLocation = GroupElementLocation.AfterText,
			ExpandOnDoubleClick = true
		};
		layoutViolations.GroupExpandChanged += gr_ExpandedChanged;
		grViolations.Add(gr);
		grGroups.AddGroup(gr); //Вкладка
		// Collapses every other group, so the new group is the only expanded one.
		gr_ExpandedChanged(gr); //Свернуть другие панели
		gr.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

		ButtonControl btnClose = new() { UseCaption = false };
		btnClose.ImageOptions.SvgImage = Resources.wyj;
		gr.CustomHeaderButtons.Add(btnClose);
		// The close button raises this event with the group as sender, which is how deletion knows
		// which group to remove.
		gr.CustomButtonClick += gr_CustomButtonClick;

		Skin skin = CommonSkins.GetSkin(scrollableViolations.LookAndFeel);
		gr.AppearanceGroup.ForeColor = GarraTix.Extenders.ColorExtenders.normalizedColor(skin.Colors[CommonColors.Highlight]);
		gr.Text = s == null ? str_NewViolation : s.ViolationCaption;

		PanelControl panel = new() { BorderStyle = BorderStyles.NoBorder, };
		LayoutControlItem item = gr.AddItem();
		item.Control = panel;
		item.Text = string.Empty;
		item.TextVisible = false;
		item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
		item.Size = layoutViolations.Size;

		XtraScrollableControl scroll = new() { Dock = DockStyle.Fill, };
		panel.Controls.Add(scroll);

		TaskViolationUC taskF = new(Shell, TasksExtenders.GetParametersList(Shell));
		// Lets a caption change in the editor find the group header it belongs to.
		taskF.Tag = gr; //Заголовок вкладки
		taskF.RestoreSettings(s == null ? new TaskViolationSettings() { ViolationCaption = str_NewViolation } : s);
		taskF.Dock = DockStyle.Fill;
		taskF.OnChangeTaskViolationText += taskF_OnChangeTaskViolationText;
		Shell.TranslateForm(taskF);
		scroll.Controls.Add(taskF);
	}

	private void taskF_OnChangeTaskViolationText(TaskViolationUC sender, string text)
	{
		var gr = sender.Tag as LayoutControlGroup;
		if (gr != null)
			gr.Text = string.IsNullOrEmpty(text) ? str_NewViolation : text;
	}

	private void gr_CustomButtonClick(object sender, BaseButtonEventArgs e)
	{
		if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
		    DialogResult.No)
			return;
		LayoutControlGroup btn = sender as LayoutControlGroup;
		deleteViolation(btn);
	}

	private void deleteViolation(LayoutControlGroup group)
	{
		// Disposes each item's panel, which also disposes the scrollable container and editor
		// inside it, before the items are cleared.
		for (int i = group.Items.Count - 1; i > -1; i--)
		{
			if (group.Items[i] is not LayoutControlItem item)
				continue;
			item.Control.Dispose();
			item.Control = null;
		}

		group.Items.Clear();
		// Removing the group from both grGroups and grViolations keeps the two collections
		// matched.
		grGroups.Items.RemoveAt(grGroups.Items.IndexOf(group));
		grViolations.Remove(group);
	}

	private void gr_ExpandedChanged(object sender, LayoutGroupEventArgs e)
	{
		// Reacts only to expanding, so collapsing a group never changes the others.
		if (e.Group.Expanded)
			gr_ExpandedChanged(e.Group as LayoutControlGroup);
	}

	private void gr_ExpandedChanged(LayoutControlGroup exceptGroup)
	{
		foreach (LayoutControlGroup g in grViolations)
			if (g != exceptGroup)
				g.Expanded = false;
	}
}

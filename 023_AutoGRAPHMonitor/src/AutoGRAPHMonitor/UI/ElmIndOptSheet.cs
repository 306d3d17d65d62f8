/*
 * Edits a device's rule list and its list of extra property names in two DevExpress grids, bound
 * to lists taken from and handed back to a settings object. The GetControlSettings handler builds
 * the parameter tree for the element, keeps only the rules whose parameter exists in it and binds
 * them. The SetControlSettings handler writes the bound lists back to the settings object. The
 * one-time Load handler must run before rows are added or the action popup opens, because it
 * supplies the module settings that provide message templates. Grid events draw icons, choose
 * per-cell editors, fill defaults for new rows and validate them; copy and paste share a cloned
 * buffer.
 */
using GarraTix;
using GarraTix.UI;
using AutoGRAPHMonitor.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using ShowButtonModeEnum = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI
{
	public class ElmIndOptSheet : ModuleControl
	{
		/// <summary>
		/// Error text that gridView1_ValidateRow sets when a rule has no parameter.
		/// </summary>
		[Translatable]
		public string Msg_ParamEmpty = StringDecoder.Lookup(22125);

		/// <summary>
		/// Error text that gridView1_ValidateRow sets when a rule's Value1 is null.
		/// </summary>
		[Translatable]
		public string Msg_ValueEmpty = StringDecoder.Lookup(22094);

		/// <summary>
		/// Lookup tables handed to the action editor in ElmInd_Load.
		/// </summary>
		internal Dictionary<string, LookUpEditItem[]> LookUpItems;

		/// <summary>
		/// Host services for the parameter tree, settings, the property registry, serial numbers
		/// and object cloning; must be set before Load and GetControlSettings run.
		/// </summary>
		internal GarraTix.UI.IZennoDor Shell;

		/// <summary>
		/// Parameter tree of the element being edited, rebuilt on every GetControlSettings; null
		/// when ShellExtensions.BuildParameterTree returns none, and then the grid is bound to an
		/// empty rule list.
		/// </summary>
		private TreeParametersContainer container;

		[Translatable]
		public string ColumnName = StringDecoder.Lookup(22192);

		[Translatable]
		public string parmTabular = StringDecoder.Lookup(22187);

		[Translatable]
		public string parmFinal = StringDecoder.Lookup(22179);

		/// <summary>
		/// columnUnit, columnName, columnKind and columnType become the captions of the sensor
		/// tree-list columns in ElmSettings_GetControlSettings.
		/// </summary>
		[Translatable]
		public string columnUnit = StringDecoder.Lookup(22181);

		[Translatable]
		public string columnName = StringDecoder.Lookup(22192);

		[Translatable]
		public string columnKind = StringDecoder.Lookup(22168);

		[Translatable]
		public string columnType = StringDecoder.Lookup(22163);

		[Translatable]
		public string columnCaption = StringDecoder.Lookup(22166);

		/// <summary>
		/// Pairs the integer keys 0 through 5 with looked-up display strings.
		/// </summary>
		public static LookUpEditItem[] RuleTypes = new LookUpEditItem[]
		{
			new LookUpEditItem(0, StringDecoder.Lookup(21377)),
			new LookUpEditItem(1, StringDecoder.Lookup(21383)),
			new LookUpEditItem(2, StringDecoder.Lookup(21381)),
			new LookUpEditItem(3, StringDecoder.Lookup(21497)),
			new LookUpEditItem(4, StringDecoder.Lookup(21503)),
			new LookUpEditItem(5, StringDecoder.Lookup(21489))
		};

		/// <summary>
		/// Module-wide settings loaded in ElmInd_Load; they provide message templates for new rows
		/// and for the action popup, so those paths need Load to have run first.
		/// </summary>
		private ModIndSettings modsettings;

		/// <summary>
		/// Holds the rule cloned by copyItemAction for pasteItemAction; set to null on Load.
		/// </summary>
		private RuleSetting buffer;

		/// <summary>
		/// Together with etypeEndEvent and etypeBoth, supplies the captions of the execute-type
		/// lookup built in ElmInd_Load.
		/// </summary>
		[Translatable]
		public string etypeStartEvent = StringDecoder.Lookup(22158);

		[Translatable]
		public string etypeEndEvent = StringDecoder.Lookup(22268);

		[Translatable]
		public string etypeBoth = StringDecoder.Lookup(22252);

		/// <summary>
		/// First ActionEditorControl among the message popup's children, or null. The OfType filter
		/// matters because this popup also contains scheduleSettingsPopup.
		/// </summary>
		private ActionEditorControl ActionEditor
		{
			get
			{
				return this.popupContainerControl1.Controls.OfType<ActionEditorControl>().FirstOrDefault<ActionEditorControl>();
			}
		}

		/// <summary>
		/// First ScheduleEditorControl inside the schedule popup, or null if none is present.
		/// </summary>
		private ScheduleEditorControl ScheduleEditor
		{
			get
			{
				return this.scheduleSettingsPopup.Controls.OfType<ScheduleEditorControl>().FirstOrDefault<ScheduleEditorControl>();
			}
		}

		private IContainer components;

		private GridControl gridControl1;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerMessage;

		private PopupContainerControl popupContainerControl1;

		private ActionEditorControl actionEditorControl1;

		private BindingSource ruleSettingBindingSource;

		private AdvBandedGridView gridView1;

		private BandedGridColumn bandedGridColumnParm;

		private BandedGridColumn bandedGridColumnCon;

		private BandedGridColumn bandedGridColumnValue1;

		private BandedGridColumn bandedGridColumnValue2;

		private BandedGridColumn gridColumnMessage;

		private RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEditSensor;

		private TreeList treeListSensors;

		private GridControl gridControlAdditionalProps;

		private GridView gridViewAdditionalProps;

		private GridColumn gridColumnPropName;

		private RepositoryItemComboBox repositoryItemAditionalProperties;

		private BindingSource additionalPropsBindingSource;

		private BandedGridColumn bandedGridColumnEvType;

		private RepositoryItemImageComboBox repositoryItemImageComboBoxEvents;

		private ImageCollection iconsImageCollection;

		private BandedGridColumn gridColumnSchedule;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEditSchedule;

		private PopupContainerControl scheduleSettingsPopup;

		private ScheduleEditorControl scheduleEditorControl1;

		private BandedGridColumn bandedGridColumnTimeout;

		private RepositoryItemSpinEdit repositoryItemSpinEditTimeout;

		private BandedGridColumn bandedGridColumnEnabled;

		private RepositoryItemCheckEdit repositoryItemCheckEditEnabled;

		private BandedGridColumn bandedGridColumnExec;

		private RepositoryItemLookUpEdit repositoryItemLookUpEditEvent;

		private GridBand gridBand1;

		private GridBand gridBand2;

		private BandedGridColumn bandedGridColumnSensor;

		private BandedGridColumn bandedGridColumnOp;

		public ElmIndOptSheet()
		{
			this.InitializeComponent();
			// Attached after InitializeComponent because the editor's TreeList is assigned there.
			this.repositoryItemTreeListLookUpEditSensor.TreeList.CustomDrawNodeCell += this.TreeList_CustomDrawNodeCell;
		}

		/// <summary>
		/// Hands the bound lists back by reference, so the saved rules are the filtered list built
		/// in GetControlSettings plus any grid edits. A data source of another type is written as
		/// null.
		/// </summary>
		private void ElmSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmIndSettings elmIndSettings = e.SettingsObject as ElmIndSettings;
			if (elmIndSettings == null)
			{
				return;
			}
			elmIndSettings.Rules = (this.ruleSettingBindingSource.DataSource as List<RuleSetting>);
			elmIndSettings.AdditionalProps = (this.additionalPropsBindingSource.DataSource as List<RuleAdditionalProperty>);
		}

		/// <summary>
		/// Loads a settings object into the sheet. Other types are ignored. The step order matters:
		/// the parameter tree must exist before rules are filtered against it.
		/// </summary>
		private void ElmSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ElmIndSettings elmIndSettings = e.SettingsObject as ElmIndSettings;
			if (elmIndSettings == null)
			{
				return;
			}
			// The tree is built for the element identified by e.Guid and can be null; the editor
			// setup and rule filtering below depend on it.
			this.container = ShellExtensions.BuildParameterTree(this.Shell, e.Guid);
			this.repositoryItemTreeListLookUpEditSensor.DataSource = ((this.container != null) ? this.container.TreeNodes : null);
			if (this.container != null)
			{
				// Column setup is done only when a tree exists and looks the columns up by field
				// name; Kind, Type and Unit get fixed widths of 32, 50 and 40.
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Kind").OptionsColumn.FixedWidth = true;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Kind").AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Kind").Caption = this.columnKind;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Kind").Width = 32;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Type").OptionsColumn.FixedWidth = true;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Type").Caption = this.columnType;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Type").Width = 50;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Unit").OptionsColumn.FixedWidth = true;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Unit").Caption = this.columnUnit;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Unit").Width = 40;
				this.repositoryItemTreeListLookUpEditSensor.TreeList.Columns.ColumnByFieldName("Name").Caption = this.columnName;
			}
			// Rules with an empty ID get a fresh Guid. This runs before filtering, so the same
			// objects in elmIndSettings.Rules receive the IDs as well.
			if (elmIndSettings.Rules != null)
			{
				using (IEnumerator<RuleSetting> enumerator = (from c in elmIndSettings.Rules
					where c.ID == Guid.Empty
					select c).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						RuleSetting current = enumerator.Current;
						current.ID = Guid.NewGuid();
					}
				}
			}
			// Binds a new list that holds only the rules whose parameter is found as tabular or
			// final in the tree. For example, if the stored rules use parameters A and B and only
			// A is in the tree, the grid shows A, and SetControlSettings later saves a list that
			// holds only A.
			this.ruleSettingBindingSource.DataSource = ((this.container != null) ? (elmIndSettings.Rules ?? new List<RuleSetting>()).Where(new Func<RuleSetting, bool>(this.checkItemInContainer)).ToList<RuleSetting>() : new List<RuleSetting>());
			// The additional-properties list is bound as the same instance, so grid edits change
			// the settings object directly. A null list is replaced with a new empty one.
			this.additionalPropsBindingSource.DataSource = ((elmIndSettings.AdditionalProps == null) ? new List<RuleAdditionalProperty>() : elmIndSettings.AdditionalProps);
			// A null result from the registry becomes an empty dictionary, so the combo box is
			// simply left empty.
			Dictionary<string, PropType> propTypes = this.Shell.PropertiesRegistry.GetPropTypes(ElementType.Device, e.Guid, true);
			if (propTypes == null)
			{
				propTypes = new Dictionary<string, PropType>();
			}
			Dictionary<string, PropType> obj = propTypes;
			this.repositoryItemAditionalProperties.Items.Clear();
			ComboBoxItemCollection items = this.repositoryItemAditionalProperties.Items;
			// Only property names whose type is in ItemContainer.AllowedPropTypes are offered,
			// sorted by name; the items are cleared first so reloading does not duplicate them.
			IEnumerable<string> source = from c in obj
				where ItemContainer.AllowedPropTypes.Contains(c.Value)
				select c.Key;
			items.AddRange(source.OrderBy((string c) => c).ToArray<string>());
		}

		/// <summary>
		/// Runs once: it unsubscribes itself, and it does nothing in the designer.
		/// </summary>
		private void ElmInd_Load(object sender, EventArgs e)
		{
			if (base.DesignMode)
			{
				return;
			}
			this.Load -= this.ElmInd_Load;
			this.buffer = null;
			// GetMySettings must return at least one entry here; the first one is taken as
			// ModIndSettings, and the result is null if it is of another type.
			this.modsettings = (this.Shell.GetMySettings(SettingsType.Individual, ElementType.Root, Guid.Empty, InheritType.Class)[0] as ModIndSettings);
			this.Shell.TranslateForm(this.actionEditorControl1);
			this.actionEditorControl1.InitializeShell(this.Shell, this.LookUpItems);
			this.repositoryItemTreeListLookUpEditSensor.TreeList.OptionsBehavior.AutoPopulateColumns = false;
			this.repositoryItemTreeListLookUpEditSensor.TreeList.OptionsBehavior.PopulateServiceColumns = false;
			// The execute-type lookup maps the three RuleExecuteType values to the translatable
			// captions.
			this.repositoryItemLookUpEditEvent.DataSource = new LookUpEditItem[]
			{
				new LookUpEditItem(RuleExecuteType.Start, this.etypeStartEvent),
				new LookUpEditItem(RuleExecuteType.End, this.etypeEndEvent),
				new LookUpEditItem(RuleExecuteType.Both, this.etypeBoth)
			};
		}

		/// <summary>
		/// Fires when the message popup opens; it fills the action editor with the rules of every
		/// device, but only when the focused row is a rule.
		/// </summary>
		private void repositoryItemPopupContainerMessage_Popup(object sender, EventArgs e)
		{
			if (!(this.gridView1.GetFocusedRow() is RuleSetting))
			{
				return;
			}
			this.ActionEditor.LoadData(this.getLinkRules());
		}

		/// <summary>
		/// Gathers the rules of all devices into LinkRuleModel rows. It reads each device's
		/// individual settings, takes the first ElmIndSettings entry and, for every rule, records
		/// the device name, the parent's name (empty without a parent), the serial number and the
		/// registration number. Device GUIDs must be distinct because ToDictionary throws on
		/// duplicate keys.
		/// </summary>
		private LinkRuleModel[] getLinkRules()
		{
			Dictionary<Guid, GroupOrElementInfo> nodes = this.Shell.GetElementNodes(ElementType.Device, Guid.Empty, true).ToDictionary((GroupOrElementInfo c) => c.GUID, (GroupOrElementInfo c) => c);
			List<LinkRuleModel> list = new List<LinkRuleModel>();
			using (Dictionary<Guid, GroupOrElementInfo>.Enumerator enumerator = nodes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Guid, GroupOrElementInfo> device = enumerator.Current;
					IAutoGRAPHSettings[] mySettings = this.Shell.GetMySettings(SettingsType.Individual, ElementType.Device, device.Key, InheritType.None);
					List<RuleSetting> rules;
					if (mySettings == null)
					{
						rules = null;
					}
					else
					{
						ElmIndSettings elmIndSettings = mySettings.Cast<ElmIndSettings>().FirstOrDefault<ElmIndSettings>();
						rules = ((elmIndSettings != null) ? elmIndSettings.Rules : null);
					}
					List<RuleSetting> ruleSettings = rules;
					if (ruleSettings != null)
					{
						// Looked up once per device and shared by all of its rules; a device
						// without a serial number gets 0.
						int? serialNumber = this.Shell.GetSerialNumber(device.Key);
						int serial = serialNumber.GetValueOrDefault();
						// regProp is passed to GetProps, and its value is read in the projection
						// below; a null value becomes an empty string.
						RegistryProperty regProp = new RegistryProperty("VehicleRegNumber");
						this.Shell.PropertiesRegistry.GetProps(ElementType.Device, device.Key, true, regProp, default(DateTime));
						IEnumerable<RuleSetting> source = ruleSettings;
						// AddRange enumerates the Select at once, so each row uses the device,
						// serial and regProp of the current iteration.
						list.AddRange(source.Select(delegate(RuleSetting c)
						{
							LinkRuleModel linkRuleModel = new LinkRuleModel();
							linkRuleModel.ID = c.ID;
							linkRuleModel.IsGroup = (device.Value.Type == GroupNodeType.Group);
							linkRuleModel.DeviceName = device.Value.Name;
							LinkRuleModel linkRuleModel2 = linkRuleModel;
							GroupOrElementInfo parent = device.Value.Parent;
							string str;
							if (parent == null)
							{
								str = null;
							}
							else
							{
								str = parent.Name;
							}
							string str2 = str;
							if (str2 == null)
							{
								str2 = "";
							}
							linkRuleModel2.DeviceGroup = str2;
							linkRuleModel.Parameter = c.Parameter;
							// The parameter-type text depends only on IsTripParam.
							linkRuleModel.ParameterType = (c.IsTripParam ? StringDecoder.Lookup(21482) : StringDecoder.Lookup(21492));
							linkRuleModel.Serial = serial;
							LinkRuleModel linkRuleModel3 = linkRuleModel;
							object value = regProp.value;
							string str3;
							if (value == null)
							{
								str3 = null;
							}
							else
							{
								str3 = value.ToString();
							}
							string str4 = str3;
							if (str4 == null)
							{
								str4 = "";
							}
							linkRuleModel3.VehicleRegNumber = str4;
							return linkRuleModel;
						}));
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Buttons match the order set in InitializeComponent: 0 opens the list, 1 copies the
		/// focused rule and pastes it at once, which duplicates it and replaces the buffer, and 2
		/// removes the focused rule.
		/// </summary>
		private void ElmIndOptSheet_EditorButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Index == 1)
			{
				this.copyItemAction();
				this.pasteItemAction();
				return;
			}
			if (e.Button.Index != 2)
			{
				return;
			}
			this.removeItemFromRuleCollection();
		}

		/// <summary>
		/// Prepares the action editor before the popup opens. Any pending edit is discarded, a
		/// missing message template is filled from the module settings for the rule's Condition,
		/// and the tooltip shows that template.
		/// </summary>
		private void Popup_QueryPopUp(object sender, CancelEventArgs e)
		{
			ActionEditorControl actionEditor = this.ActionEditor;
			if (actionEditor == null)
			{
				return;
			}
			actionEditor.actionBindingSource.CancelEdit();
			RuleSetting ruleSetting = this.gridView1.GetFocusedRow() as RuleSetting;
			if (ruleSetting != null)
			{
				RuleAction action = ruleSetting.Action;
				if (action != null && action.MessageTemplate == null)
				{
					ruleSetting.Action.MessageTemplate = this.modsettings.GetTemplate((RuleType)ruleSetting.Condition);
				}
				this.actionEditorControl1.SetTooltip("", this.modsettings.GetTemplate((RuleType)ruleSetting.Condition));
			}
			// Binds the cell's own RuleAction object, so the popup edits it in place; an empty
			// cell gets a new RuleAction.
			actionEditor.actionBindingSource.DataSource = ((this.gridView1.EditingValue as RuleAction) ?? new RuleAction());
		}

		/// <summary>
		/// Commits the popup edits and returns the bound action as the cell value. AcceptValue is
		/// set to true however the popup was closed.
		/// </summary>
		private void Popup_CloseUp(object sender, CloseUpEventArgs e)
		{
			ActionEditorControl actionEditor = this.ActionEditor;
			if (actionEditor == null)
			{
				return;
			}
			e.AcceptValue = true;
			actionEditor.actionBindingSource.EndEdit();
			e.Value = actionEditor.actionBindingSource.DataSource;
		}

		/// <summary>
		/// Custom painting for rule rows. The message cell gets one icon per enabled channel, value
		/// cells are tinted when both values are blank, the schedule cell gets an icon, and rules
		/// with neither flag are greyed.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			RuleSetting ruleSetting = this.gridView1.GetRow(e.RowHandle) as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			GridColumn column = e.Column;
			BandedGridColumn gridColumnMessage = this.gridColumnMessage;
			if (column == gridColumnMessage)
			{
				if (ruleSetting.Action == null)
				{
					return;
				}
				Rectangle bounds = e.Bounds;
				// A single offset is used as the top margin, the left margin and part of each
				// step. For example, a cell height of 20 and an icon height of 16 give an offset
				// of 2: the first icon sits at Left+2 and the next one at Left+2+2+16+1 = Left+21.
				// Every icon is positioned vertically by Image07's height.
				int num = (bounds.Height - Resources.Image07.Height) / 2;
				int num2 = bounds.Top + num;
				int num3 = bounds.Left + num;
				int num4 = 1;
				if (ruleSetting.Action.IsJournal)
				{
					e.Graphics.DrawImage(Resources.Image06, num3, num2);
					num3 += num + Resources.Image06.Width + num4;
				}
				if (ruleSetting.Action.IsPopup)
				{
					e.Graphics.DrawImage(Resources.Image08, num3, num2);
					num3 += num + Resources.Image08.Width + num4;
				}
				if (ruleSetting.Action.IsMail)
				{
					e.Graphics.DrawImage(Resources.Image07, num3, num2);
					num3 += num + Resources.Image07.Width + num4;
				}
				if (ruleSetting.Action.IsJabber)
				{
					e.Graphics.DrawImage(Resources.Image05, num3, num2);
					num3 += num + Resources.Image05.Width + num4;
				}
				if (ruleSetting.Action.IsSMS)
				{
					e.Graphics.DrawImage(Resources.Image10, num3, num2);
					num3 += num + Resources.Image10.Width + num4;
				}
				if (ruleSetting.Action.IsSkype)
				{
					e.Graphics.DrawImage(Resources.Image09, num3, num2);
					num3 += num + Resources.Image09.Width + num4;
				}
				if (ruleSetting.Action.IsTelegram)
				{
					e.Graphics.DrawImage(Resources.Image11, num3, num2);
					num3 += num + Resources.Image11.Width + num4;
				}
				if (ruleSetting.Action.IsViber)
				{
					e.Graphics.DrawImage(Resources.Image12, num3, num2);
					num3 += num + Resources.Image12.Width + num4;
				}
				if (ruleSetting.Action.IsViberBot)
				{
					e.Graphics.DrawImage(Resources.Image13, num3, num2);
					num3 += num + Resources.Image13.Width + num4;
				}
				if (ruleSetting.Action.IsFile)
				{
					e.Graphics.DrawImage(Resources.Image02, num3, num2);
					num3 += num + Resources.Image02.Width + num4;
				}
				if (ruleSetting.Action.IsLinkedToRule)
				{
					e.Graphics.DrawImage(Resources.Image01, num3, num2);
					num3 += num + Resources.Image01.Width + num4;
				}
				e.Handled = true;
			}
			else if (e.Column == this.bandedGridColumnValue1 || e.Column == this.bandedGridColumnValue2)
			{
				// Both value columns turn pink only when Value1 and Value2 are both null or have
				// empty text.
				if ((ruleSetting.Value1 == null || string.IsNullOrEmpty(ruleSetting.Value1.ToString())) && (ruleSetting.Value2 == null || string.IsNullOrEmpty(ruleSetting.Value2.ToString())))
				{
					e.Appearance.BackColor = Color.Pink;
				}
			}
			else if (e.Column == this.gridColumnSchedule)
			{
				// Centres the schedule icon. Handled is set even when no icon is drawn, so the
				// cell never shows default text.
				Rectangle bounds = e.Bounds;
				int num5 = bounds.Top + (bounds.Height - Resources.Image18.Height) / 2;
				bounds = e.Bounds;
				int num6 = bounds.Left + (bounds.Width - Resources.Image18.Width) / 2;
				if (ruleSetting.Schedule != null && ruleSetting.Schedule.Enabled)
				{
					e.Graphics.DrawImage(Resources.Image18, num6, num5);
				}
				e.Handled = true;
			}
			// Runs after the column branches for every column, so it replaces the pink tint of
			// value cells on rules that are neither desktop nor web.
			if (!ruleSetting.IsDesktop && !ruleSetting.IsWEB)
			{
				e.Appearance.BackColor = Color.Silver;
			}
		}

		/// <summary>
		/// Serves both CustomRowCellEdit and CustomRowCellEditForEditing. Each branch falls back to
		/// the column's default editor when the factory returns null.
		/// </summary>
		private void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
		{
			RuleSetting ruleSetting = this.gridView1.GetRow(e.RowHandle) as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			if (e.Column == this.bandedGridColumnValue1)
			{
				CustomRowCellEditEventArgs customRowCellEditEventArgs = e;
				RepositoryItem repositoryItem = RuleExtenders.CreateParameterEditor(ruleSetting, this.container, this.Shell);
				if (repositoryItem == null)
				{
					repositoryItem = e.RepositoryItem;
				}
				customRowCellEditEventArgs.RepositoryItem = repositoryItem;
				return;
			}
			if (e.Column == this.bandedGridColumnValue2)
			{
				CustomRowCellEditEventArgs customRowCellEditEventArgs2 = e;
				RepositoryItem repositoryItem2;
				// Value2 gets a parameter editor only when Condition is 4; otherwise a plain
				// hyperlink editor is created for it.
				if (ruleSetting.Condition == 4)
				{
					repositoryItem2 = RuleExtenders.CreateParameterEditor(ruleSetting, this.container, this.Shell);
					if (repositoryItem2 == null)
					{
						repositoryItem2 = e.RepositoryItem;
					}
				}
				else
				{
					repositoryItem2 = new RepositoryItemHyperLinkEdit();
				}
				customRowCellEditEventArgs2.RepositoryItem = repositoryItem2;
				return;
			}
			else
			{
				if (e.Column == this.bandedGridColumnCon)
				{
					CustomRowCellEditEventArgs customRowCellEditEventArgs3 = e;
					RepositoryItem repositoryItem3 = RuleExtenders.CreateStatusComboEditor(ruleSetting, this.container);
					if (repositoryItem3 == null)
					{
						repositoryItem3 = e.RepositoryItem;
					}
					customRowCellEditEventArgs3.RepositoryItem = repositoryItem3;
				}
				return;
			}
		}

		/// <summary>
		/// Defaults for a row typed into the new-item row: fresh ID, desktop and web both on,
		/// Condition 1, and a popup action using the module's TemplateMoreThan. This needs
		/// modsettings, so Load must already have run.
		/// </summary>
		private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			RuleSetting ruleSetting = this.gridView1.GetRow(e.RowHandle) as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			ruleSetting.ID = Guid.NewGuid();
			ruleSetting.IsDesktop = (ruleSetting.IsWEB = true);
			ruleSetting.Condition = 1;
			ruleSetting.Action = new RuleAction
			{
				IsPopup = true,
				PopupSeverity = 1,
				MessageTemplate = this.modsettings.TemplateMoreThan,
				IgnorePeriod = DateTime.MinValue.Date.Add(TimeSpan.FromSeconds(15.0))
			};
		}

		/// <summary>
		/// Checks the parameter first and Value1 second, so only one error is shown at a time. An
		/// empty-string Value1 passes, and Value2 is not checked.
		/// </summary>
		private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			RuleSetting ruleSetting = e.Row as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(ruleSetting.Parameter))
			{
				e.ErrorText = this.Msg_ParamEmpty;
				e.Valid = false;
				return;
			}
			if (ruleSetting.Value1 == null)
			{
				e.Valid = false;
				e.ErrorText = this.Msg_ValueEmpty;
			}
		}

		/// <summary>
		/// A List&lt;T&gt; raises no change events, so the source is reset to null and back to make
		/// the grid show the removal. A focused row that is not in the list leaves it unchanged.
		/// </summary>
		private void removeItemFromRuleCollection()
		{
			BindingSource bindingSource = this.ruleSettingBindingSource;
			List<RuleSetting> list = (bindingSource != null) ? (bindingSource.DataSource as List<RuleSetting>) : null;
			if (list == null || !list.Any<RuleSetting>())
			{
				return;
			}
			list.Remove(this.gridView1.GetFocusedRow() as RuleSetting);
			this.ruleSettingBindingSource.DataSource = null;
			this.ruleSettingBindingSource.DataSource = list;
		}

		/// <summary>
		/// Accepts a parameter only if the tree contains it. Tabular names are checked first and
		/// set IsTripParam false; final names set it true; anything else, or an empty or non-string
		/// value, cancels the change. Without a focused rule the value is accepted unchecked.
		/// </summary>
		private void repositoryItemTreeListLookUpEditSensor_EditValueChanging(object sender, ChangingEventArgs e)
		{
			string name = e.NewValue as string;
			if (string.IsNullOrEmpty(name))
			{
				e.Cancel = true;
				return;
			}
			RuleSetting ruleSetting = this.gridView1.GetFocusedRow() as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			if (this.container.FindTabular(name) != null)
			{
				ruleSetting.IsTripParam = false;
				return;
			}
			if (this.container.FindFinal(name) != null)
			{
				ruleSetting.IsTripParam = true;
				return;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Greys tree nodes whose ParmItem has no parm.
		/// </summary>
		private void TreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			TreeList treeList = sender as TreeList;
			object record = (treeList != null) ? treeList.GetDataRecordByNode(e.Node) : null;
			ParmItem parmItem = record as ParmItem;
			if (parmItem == null)
			{
				return;
			}
			if (parmItem.parm == null)
			{
				e.Appearance.ForeColor = Color.Gray;
			}
		}

		private bool checkItemInContainer(RuleSetting c)
		{
			return this.container.FindTabular(c.Parameter) != null || this.container.FindFinal(c.Parameter) != null;
		}

		private void repositoryItemAditionalProperties_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Index 1 is the Right button added after the Combo button in InitializeComponent.
			if (e.Button.Index != 1)
			{
				return;
			}
			this.removePropItemAction();
		}

		private void removePropItemAction()
		{
			// Same remove-and-rebind pattern as removeItemFromRuleCollection.
			List<RuleAdditionalProperty> list = this.additionalPropsBindingSource.DataSource as List<RuleAdditionalProperty>;
			if (list != null && list.Any<RuleAdditionalProperty>())
			{
				list.Remove(this.gridViewAdditionalProps.GetFocusedRow() as RuleAdditionalProperty);
				this.additionalPropsBindingSource.DataSource = null;
				this.additionalPropsBindingSource.DataSource = list;
			}
		}

		private void copyItemAction()
		{
			RuleSetting ruleSetting = this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			// Clones the rule through the shell, so later edits to the row do not change the
			// buffer.
			this.buffer = (this.Shell.CloneObject(ruleSetting) as RuleSetting);
		}

		private void pasteItemAction()
		{
			if (this.buffer == null)
			{
				return;
			}
			// Each paste clones the buffer again and gives it a new ID, so pasting several times
			// adds separate rules with distinct PelriMex.
			RuleSetting ruleSetting = (RuleSetting)this.Shell.CloneObject(this.buffer);
			ruleSetting.ID = Guid.NewGuid();
			// Adding through the binding source appends to the same list that SetControlSettings
			// hands back.
			this.ruleSettingBindingSource.Add(ruleSetting);
		}

		/// <summary>
		/// Loads the focused rule's schedule, which may be null, into the editor before it is
		/// shown.
		/// </summary>
		private void repositoryItemPopupContainerEditSchedule_Popup(object sender, EventArgs e)
		{
			RuleSetting ruleSetting = this.gridView1.GetFocusedRow() as RuleSetting;
			if (ruleSetting == null)
			{
				return;
			}
			this.ScheduleEditor.LoadSchedule(ruleSetting.Schedule);
		}

		private void repositoryItemPopupContainerEditSchedule_QueryCloseUp(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Replaces the cell value with a schedule built by the editor, and accepts it however the
		/// popup was closed.
		/// </summary>
		private void repositoryItemPopupContainerEditSchedule_CloseUp(object sender, CloseUpEventArgs e)
		{
			ScheduleEditorControl scheduleEditor = this.ScheduleEditor;
			if (scheduleEditor == null)
			{
				return;
			}
			e.AcceptValue = true;
			e.Value = scheduleEditor.BuildSchedule();
		}

		/// <summary>
		/// Ctrl+C copies the focused rule into the buffer, and Ctrl+V appends a fresh clone of it.
		/// </summary>
		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (!e.Control)
			{
				return;
			}
			switch (e.KeyCode)
			{
			case Keys.C:
				this.copyItemAction();
				return;
			case Keys.V:
				this.pasteItemAction();
				return;
			default:
				return;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both grids, their editors and popups, and attaches every handler used above. The
		/// enabled check edit stores false when checked and true when unchecked. The schedule popup
		/// is placed inside the message popup container, and the sensor editor's buttons are Combo,
		/// OK and Right in that order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ElmIndOptSheet));
			this.gridControl1 = new GridControl();
			this.ruleSettingBindingSource = new BindingSource(this.components);
			this.gridView1 = new AdvBandedGridView();
			this.gridBand1 = new GridBand();
			this.bandedGridColumnEnabled = new BandedGridColumn();
			this.repositoryItemCheckEditEnabled = new RepositoryItemCheckEdit();
			this.bandedGridColumnParm = new BandedGridColumn();
			this.repositoryItemTreeListLookUpEditSensor = new RepositoryItemTreeListLookUpEdit();
			this.treeListSensors = new TreeList();
			this.bandedGridColumnCon = new BandedGridColumn();
			this.bandedGridColumnValue1 = new BandedGridColumn();
			this.bandedGridColumnValue2 = new BandedGridColumn();
			this.gridBand2 = new GridBand();
			this.gridColumnSchedule = new BandedGridColumn();
			this.repositoryItemPopupContainerEditSchedule = new RepositoryItemPopupContainerEdit();
			this.scheduleSettingsPopup = new PopupContainerControl();
			this.scheduleEditorControl1 = new ScheduleEditorControl();
			this.bandedGridColumnEvType = new BandedGridColumn();
			this.repositoryItemImageComboBoxEvents = new RepositoryItemImageComboBox();
			this.iconsImageCollection = new ImageCollection(this.components);
			this.bandedGridColumnTimeout = new BandedGridColumn();
			this.repositoryItemSpinEditTimeout = new RepositoryItemSpinEdit();
			this.gridColumnMessage = new BandedGridColumn();
			this.repositoryItemPopupContainerMessage = new RepositoryItemPopupContainerEdit();
			this.popupContainerControl1 = new PopupContainerControl();
			this.actionEditorControl1 = new ActionEditorControl();
			this.bandedGridColumnExec = new BandedGridColumn();
			this.repositoryItemLookUpEditEvent = new RepositoryItemLookUpEdit();
			this.bandedGridColumnSensor = new BandedGridColumn();
			this.bandedGridColumnOp = new BandedGridColumn();
			this.gridControlAdditionalProps = new GridControl();
			this.additionalPropsBindingSource = new BindingSource(this.components);
			this.gridViewAdditionalProps = new GridView();
			this.gridColumnPropName = new GridColumn();
			this.repositoryItemAditionalProperties = new RepositoryItemComboBox();
			((ISupportInitialize)this.gridControl1).BeginInit();
			((ISupportInitialize)this.ruleSettingBindingSource).BeginInit();
			((ISupportInitialize)this.gridView1).BeginInit();
			((ISupportInitialize)this.repositoryItemCheckEditEnabled).BeginInit();
			((ISupportInitialize)this.repositoryItemTreeListLookUpEditSensor).BeginInit();
			((ISupportInitialize)this.treeListSensors).BeginInit();
			((ISupportInitialize)this.repositoryItemPopupContainerEditSchedule).BeginInit();
			((ISupportInitialize)this.scheduleSettingsPopup).BeginInit();
			this.scheduleSettingsPopup.SuspendLayout();
			((ISupportInitialize)this.repositoryItemImageComboBoxEvents).BeginInit();
			((ISupportInitialize)this.iconsImageCollection).BeginInit();
			((ISupportInitialize)this.repositoryItemSpinEditTimeout).BeginInit();
			((ISupportInitialize)this.repositoryItemPopupContainerMessage).BeginInit();
			((ISupportInitialize)this.popupContainerControl1).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((ISupportInitialize)this.repositoryItemLookUpEditEvent).BeginInit();
			((ISupportInitialize)this.gridControlAdditionalProps).BeginInit();
			((ISupportInitialize)this.additionalPropsBindingSource).BeginInit();
			((ISupportInitialize)this.gridViewAdditionalProps).BeginInit();
			((ISupportInitialize)this.repositoryItemAditionalProperties).BeginInit();
			base.SuspendLayout();
			this.gridControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gridControl1.DataSource = this.ruleSettingBindingSource;
			this.gridControl1.Location = new Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repositoryItemPopupContainerMessage,
				this.repositoryItemTreeListLookUpEditSensor,
				this.repositoryItemImageComboBoxEvents,
				this.repositoryItemPopupContainerEditSchedule,
				this.repositoryItemSpinEditTimeout,
				this.repositoryItemCheckEditEnabled,
				this.repositoryItemLookUpEditEvent
			});
			this.gridControl1.Size = new Size(647, 513);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new BaseView[]
			{
				this.gridView1
			});
			this.gridView1.Bands.AddRange(new GridBand[]
			{
				this.gridBand1,
				this.gridBand2
			});
			this.gridView1.Columns.AddRange(new BandedGridColumn[]
			{
				this.bandedGridColumnEnabled,
				this.bandedGridColumnParm,
				this.bandedGridColumnCon,
				this.bandedGridColumnValue1,
				this.bandedGridColumnValue2,
				this.gridColumnMessage,
				this.bandedGridColumnEvType,
				this.gridColumnSchedule,
				this.bandedGridColumnTimeout,
				this.bandedGridColumnExec,
				this.bandedGridColumnSensor,
				this.bandedGridColumnOp
			});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ColumnAutoWidth = true;
			this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			this.gridView1.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.OptionsView.ShowViewCaption = true;
			this.gridView1.ViewCaption = StringDecoder.Lookup(21793);
			this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEditForEditing);
			this.gridView1.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEditForEditing);
			this.gridView1.InitNewRow += new InitNewRowEventHandler(this.gridView1_InitNewRow);
			this.gridView1.ValidateRow += new ValidateRowEventHandler(this.gridView1_ValidateRow);
			this.gridView1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
			this.gridBand1.Caption = "Rule setting";
			this.gridBand1.Columns.Add(this.bandedGridColumnEnabled);
			this.gridBand1.Columns.Add(this.bandedGridColumnParm);
			this.gridBand1.Columns.Add(this.bandedGridColumnCon);
			this.gridBand1.Columns.Add(this.bandedGridColumnValue1);
			this.gridBand1.Columns.Add(this.bandedGridColumnValue2);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.VisibleIndex = 0;
			this.gridBand1.Width = 304;
			this.bandedGridColumnEnabled.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnEnabled.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.bandedGridColumnEnabled.AppearanceCell.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnEnabled.Caption = StringDecoder.Lookup(21585);
			this.bandedGridColumnEnabled.ColumnEdit = this.repositoryItemCheckEditEnabled;
			this.bandedGridColumnEnabled.FieldName = StringDecoder.Lookup(21325);
			this.bandedGridColumnEnabled.Name = StringDecoder.Lookup(21316);
			this.bandedGridColumnEnabled.OptionsColumn.AllowMove = false;
			this.bandedGridColumnEnabled.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnEnabled.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnEnabled.OptionsFilter.AllowAutoFilter = false;
			this.bandedGridColumnEnabled.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnEnabled.Visible = true;
			this.bandedGridColumnEnabled.Width = 24;
			this.repositoryItemCheckEditEnabled.AutoHeight = false;
			this.repositoryItemCheckEditEnabled.Name = StringDecoder.Lookup(21436);
			this.repositoryItemCheckEditEnabled.ValueChecked = false;
			this.repositoryItemCheckEditEnabled.ValueUnchecked = true;
			this.bandedGridColumnParm.Caption = StringDecoder.Lookup(21847);
			this.bandedGridColumnParm.ColumnEdit = this.repositoryItemTreeListLookUpEditSensor;
			this.bandedGridColumnParm.FieldName = StringDecoder.Lookup(21847);
			this.bandedGridColumnParm.Name = StringDecoder.Lookup(21837);
			this.bandedGridColumnParm.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnParm.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnParm.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.bandedGridColumnParm.Visible = true;
			this.bandedGridColumnParm.Width = 79;
			this.repositoryItemTreeListLookUpEditSensor.AutoHeight = false;
			this.repositoryItemTreeListLookUpEditSensor.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.OK),
				new EditorButton(ButtonPredefines.Right)
			});
			this.repositoryItemTreeListLookUpEditSensor.DisplayMember = StringDecoder.Lookup(21830);
			this.repositoryItemTreeListLookUpEditSensor.Name = StringDecoder.Lookup(21945);
			this.repositoryItemTreeListLookUpEditSensor.ShowFooter = false;
			this.repositoryItemTreeListLookUpEditSensor.TreeList = this.treeListSensors;
			this.repositoryItemTreeListLookUpEditSensor.ValueMember = StringDecoder.Lookup(21936);
			this.repositoryItemTreeListLookUpEditSensor.ButtonClick += new ButtonPressedEventHandler(this.ElmIndOptSheet_EditorButtonClick);
			this.repositoryItemTreeListLookUpEditSensor.EditValueChanging += new ChangingEventHandler(this.repositoryItemTreeListLookUpEditSensor_EditValueChanging);
			this.treeListSensors.Location = new Point(0, 0);
			this.treeListSensors.Name = StringDecoder.Lookup(21787);
			this.treeListSensors.OptionsBehavior.Editable = false;
			this.treeListSensors.OptionsMenu.ShowExpandCollapseItems = false;
			this.treeListSensors.OptionsView.ShowHorzLines = false;
			this.treeListSensors.OptionsView.ShowIndentAsRowStyle = true;
			this.treeListSensors.OptionsView.ShowIndicator = false;
			this.treeListSensors.OptionsView.ShowRoot = false;
			this.treeListSensors.OptionsView.ShowVertLines = false;
			this.treeListSensors.Size = new Size(400, 200);
			this.treeListSensors.TabIndex = 0;
			this.bandedGridColumnCon.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnCon.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.bandedGridColumnCon.Caption = StringDecoder.Lookup(21873);
			this.bandedGridColumnCon.FieldName = StringDecoder.Lookup(21873);
			this.bandedGridColumnCon.Name = StringDecoder.Lookup(21758);
			this.bandedGridColumnCon.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnCon.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnCon.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnCon.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.bandedGridColumnCon.Visible = true;
			this.bandedGridColumnCon.Width = 53;
			this.bandedGridColumnValue1.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnValue1.AppearanceCell.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnValue1.Caption = StringDecoder.Lookup(21738);
			this.bandedGridColumnValue1.FieldName = StringDecoder.Lookup(21740);
			this.bandedGridColumnValue1.Name = StringDecoder.Lookup(21733);
			this.bandedGridColumnValue1.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnValue1.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnValue1.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.bandedGridColumnValue1.Visible = true;
			this.bandedGridColumnValue1.Width = 83;
			this.bandedGridColumnValue2.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnValue2.AppearanceCell.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnValue2.Caption = StringDecoder.Lookup(21622);
			this.bandedGridColumnValue2.FieldName = StringDecoder.Lookup(21603);
			this.bandedGridColumnValue2.Name = StringDecoder.Lookup(21604);
			this.bandedGridColumnValue2.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnValue2.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnValue2.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnValue2.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.bandedGridColumnValue2.Visible = true;
			this.bandedGridColumnValue2.Width = 65;
			this.gridBand2.Caption = StringDecoder.Lookup(21585);
			this.gridBand2.Columns.Add(this.gridColumnSchedule);
			this.gridBand2.Columns.Add(this.bandedGridColumnEvType);
			this.gridBand2.Columns.Add(this.bandedGridColumnTimeout);
			this.gridBand2.Columns.Add(this.gridColumnMessage);
			this.gridBand2.Columns.Add(this.bandedGridColumnExec);
			this.gridBand2.Columns.Add(this.bandedGridColumnSensor);
			this.gridBand2.Columns.Add(this.bandedGridColumnOp);
			this.gridBand2.Name = StringDecoder.Lookup(21941);
			this.gridBand2.VisibleIndex = 1;
			this.gridBand2.Width = 341;
			this.gridColumnSchedule.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnSchedule.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.gridColumnSchedule.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnSchedule.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.gridColumnSchedule.Caption = StringDecoder.Lookup(21923);
			this.gridColumnSchedule.ColumnEdit = this.repositoryItemPopupContainerEditSchedule;
			this.gridColumnSchedule.FieldName = StringDecoder.Lookup(21923);
			this.gridColumnSchedule.Name = StringDecoder.Lookup(21914);
			this.gridColumnSchedule.OptionsColumn.FixedWidth = true;
			this.gridColumnSchedule.OptionsFilter.AllowAutoFilter = false;
			this.gridColumnSchedule.OptionsFilter.AllowFilter = false;
			this.gridColumnSchedule.Visible = true;
			this.gridColumnSchedule.Width = 40;
			this.repositoryItemPopupContainerEditSchedule.AutoHeight = false;
			this.repositoryItemPopupContainerEditSchedule.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemPopupContainerEditSchedule.Name = StringDecoder.Lookup(21654);
			this.repositoryItemPopupContainerEditSchedule.PopupControl = this.scheduleSettingsPopup;
			this.repositoryItemPopupContainerEditSchedule.PopupSizeable = false;
			this.repositoryItemPopupContainerEditSchedule.QueryCloseUp += new CancelEventHandler(this.repositoryItemPopupContainerEditSchedule_QueryCloseUp);
			this.repositoryItemPopupContainerEditSchedule.CloseUp += new CloseUpEventHandler(this.repositoryItemPopupContainerEditSchedule_CloseUp);
			this.repositoryItemPopupContainerEditSchedule.Popup += new EventHandler(this.repositoryItemPopupContainerEditSchedule_Popup);
			this.scheduleSettingsPopup.Controls.Add(this.scheduleEditorControl1);
			this.scheduleSettingsPopup.Location = new Point(56, 46);
			this.scheduleSettingsPopup.Name = StringDecoder.Lookup(21634);
			this.scheduleSettingsPopup.Size = new Size(531, 194);
			this.scheduleSettingsPopup.TabIndex = 1;
			this.scheduleEditorControl1.Dock = DockStyle.Fill;
			this.scheduleEditorControl1.Location = new Point(0, 0);
			this.scheduleEditorControl1.Margin = new Padding(48, 22, 48, 22);
			this.scheduleEditorControl1.Name = StringDecoder.Lookup(21536);
			this.scheduleEditorControl1.Size = new Size(531, 194);
			this.scheduleEditorControl1.TabIndex = 3;
			this.bandedGridColumnEvType.AppearanceHeader.Options.UseTextOptions = true;
			this.bandedGridColumnEvType.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnEvType.Caption = StringDecoder.Lookup(21532);
			this.bandedGridColumnEvType.ColumnEdit = this.repositoryItemImageComboBoxEvents;
			this.bandedGridColumnEvType.FieldName = StringDecoder.Lookup(21515);
			this.bandedGridColumnEvType.Name = StringDecoder.Lookup(21508);
			this.bandedGridColumnEvType.OptionsColumn.AllowEdit = false;
			this.bandedGridColumnEvType.OptionsColumn.AllowFocus = false;
			this.bandedGridColumnEvType.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnEvType.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnEvType.OptionsColumn.ReadOnly = true;
			this.bandedGridColumnEvType.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnEvType.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.bandedGridColumnEvType.Visible = true;
			this.bandedGridColumnEvType.Width = 28;
			this.repositoryItemImageComboBoxEvents.AutoHeight = false;
			this.repositoryItemImageComboBoxEvents.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemImageComboBoxEvents.GlyphAlignment = HorzAlignment.Center;
			this.repositoryItemImageComboBoxEvents.Items.AddRange(new ImageComboBoxItem[]
			{
				new ImageComboBoxItem("", 0, 0),
				new ImageComboBoxItem("", 1, 1),
				new ImageComboBoxItem("", 2, 2)
			});
			this.repositoryItemImageComboBoxEvents.LargeImages = this.iconsImageCollection;
			this.repositoryItemImageComboBoxEvents.Name = StringDecoder.Lookup(21270);
			this.iconsImageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringDecoder.Lookup(21291));
			this.bandedGridColumnTimeout.AppearanceHeader.Options.UseTextOptions = true;
			this.bandedGridColumnTimeout.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnTimeout.Caption = StringDecoder.Lookup(21361);
			this.bandedGridColumnTimeout.ColumnEdit = this.repositoryItemSpinEditTimeout;
			this.bandedGridColumnTimeout.FieldName = StringDecoder.Lookup(21911);
			this.bandedGridColumnTimeout.Name = StringDecoder.Lookup(21891);
			this.bandedGridColumnTimeout.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnTimeout.OptionsFilter.AllowAutoFilter = false;
			this.bandedGridColumnTimeout.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnTimeout.Visible = true;
			this.bandedGridColumnTimeout.Width = 50;
			this.repositoryItemSpinEditTimeout.AutoHeight = false;
			this.repositoryItemSpinEditTimeout.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemSpinEditTimeout.IsFloatValue = false;
			this.repositoryItemSpinEditTimeout.Mask.EditMask = StringDecoder.Lookup(22012);
			this.repositoryItemSpinEditTimeout.MaxLength = 3600;
			this.repositoryItemSpinEditTimeout.Name = StringDecoder.Lookup(22000);
			this.gridColumnMessage.Caption = StringDecoder.Lookup(21976);
			this.gridColumnMessage.ColumnEdit = this.repositoryItemPopupContainerMessage;
			this.gridColumnMessage.FieldName = StringDecoder.Lookup(21976);
			this.gridColumnMessage.Name = StringDecoder.Lookup(21423);
			this.gridColumnMessage.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.gridColumnMessage.OptionsColumn.FixedWidth = true;
			this.gridColumnMessage.OptionsFilter.AllowAutoFilter = false;
			this.gridColumnMessage.OptionsFilter.AllowFilter = false;
			this.gridColumnMessage.OptionsFilter.FilterBySortField = DefaultBoolean.False;
			this.gridColumnMessage.Visible = true;
			this.gridColumnMessage.Width = 95;
			this.repositoryItemPopupContainerMessage.AutoHeight = false;
			this.repositoryItemPopupContainerMessage.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemPopupContainerMessage.Name = StringDecoder.Lookup(21414);
			this.repositoryItemPopupContainerMessage.PopupControl = this.popupContainerControl1;
			this.repositoryItemPopupContainerMessage.QueryPopUp += new CancelEventHandler(this.Popup_QueryPopUp);
			this.repositoryItemPopupContainerMessage.CloseUp += new CloseUpEventHandler(this.Popup_CloseUp);
			this.repositoryItemPopupContainerMessage.Popup += new EventHandler(this.repositoryItemPopupContainerMessage_Popup);
			this.popupContainerControl1.Controls.Add(this.scheduleSettingsPopup);
			this.popupContainerControl1.Controls.Add(this.actionEditorControl1);
			this.popupContainerControl1.Location = new Point(38, 86);
			this.popupContainerControl1.Name = StringDecoder.Lookup(21969);
			this.popupContainerControl1.Size = new Size(430, 430);
			this.popupContainerControl1.TabIndex = 1;
			this.actionEditorControl1.Dock = DockStyle.Fill;
			this.actionEditorControl1.Location = new Point(0, 0);
			this.actionEditorControl1.Name = StringDecoder.Lookup(21967);
			this.actionEditorControl1.Size = new Size(430, 430);
			this.actionEditorControl1.TabIndex = 0;
			this.bandedGridColumnExec.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnExec.AppearanceCell.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnExec.Caption = StringDecoder.Lookup(21555);
			this.bandedGridColumnExec.ColumnEdit = this.repositoryItemLookUpEditEvent;
			this.bandedGridColumnExec.FieldName = StringDecoder.Lookup(21545);
			this.bandedGridColumnExec.Name = StringDecoder.Lookup(21356);
			this.bandedGridColumnExec.OptionsColumn.AllowSort = DefaultBoolean.False;
			this.bandedGridColumnExec.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnExec.Visible = true;
			this.bandedGridColumnExec.Width = 60;
			this.repositoryItemLookUpEditEvent.AutoHeight = false;
			this.repositoryItemLookUpEditEvent.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.repositoryItemLookUpEditEvent.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo(StringDecoder.Lookup(21337), StringDecoder.Lookup(21830))
			});
			this.repositoryItemLookUpEditEvent.DisplayMember = StringDecoder.Lookup(21337);
			this.repositoryItemLookUpEditEvent.Name = StringDecoder.Lookup(21329);
			this.repositoryItemLookUpEditEvent.ShowFooter = false;
			this.repositoryItemLookUpEditEvent.ShowHeader = false;
			this.repositoryItemLookUpEditEvent.ShowLines = false;
			this.repositoryItemLookUpEditEvent.ValueMember = StringDecoder.Lookup(21738);
			this.bandedGridColumnSensor.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnSensor.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.bandedGridColumnSensor.AppearanceHeader.Options.UseTextOptions = true;
			this.bandedGridColumnSensor.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnSensor.Caption = StringDecoder.Lookup(21712);
			this.bandedGridColumnSensor.FieldName = StringDecoder.Lookup(21716);
			this.bandedGridColumnSensor.Name = StringDecoder.Lookup(21710);
			this.bandedGridColumnSensor.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnSensor.OptionsFilter.AllowAutoFilter = false;
			this.bandedGridColumnSensor.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnSensor.Visible = true;
			this.bandedGridColumnSensor.Width = 34;
			this.bandedGridColumnOp.AppearanceCell.Options.UseTextOptions = true;
			this.bandedGridColumnOp.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.bandedGridColumnOp.AppearanceHeader.Options.UseTextOptions = true;
			this.bandedGridColumnOp.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.bandedGridColumnOp.Caption = StringDecoder.Lookup(21700);
			this.bandedGridColumnOp.FieldName = StringDecoder.Lookup(21309);
			this.bandedGridColumnOp.Name = StringDecoder.Lookup(21871);
			this.bandedGridColumnOp.OptionsColumn.FixedWidth = true;
			this.bandedGridColumnOp.OptionsFilter.AllowAutoFilter = false;
			this.bandedGridColumnOp.OptionsFilter.AllowFilter = false;
			this.bandedGridColumnOp.Visible = true;
			this.bandedGridColumnOp.Width = 34;
			this.gridControlAdditionalProps.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gridControlAdditionalProps.DataSource = this.additionalPropsBindingSource;
			this.gridControlAdditionalProps.Location = new Point(0, 515);
			this.gridControlAdditionalProps.MainView = this.gridViewAdditionalProps;
			this.gridControlAdditionalProps.Name = StringDecoder.Lookup(21849);
			this.gridControlAdditionalProps.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repositoryItemAditionalProperties
			});
			this.gridControlAdditionalProps.Size = new Size(647, 200);
			this.gridControlAdditionalProps.TabIndex = 2;
			this.gridControlAdditionalProps.ViewCollection.AddRange(new BaseView[]
			{
				this.gridViewAdditionalProps
			});
			this.gridViewAdditionalProps.Columns.AddRange(new GridColumn[]
			{
				this.gridColumnPropName
			});
			this.gridViewAdditionalProps.GridControl = this.gridControlAdditionalProps;
			this.gridViewAdditionalProps.Name = StringDecoder.Lookup(21591);
			this.gridViewAdditionalProps.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			this.gridViewAdditionalProps.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.gridViewAdditionalProps.OptionsView.ShowGroupPanel = false;
			this.gridViewAdditionalProps.OptionsView.ShowIndicator = false;
			this.gridViewAdditionalProps.OptionsView.ShowViewCaption = true;
			this.gridViewAdditionalProps.ViewCaption = StringDecoder.Lookup(21583);
			this.gridColumnPropName.Caption = StringDecoder.Lookup(21672);
			this.gridColumnPropName.ColumnEdit = this.repositoryItemAditionalProperties;
			this.gridColumnPropName.FieldName = StringDecoder.Lookup(21830);
			this.gridColumnPropName.Name = StringDecoder.Lookup(21658);
			this.gridColumnPropName.Visible = true;
			this.gridColumnPropName.VisibleIndex = 0;
			this.repositoryItemAditionalProperties.AutoHeight = false;
			this.repositoryItemAditionalProperties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Right)
			});
			this.repositoryItemAditionalProperties.Name = StringDecoder.Lookup(21818);
			this.repositoryItemAditionalProperties.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemAditionalProperties_ButtonClick);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(this.popupContainerControl1);
			base.Controls.Add(this.gridControlAdditionalProps);
			base.Controls.Add(this.gridControl1);
			base.Name = StringDecoder.Lookup(21808);
			base.Size = new Size(647, 715);
			this.Text = StringDecoder.Lookup(21793);
			base.SetControlSettings += new ControlSettingsEventHandler(this.ElmSettings_SetControlSettings);
			base.GetControlSettings += new ControlSettingsEventHandler(this.ElmSettings_GetControlSettings);
			base.Load += new EventHandler(this.ElmInd_Load);
			((ISupportInitialize)this.gridControl1).EndInit();
			((ISupportInitialize)this.ruleSettingBindingSource).EndInit();
			((ISupportInitialize)this.gridView1).EndInit();
			((ISupportInitialize)this.repositoryItemCheckEditEnabled).EndInit();
			((ISupportInitialize)this.repositoryItemTreeListLookUpEditSensor).EndInit();
			((ISupportInitialize)this.treeListSensors).EndInit();
			((ISupportInitialize)this.repositoryItemPopupContainerEditSchedule).EndInit();
			((ISupportInitialize)this.scheduleSettingsPopup).EndInit();
			this.scheduleSettingsPopup.ResumeLayout(false);
			((ISupportInitialize)this.repositoryItemImageComboBoxEvents).EndInit();
			((ISupportInitialize)this.iconsImageCollection).EndInit();
			((ISupportInitialize)this.repositoryItemSpinEditTimeout).EndInit();
			((ISupportInitialize)this.repositoryItemPopupContainerMessage).EndInit();
			((ISupportInitialize)this.popupContainerControl1).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((ISupportInitialize)this.repositoryItemLookUpEditEvent).EndInit();
			((ISupportInitialize)this.gridControlAdditionalProps).EndInit();
			((ISupportInitialize)this.additionalPropsBindingSource).EndInit();
			((ISupportInitialize)this.gridViewAdditionalProps).EndInit();
			((ISupportInitialize)this.repositoryItemAditionalProperties).EndInit();
			base.ResumeLayout(false);
		}
	}
}

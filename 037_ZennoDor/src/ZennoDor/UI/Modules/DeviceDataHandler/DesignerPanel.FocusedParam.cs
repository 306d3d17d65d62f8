/*
 * Rebuilds the parameter editor area of the designer panel each time focus moves to another node
 * in the parameter tree. OnFocusedNodeChanged first passes the node being left to
 * SaveParamSettings, then disposes the previous editors and loads the new node's DesignerParam.
 * For an expression parameter it picks an editor control and an optional main-settings control by
 * ParamGroupType, restores them from the parameter and sizes both panels from their heights. The
 * remaining handlers react to those editors: they auto-check linked additional types, fill in an
 * empty units caption, and show or hide the editor panel when the consumption type changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ModuleControl = GarraTix.UI.ModuleControl;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DesignerPanel : ModuleControl
{
	private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
	{
		((BaseEdit)NameEdit).ErrorText = null;
		// Paired with EndUpdate at the end of the method, so the layout group redraws once after
		// all the visibility and size changes below.
		layoutGroup.BeginUpdate();
		TreeListNode oldNode = e.OldNode;
		// Runs before the child controls of both panels are disposed below, so the old editors
		// still exist while the node being left is handled.
		SaveParamSettings(oldNode);
		paramTree.RefreshNode(e.OldNode);
		((Control)panelForUC).Visible = true;
		// Controls.Clear alone does not dispose removed controls in WinForms, so each old editor
		// is disposed first and then the collection is emptied.
		foreach (Control control in ((Control)panelForUC).Controls)
		{
			control.Dispose();
		}

		((Control)panelForUC).Controls.Clear();
		// When the focused node maps to no parameter, the whole setup block is skipped: both flags
		// stay false, heights stay 0 and panelForUC ends up dock-filled and empty.
		DesignerParam oDesignerParam = GetParamByNode(paramTree.FocusedNode);
		foreach (Control control in ((Control)panelMainSettings).Controls)
		{
			control.Dispose();
		}

		((Control)panelMainSettings).Controls.Clear();
		// flag controls whether the units caption label and editor are shown, flag2 whether the
		// main-settings panel is shown; the two ints hold panel heights, and 0 means no fixed
		// height.
		bool flag = false;
		bool flag2 = false;
		int mainSettingsHeight = 0;
		int val = 0;
		if (oDesignerParam != null)
		{
			((BaseEdit)colorEdit).EditValue = oDesignerParam.GraphColor;
			LayoutVisibility visibility = LayoutVisibility.Always;
			if (oDesignerParam is DesignerParamExpression designerParamExpression)
			{
				BasicUC basicUC = null;
				BasicMainSettingsUC basicMainSettingsUC = null;
				((Control)descriptionEdit).Validating -= ValidateParamEdit;
				((Control)NameEdit).Validating -= ValidateParamEdit;
				((Control)descriptionEdit).Text = designerParamExpression.ParamDescription;
				((Control)NameEdit).Text = designerParamExpression.ParamField;
				((Control)descriptionEdit).Validating += ValidateParamEdit;
				((Control)NameEdit).Validating += ValidateParamEdit;
				// Cleared first so a parameter whose group has no additional types never shows the
				// previous parameter's selection.
				additionalTypesEdit.SetEditValue(string.Empty);
				List<AdditionalParamItem> additionalParamByType = additionalParams.GetAdditionalParamByType(designerParamExpression.ParamGroupType);
				if (additionalParamByType.Count == 0)
				{
					additionalTypesEdit.Properties.DataSource = null;
					((Control)additionalTypesEdit).Enabled = false;
				}
				else
				{
					// Caps the drop-down at 15 rows, with one row more than the item count: 20
					// items gives 21 > 15, so 15 rows; 4 items gives 5 rows.
					if (additionalParamByType.Count + 1 > 15)
					{
						additionalTypesEdit.Properties.DropDownRows = 15;
					}
					else
					{
						additionalTypesEdit.Properties.DropDownRows = additionalParamByType.Count + 1;
					}
					additionalTypesEdit.Properties.DataSource = additionalParamByType;
					((Control)additionalTypesEdit).Enabled = true;
					// Builds the edit value by joining the ToString names of the parameter's
					// selected additional types, which SetEditValue then applies to the checked
					// list.
					string editValue = "";
					foreach (AdditionalParamType additionalParamType in designerParamExpression.AdditionalParamTypeList)
					{
						editValue = editValue + additionalParamType.ToString() + "";
					}

					additionalTypesEdit.SetEditValue(editValue);
				}

				// Common parameters pick a fill-docked editor by CommonChildType. Sensor,
				// level-like, temperature and consumer groups use a top-docked BasicContainer,
				// given the item control type and operator, together with a main-settings control.
				// The remaining groups use a single fill-docked editor.
				switch (designerParamExpression.ParamGroupType)
				{
					case ParamGroupType.Common:
						switch (designerParamExpression.CommonChildType)
						{
							case CommonChildType.Speed:
								basicUC = new SpeedUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.Area:
								basicUC = new AreasUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.WorkingTimeControl:
								basicUC = new WorkingTimeControlUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.TableValue:
								basicUC = new TableParamsUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.FuelRate:
								basicUC = new FinalParamsUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.DriverQualityRate:
								basicUC = new DrivingQualityUC(Shell, excludedGuid, DesignerParams, designerParamExpression, Synchronizer, drivingQualityValue)
								{
									Dock = DockStyle.Fill
								};
								break;
							case CommonChildType.TO:
								basicUC = new TechControlUC(Shell, excludedGuid, DesignerParams, designerParamExpression, Synchronizer)
								{
									Dock = DockStyle.Fill
								};
								break;
						}
						// Only the Common branch hides the layout item; a CommonChildType with no
						// case here leaves basicUC null, so no editor is added.
						visibility = LayoutVisibility.Never;
						break;
					case ParamGroupType.Sensor:
						basicUC = new BasicContainer(panelForUC, typeof(SensorUC), OperatorType.Operator_Plus, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top
						};
						basicMainSettingsUC = new SensorMainSettingsUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top
						};
						break;
					// Level, Tank, MultytankSum and Water_Project all use LevelUC items, but
					// differ in the two decimal arguments given to LevelMainSettingsUC: Level
					// passes null and null, Tank 0m and 4095m, and the last two 0m and null.
					case ParamGroupType.Level:
						basicUC = new BasicContainer(panelForUC, typeof(LevelUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top,
							UCType = designerParamExpression.ParamGroupType
						};
						basicMainSettingsUC = new LevelMainSettingsUC(Shell, excludedGuid, DesignerParams, null, null)
						{
							Dock = DockStyle.Top
						};
						break;
					case ParamGroupType.Tank:
						basicUC = new BasicContainer(panelForUC, typeof(LevelUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top,
							UCType = designerParamExpression.ParamGroupType
						};
						basicMainSettingsUC = new LevelMainSettingsUC(Shell, excludedGuid, DesignerParams, 0m, 4095m)
						{
							Dock = DockStyle.Top
						};
						break;
					case ParamGroupType.MultytankSum:
						basicUC = new BasicContainer(panelForUC, typeof(LevelUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top,
							UCType = designerParamExpression.ParamGroupType
						};
						basicMainSettingsUC = new LevelMainSettingsUC(Shell, excludedGuid, DesignerParams, 0m, null)
						{
							Dock = DockStyle.Top
						};
						break;
					case ParamGroupType.Water_Project:
						basicUC = new BasicContainer(panelForUC, typeof(LevelUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top,
							UCType = designerParamExpression.ParamGroupType
						};
						basicMainSettingsUC = new LevelMainSettingsUC(Shell, excludedGuid, DesignerParams, 0m, null)
						{
							Dock = DockStyle.Top
						};
						break;
					case ParamGroupType.Temperatura:
						basicUC = new BasicContainer(panelForUC, typeof(TemperatureUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top
						};
						basicMainSettingsUC = new TemperatureMainSettingsUC(Shell, excludedGuid, DesignerParams)
						{
							Dock = DockStyle.Top
						};
						break;
					case ParamGroupType.Multytank:
						basicUC = new TankUC(panelForUC, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Fill
						};
						break;
					case ParamGroupType.Machines:
						basicUC = new EnginesUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Fill
						};
						break;
					case ParamGroupType.Consumers:
						// Consumers is the only group whose main-settings control is wired to
						// OnConsumptionTypeChanged, letting it show or hide panelForUC.
						basicUC = new BasicContainer(panelForUC, typeof(ConsumptionUC), OperatorType.Operator_Binary, Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Top
						};
						basicMainSettingsUC = new ConsumptionMainSettingsUC(Shell, excludedGuid, DesignerParams)
						{
							Dock = DockStyle.Top
						};
						((ConsumptionMainSettingsUC)basicMainSettingsUC).OnChangeConsumptionType += OnConsumptionTypeChanged;
						break;
					case ParamGroupType.GeoFences:
						basicUC = new GeoFencesUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Fill
						};
						break;
					case ParamGroupType.Distance:
						basicUC = new DistanceUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Fill
						};
						break;
					// Three group types share IdentificatorsUC, and UCType tells them apart.
					case ParamGroupType.Identificators:
					case ParamGroupType.HoseLine:
					case ParamGroupType.Entries:
						basicUC = new IdentificatorsUC(Shell, excludedGuid, DesignerParams, designerParamExpression)
						{
							Dock = DockStyle.Fill,
							UCType = designerParamExpression.ParamGroupType
						};
						break;
				}

				// Every group except Common ends with the layout item visible.
				if (designerParamExpression.ParamGroupType != ParamGroupType.Common)
				{
					visibility = LayoutVisibility.Always;
				}

				// The units caption is shown only for these five groups; for all others, flag
				// stays false and the caption controls are hidden.
				if (designerParamExpression.ParamGroupType == ParamGroupType.Level || designerParamExpression.ParamGroupType == ParamGroupType.Tank || designerParamExpression.ParamGroupType == ParamGroupType.MultytankSum || designerParamExpression.ParamGroupType == ParamGroupType.Water_Project || designerParamExpression.ParamGroupType == ParamGroupType.Consumers)
				{
					flag = true;
				}

				((BaseEdit)unitsCaptionEdit).EditValue = designerParamExpression.UnitsCaption;
				((BaseEdit)ordinateCaptionEdit).EditValue = designerParamExpression.OrdinateCaption;
				((BaseEdit)thicknessEdit).EditValue = designerParamExpression.Thickness;
				// The editor is hooked to OnUnitsChanged, translated and filled from the
				// parameter's Settings before it is added to the panel.
				if (basicUC != null)
				{
					basicUC.OnChangeUnitsEvent += OnUnitsChanged;
					TranslateExtendersUi.TranslateForm(basicUC);
					basicUC.RestoreSettings(designerParamExpression.Settings);
					((Control)panelForUC).Controls.Add(basicUC);
					// A positive height fixes panelForUC at height + 3 and docks it Top. For
					// example, 120 gives 123. A height of 0 or less leaves val at 0, so the panel
					// fills instead.
					int height = basicUC.GetHeight();
					if (height > 0)
					{
						val = height + 3;
					}
				}

				if (basicMainSettingsUC != null)
				{
					TranslateExtendersUi.TranslateForm(basicMainSettingsUC);
					BasicMainSettings mainSettings = designerParamExpression.MainSettings;
					basicMainSettingsUC.RestoreSettings(mainSettings);
					((Control)panelMainSettings).Controls.Add(basicMainSettingsUC);
					flag2 = true;
					// The panel height follows the control's current Height plus 3; for example, a
					// control 60 high makes the panel 63.
					mainSettingsHeight = basicMainSettingsUC.Height + 3;
				}

				paramTree.OptionsBehavior.ImmediateEditor = false;
			}
			else
			{
				visibility = LayoutVisibility.Never;
				paramTree.OptionsBehavior.ImmediateEditor = true;
			}

			((BaseLayoutItem)layoutItem).Visibility = visibility;
		}

		// Both nodes are refreshed again after the new parameter is loaded, so each one redraws
		// with its current state.
		paramTree.RefreshNode(e.OldNode);
		paramTree.RefreshNode(e.Node);
		((Control)captionLabel).Visible = flag;
		((Control)unitsCaptionEdit).Visible = flag;
		((Control)panelMainSettings).Height = mainSettingsHeight;
		((Control)panelMainSettings).Visible = flag2;
		// With no fixed editor height (val is 0), panelForUC fills the remaining space.
		if (val > 0)
		{
			((Control)panelForUC).Height = val;
			((Control)panelForUC).Dock = DockStyle.Top;
		}
		else
		{
			((Control)panelForUC).Dock = DockStyle.Fill;
		}

		layoutGroup.EndUpdate();
	}

	private void OnAdditionalTypesValueChanged(object sender, EventArgs e)
	{
		SyncCheckedAdditionalTypes();
	}

	/// <summary>
	/// Makes one pass over the items in list order. Each checked item also checks its linked types
	/// that are present in the list. A link that appears later in the list is reached in the same
	/// pass, so its own links are followed too; an earlier one is not revisited.
	/// </summary>
	private void SyncCheckedAdditionalTypes()
	{
		// Detached while items are checked here, so any change event these checks raise does not
		// call back into this method; it is reattached at the end.
		additionalTypesEdit.EditValueChanged -= OnAdditionalTypesValueChanged;

		foreach (CheckedListBoxItem ccheckboxitem in additionalTypesEdit.Properties.Items)
		{
			if (ccheckboxitem.CheckState == CheckState.Checked)
			{
				foreach (AdditionalParamType linkedAdditionalType in AdditionalParamList.GetLinkedAdditionalTypes((AdditionalParamType)ccheckboxitem.Value))
				{
					// Linked types with no item in the current list are skipped.
					if (!additionalTypesEdit.Properties.Items.Contains(linkedAdditionalType))
					{
						continue;
					}

					int num = additionalTypesEdit.Properties.Items.IndexOf(linkedAdditionalType);
					if (num > -1)
					{
						additionalTypesEdit.Properties.Items[num].CheckState = CheckState.Checked;
					}
				}
			}
		}

		additionalTypesEdit.EditValueChanged += OnAdditionalTypesValueChanged;
	}

	/// <summary>
	/// Fills the units caption only when it is null or empty, so text already entered by the user
	/// is never overwritten by an editor's unit change.
	/// </summary>
	private void OnUnitsChanged(string e)
	{
		if (string.IsNullOrEmpty((string)((BaseEdit)unitsCaptionEdit).EditValue))
		{
			((BaseEdit)unitsCaptionEdit).EditValue = e;
		}
	}

	/// <summary>
	/// Raised only by ConsumptionMainSettingsUC; the flag it passes decides whether panelForUC is
	/// shown.
	/// </summary>
	private void OnConsumptionTypeChanged(bool e)
	{
		((Control)panelForUC).Visible = e;
	}
}

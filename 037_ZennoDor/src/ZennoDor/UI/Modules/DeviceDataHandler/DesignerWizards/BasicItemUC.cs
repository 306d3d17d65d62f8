/*
 * Provides a designer-wizard control where the user picks a parameter from a tree list and, in a
 * popup, enters one or two argument values and, for sensor controls, an operator and a result
 * value. OnFocusedNodeChanged sets up the value panels for the focused parameter.
 * OnQueryResultValue commits the values into the fields, builds the display text and raises
 * OnSelectBaseParam. UpdateEditorValue copies those saved fields back into the editors. The four
 * methods share one sensor-comparison test, so all four copies must stay identical.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

public partial class BasicItemUC : BasicUC
{
	/// <summary>
	/// Raised at the end of OnQueryResultValue, after CurrentParamExpression and the value fields
	/// are updated, so subscribers read committed values. It is invoked with ?., so having no
	/// subscriber is allowed.
	/// </summary>
	public event OnSelectBaseParamDelegate OnSelectBaseParam;

	/// <summary>
	/// Set only in OnQueryResultValue from the focused tree node. UpdateEditorValue does nothing
	/// while it is null.
	/// </summary>
	internal DesignerParamExpression CurrentParamExpression { get; set; }

	/// <summary>
	/// Captured from firstValueContainer.EditValue in OnQueryResultValue when the expression has
	/// one or two prms, and written back by UpdateEditorValue.
	/// </summary>
	internal ValueOrReestrParam firstValueParam;

	/// <summary>
	/// Captured only when the expression has exactly two prms, so after a one-argument commit it
	/// keeps its earlier value.
	/// </summary>
	internal ValueOrReestrParam secondValueParam;

	/// <summary>
	/// True when the sensor-comparison condition holds. Both OnFocusedNodeChanged and
	/// OnQueryResultValue recompute it.
	/// </summary>
	internal bool isCustomValue;

	/// <summary>
	/// Read by an unchecked cast from operatorLookUpEdit in OnQueryResultValue. Both constructors
	/// seed the editor with Operator.Equal so that the cast has an Operator to read.
	/// </summary>
	internal Operator selectedOperator;

	/// <summary>
	/// Captured in every commit, even when the result panel is hidden. It is appended to the text
	/// only under the sensor condition.
	/// </summary>
	internal ValueOrReestrParam resultValueParam;

	private IContainer components;

	private DefaultToolTipController toolTipController;

	/// <summary>
	/// Initialized from ResourceStrings at construction, before either constructor body runs.
	/// </summary>
	[Translatable]
	public string StrGroupEditingToolTip = ResourceStrings.Decrypt("", 61999);

	public PanelControl panelLeft;

	public PanelControl panelBaseParam;

	public PanelControl panelMain;

	private PopupContainerControl popupContainerControl;

	private LabelControl secondParamTitleLabel;

	private LabelControl firstParamTitleLabel;

	private LabelControl secondParamRangeLabel;

	private LabelControl firstParamRangeLabel;

	internal GroupControl groupParamEdit;

	public PopupContainerEdit ContainerEditParam;

	private SimpleButton applyButton;

	private ValueOrReestrPopupContainer firstValueContainer;

	private ValueOrReestrPopupContainer secondValueContainer;

	private PanelControl secondValuePanel;

	private PanelControl firstValuePanel;

	private PanelControl resultValuePanel;

	private LabelControl conditionLabel;

	private ValueOrReestrPopupContainer resultValueContainer;

	private LookUpEdit operatorLookUpEdit;

	private TreeListColumn titleColumn;

	internal TreeList paramTreeList;

	public LabelControl lblDataSource;

	[Translatable]
	public string StrGroupEditingToolTip2 = ResourceStrings.Decrypt("", 57650);

	/// <summary>
	/// Unlike the protected constructor, it also blanks all four title and range labels before
	/// binding the operator list.
	/// </summary>
	public BasicItemUC()
	{
		InitializeComponent();
		firstParamTitleLabel.Text = "";
		firstParamRangeLabel.Text = "";
		secondParamTitleLabel.Text = "";
		secondParamRangeLabel.Text = "";
		operatorLookUpEdit.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
		operatorLookUpEdit.EditValue = Operator.Equal;
	}

	/// <summary>
	/// The base constructor receives the shell provider and GUID that later reach the value
	/// containers through setAGParams as baseShellProvider and CurrGuid.
	/// </summary>
	protected BasicItemUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
		: base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
	{
		InitializeComponent();
		operatorLookUpEdit.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
		operatorLookUpEdit.EditValue = Operator.Equal;
	}

	/// <summary>
	/// Both node values are cast to string, so the sorted column must hold strings. A value of any
	/// other type throws InvalidCastException here.
	/// </summary>
	private void OnCustomColumnSort(object e, CustomColumnSortEventArgs g)
	{
		g.Result = ((string)g.NodeValue1).NumCompare((string)g.NodeValue2);
	}

	private void OnParamEditValueChanged(object e, EventArgs g)
	{
	}

	/// <summary>
	/// Restores the editors from the fields saved by the last OnQueryResultValue, then rebuilds the
	/// editor text. The tree node is focused before the first and second values are restored, so
	/// any reconfiguration caused by the focus change happens before the saved values go back into
	/// the containers.
	/// </summary>
	internal void UpdateEditorValue()
	{
		string text = "";
		if (CurrentParamExpression == null)
		{
			return;
		}
		operatorLookUpEdit.EditValue = selectedOperator;
		resultValueContainer.EditValue = resultValueParam;
		paramTreeList.FocusedNode = paramTreeList.FindNodeByKeyID(CurrentParamExpression.ParamGuid);
		firstValueContainer.EditValue = firstValueParam;
		secondValueContainer.EditValue = secondValueParam;
		text = CurrentParamExpression.ExpressionTitle;
		// A null prms adds no argument part. So does a length greater than two, because only
		// lengths 0, 1 and 2 are handled.
		if (CurrentParamExpression.prms != null)
		{
			if (CurrentParamExpression.prms.Length == 0)
			{
				text += ResourceStrings.Decrypt("", 59943);
			}
			if (CurrentParamExpression.prms.Length == 1)
			{
				text = text + ResourceStrings.Decrypt("", 58245) + firstValueParam?.ToString() + ResourceStrings.Decrypt("", 59278);
			}
			if (CurrentParamExpression.prms.Length == 2)
			{
				text = text + ResourceStrings.Decrypt("", 58245) + firstValueParam?.ToString() + ResourceStrings.Decrypt("", 58262) + secondValueParam?.ToString() + ResourceStrings.Decrypt("", 59278);
			}
		}
		// Same sensor test as in OnTreeListMouseClick, OnFocusedNodeChanged and
		// OnQueryResultValue.
		if (this is SensorUC && (CurrentParamExpression.ParamForComparsion || (CurrentParamExpression.paramType != ParamType.Registry && CurrentParamExpression.ParamGroupType != ParamGroupType.None)))
		{
			// Looks up the display caption of the saved operator in the shared operator list so
			// the text shows the caption rather than the enum value.
			LookUpEditItem lookUpEditItem = BasicSettings.OperatorLookUpEditItems.FirstOrDefault((LookUpEditItem x) => (Operator)x.Value == selectedOperator);
			text = text + ResourceStrings.Decrypt("", 62842) + lookUpEditItem.Display + ResourceStrings.Decrypt("", 62842) + resultValueParam;
		}
		ContainerEditParam.EditValue = text;
	}

	/// <summary>
	/// Builds a super tooltip for the tree-list cell under the mouse. It returns without setting
	/// g.Info for other controls, for hits that are not cells, and for nodes whose record is not a
	/// DesignerParamExpression, so no tooltip appears in those cases.
	/// </summary>
	private void OnGetActiveObjectInfo(object e, ToolTipControllerGetActiveObjectInfoEventArgs g)
	{
		if (g.SelectedControl != paramTreeList)
		{
			return;
		}
		TreeListHitInfo treeListHitInfo = paramTreeList.CalcHitInfo(g.ControlMousePosition);
		if (treeListHitInfo.HitInfoType != HitInfoType.Cell)
		{
			return;
		}
		DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(treeListHitInfo.Node) as DesignerParamExpression;
		if (designerParamExpression == null)
		{
			return;
		}
		// The info is keyed on the node, so moving the mouse to another node counts as a new
		// tooltip object.
		g.Info = new ToolTipControlInfo(treeListHitInfo.Node, "");
		g.Info.ToolTipType = ToolTipType.SuperTip;
		SuperToolTip superToolTip = new SuperToolTip();
		g.Info.SuperTip = superToolTip;
		string text;
		// Register parameters get a composed text: the description, the field name, and the group
		// line built from the user-parameter caption and the description DesignerParams gives for
		// the group type. Every other type shows ExpressionDescription.
		if (designerParamExpression.paramType == ParamType.Register)
		{
			text = designerParamExpression.ParamDescription + Environment.NewLine + Environment.NewLine;
			text = text + Localization.str_FieldName + ResourceStrings.Decrypt("", 62925) + Environment.NewLine + designerParamExpression.ParamField + Environment.NewLine + Environment.NewLine;
			text = text + Localization.str_Group + ResourceStrings.Decrypt("", 62925) + Environment.NewLine + Localization.str_UserParam + ResourceStrings.Decrypt("", 62307) + DesignerParams.GetParamByType(designerParamExpression.ParamGroupType).ParamDescription;
		}
		else
		{
			text = designerParamExpression.ExpressionDescription;
		}
		superToolTip.Items.Add(text);
	}

	/// <summary>
	/// Maps an argument's return type to the editor kind its value container uses. Boolean maps to
	/// Check. Single, Double, Int and Float map to Value. UInt and Str map to List. Everything
	/// else, including unlisted values, maps to Const. For example, a Byte argument becomes Const,
	/// so its value is flagged IsStringValue and RefreshEditValue is skipped for it.
	/// </summary>
	private static PropType ToPropType(ReturnType e)
	{
		return e switch
		{
			ReturnType.Boolean => PropType.Check, 
			ReturnType.Single => PropType.Value, 
			ReturnType.Double => PropType.Value, 
			ReturnType.Int => PropType.Value, 
			ReturnType.Float => PropType.Value, 
			ReturnType.UInt => PropType.List, 
			ReturnType.Str => PropType.List, 
			ReturnType.SByte => PropType.Const, 
			ReturnType.Byte => PropType.Const, 
			ReturnType.Short => PropType.Const, 
			ReturnType.UShort => PropType.Const, 
			ReturnType.Long => PropType.Const, 
			ReturnType.ULong => PropType.Const, 
			_ => PropType.Const, 
		};
	}

	/// <summary>
	/// Closes the popup right away when a cell click selects a parameter that needs no input,
	/// meaning prms is null and the sensor condition is false. Parameters with arguments or a
	/// sensor comparison keep the popup open for the apply button. The record comes from
	/// FocusedNode, which relies on the click having already focused the node.
	/// </summary>
	private void OnTreeListMouseClick(object e, MouseEventArgs g)
	{
		if (paramTreeList.CalcHitInfo(g.Location).HitInfoType != HitInfoType.Cell)
		{
			return;
		}
		DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
		if (designerParamExpression == null || designerParamExpression.prms != null)
		{
			return;
		}
		if (this is SensorUC && (designerParamExpression.ParamForComparsion || (designerParamExpression.paramType != ParamType.Registry && designerParamExpression.ParamGroupType != ParamGroupType.None)))
		{
			return;
		}
		if (!popupContainerControl.Visible)
		{
			return;
		}
		// Hiding is possible only while the popup control sits inside a PopupContainerForm.
		if (!(popupContainerControl.Parent is PopupContainerForm popupContainerForm))
		{
			return;
		}
		// ClosePopup on the editor finishes the close; closing a DevExpress popup editor this way
		// raises QueryResultValue, which commits the selection.
		popupContainerForm.HidePopupForm();
		popupContainerForm.Focus();
		ContainerEditParam.ClosePopup();
	}

	/// <summary>
	/// First resets the labels and hides the apply button and all three panels. It then shows only
	/// what the focused parameter needs. With no record, everything stays hidden. With prms null,
	/// of length 0, or longer than 2, no argument panel appears, but the sensor check below still
	/// runs.
	/// </summary>
	internal void OnFocusedNodeChanged(object e, FocusedNodeChangedEventArgs g)
	{
		secondParamTitleLabel.Text = "";
		firstParamTitleLabel.Text = "";
		DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
		applyButton.Visible = false;
		resultValuePanel.Visible = (firstValuePanel.Visible = (secondValuePanel.Visible = false));
		firstParamRangeLabel.Text = "";
		secondParamRangeLabel.Text = "";
		if (designerParamExpression == null)
		{
			return;
		}
		if (designerParamExpression.prms != null)
		{
			bool isHexValue = designerParamExpression.IsHexValue;
			switch (designerParamExpression.prms.Length)
			{
			case 1:
			{
				// Each argument container gets a float flag with min and max limits, then the
				// shell, GUID, editor kind and hex flag. Defaults are tried in order only while
				// EditValue is still null: minValue first, then false for Boolean, then 0 for hex.
				PropType propType = ToPropType(designerParamExpression.prms[0].returnType);
				firstValueContainer.setTypeAndLimits(designerParamExpression.prms[0].returnType == ReturnType.Float, designerParamExpression.prms[0].minValue, designerParamExpression.prms[0].maxValue);
				firstValueContainer.setAGParams(baseShellProvider, CurrGuid, propType, isHexValue);
				// This value is read before the defaults below are applied, so only a value that
				// was already present gets its IsStringValue and IsHexValue flags updated here.
				ValueOrReestrParam firstValue = firstValueContainer.EditValue as ValueOrReestrParam;
				if (firstValue != null)
				{
					firstValue.IsStringValue = propType == PropType.Const;
					firstValue.IsHexValue = isHexValue;
					firstValueContainer.Refresh();
				}
				if (designerParamExpression.prms[0].minValue.HasValue && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(designerParamExpression.prms[0].minValue.Value);
				}
				if (designerParamExpression.prms[0].returnType == ReturnType.Boolean && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(false);
				}
				if (designerParamExpression.IsHexValue && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(0);
				}
				applyButton.Visible = true;
				firstParamTitleLabel.Text = designerParamExpression.prms[0].title;
				firstParamRangeLabel.Text = designerParamExpression.prms[0].rangeInfo;
				secondParamTitleLabel.Text = "";
				secondParamRangeLabel.Text = "";
				firstValuePanel.Visible = true;
				// When minValue has no value, Nullable.ToString returns an empty string, so the
				// text stays empty.
				if (string.IsNullOrEmpty(firstValueContainer.Text))
				{
					firstValueContainer.Text = designerParamExpression.prms[0]?.minValue.ToString();
				}
				secondValuePanel.Visible = false;
				// Only non-Const values get RefreshEditValue.
				if (firstValue != null && !firstValue.IsStringValue)
				{
					firstValueContainer.RefreshEditValue();
				}
				break;
			}
			// Same setup as the one-argument case, done for both containers. Here the defaults are
			// applied before the values are read, so a freshly defaulted value also gets its flags
			// set.
			case 2:
			{
				PropType firstPropType = ToPropType(designerParamExpression.prms[0].returnType);
				firstValueContainer.setTypeAndLimits(designerParamExpression.prms[0].returnType == ReturnType.Float, designerParamExpression.prms[0].minValue, designerParamExpression.prms[0].maxValue);
				firstValueContainer.setAGParams(baseShellProvider, CurrGuid, firstPropType, isHexValue);
				if (designerParamExpression.prms[0].minValue.HasValue && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(designerParamExpression.prms[0].minValue.Value);
				}
				if (designerParamExpression.prms[0].returnType == ReturnType.Boolean && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(false);
				}
				if (designerParamExpression.IsHexValue && firstValueContainer.EditValue == null)
				{
					firstValueContainer.setDefaultValue(0);
				}
				PropType secondPropType = ToPropType(designerParamExpression.prms[1].returnType);
				secondValueContainer.setTypeAndLimits(designerParamExpression.prms[1].returnType == ReturnType.Float, designerParamExpression.prms[1].minValue, designerParamExpression.prms[1].maxValue);
				secondValueContainer.setAGParams(baseShellProvider, CurrGuid, secondPropType, isHexValue);
				if (designerParamExpression.prms[1].minValue.HasValue && secondValueContainer.EditValue == null)
				{
					secondValueContainer.setDefaultValue(designerParamExpression.prms[1].minValue.Value);
				}
				if (designerParamExpression.prms[1].returnType == ReturnType.Boolean && secondValueContainer.EditValue == null)
				{
					secondValueContainer.setDefaultValue(false);
				}
				if (designerParamExpression.IsHexValue && secondValueContainer.EditValue == null)
				{
					secondValueContainer.setDefaultValue(0);
				}
				ValueOrReestrParam firstValue = firstValueContainer.EditValue as ValueOrReestrParam;
				if (firstValue != null)
				{
					firstValue.IsStringValue = firstPropType == PropType.Const;
					firstValue.IsHexValue = isHexValue;
					firstValueContainer.Refresh();
				}
				ValueOrReestrParam secondValue = secondValueContainer.EditValue as ValueOrReestrParam;
				if (secondValue != null)
				{
					secondValue.IsStringValue = secondPropType == PropType.Const;
					secondValue.IsHexValue = isHexValue;
					secondValueContainer.Refresh();
				}
				applyButton.Visible = true;
				firstParamTitleLabel.Text = designerParamExpression.prms[0].title;
				firstParamRangeLabel.Text = designerParamExpression.prms[0].rangeInfo;
				secondParamTitleLabel.Text = designerParamExpression.prms[1].title;
				secondParamRangeLabel.Text = designerParamExpression.prms[1].rangeInfo;
				secondValuePanel.Visible = true;
				firstValuePanel.Visible = true;
				if (string.IsNullOrEmpty(firstValueContainer.Text))
				{
					firstValueContainer.Text = designerParamExpression.prms[0]?.minValue.ToString();
				}
				if (string.IsNullOrEmpty(secondValueContainer.Text))
				{
					secondValueContainer.Text = designerParamExpression.prms[1]?.minValue.ToString();
				}
				if (firstValue != null && !firstValue.IsStringValue)
				{
					firstValueContainer.RefreshEditValue();
				}
				if (secondValue != null && !secondValue.IsStringValue)
				{
					secondValueContainer.RefreshEditValue();
				}
				break;
			}
			}
		}
		// A sensor comparison needs a result value. Its container is set to float with no limits,
		// Value kind and no hex, and defaults to 0. BringToFront keeps the result panel above the
		// other panels.
		if (this is SensorUC && (designerParamExpression.ParamForComparsion || (designerParamExpression.paramType != ParamType.Registry && designerParamExpression.ParamGroupType != ParamGroupType.None)))
		{
			isCustomValue = true;
			resultValueContainer.setTypeAndLimits(true, null, null);
			resultValueContainer.setAGParams(baseShellProvider, CurrGuid, PropType.Value, false);
			if (resultValueContainer.EditValue == null)
			{
				resultValueContainer.setDefaultValue(0);
			}
			ValueOrReestrParam resultValue = resultValueContainer.EditValue as ValueOrReestrParam;
			if (resultValue != null)
			{
				resultValue.IsStringValue = false;
				resultValueContainer.Refresh();
			}
			resultValuePanel.Visible = true;
			resultValuePanel.BringToFront();
		}
		else
		{
			isCustomValue = false;
			resultValuePanel.Visible = false;
		}
	}

	/// <summary>
	/// Commits the popup. It takes the focused record as CurrentParamExpression and returns without
	/// setting g.Value if there is none. It then reads the operator and result, clamps each
	/// argument's text, stores each EditValue, composes g.Value, raises OnSelectBaseParam and, when
	/// units exist, raises a units change with their caption.
	/// </summary>
	private void OnQueryResultValue(object e, QueryResultValueEventArgs g)
	{
		string text = "";
		CurrentParamExpression = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
		if (CurrentParamExpression == null)
		{
			return;
		}
		selectedOperator = (Operator)operatorLookUpEdit.EditValue;
		resultValueParam = (ValueOrReestrParam)resultValueContainer.EditValue;
		text = CurrentParamExpression.ExpressionTitle;
		if (CurrentParamExpression.prms != null)
		{
			if (CurrentParamExpression.prms.Length == 0)
			{
				text += ResourceStrings.Decrypt("", 59681);
			}
			else if (CurrentParamExpression.prms.Length == 1)
			{
				// Empty text gets minValue. Parsed text is clamped into [minValue, maxValue]: with
				// bounds 0 and 100, "150" becomes "100" and "-5" becomes "0". Text that fails
				// double.TryParse is left unchanged. A null bound makes the lifted comparison
				// false, so that side is not clamped.
				if (string.IsNullOrEmpty(firstValueContainer.Text))
				{
					firstValueContainer.Text = CurrentParamExpression.prms[0]?.minValue.ToString();
				}
				else if (double.TryParse(firstValueContainer.Text, out var result))
				{
					if (result < CurrentParamExpression.prms[0].minValue)
					{
						firstValueContainer.Text = CurrentParamExpression.prms[0].minValue.ToString();
					}
					if (result > CurrentParamExpression.prms[0].maxValue)
					{
						firstValueContainer.Text = CurrentParamExpression.prms[0].maxValue.ToString();
					}
				}
				// EditValue is read after the text adjustment above.
				firstValueParam = (ValueOrReestrParam)firstValueContainer.EditValue;
				text = text + ResourceStrings.Decrypt("", 61099) + firstValueParam?.ToString() + ResourceStrings.Decrypt("", 58803);
			}
			else if (CurrentParamExpression.prms.Length == 2)
			{
				if (string.IsNullOrEmpty(firstValueContainer.Text))
				{
					firstValueContainer.Text = CurrentParamExpression.prms[0]?.minValue.ToString();
				}
				else if (double.TryParse(firstValueContainer.Text, out var result2))
				{
					if (result2 < CurrentParamExpression.prms[0].minValue)
					{
						firstValueContainer.Text = CurrentParamExpression.prms[0].minValue.ToString();
					}
					if (result2 > CurrentParamExpression.prms[0].maxValue)
					{
						firstValueContainer.Text = CurrentParamExpression.prms[0].maxValue.ToString();
					}
				}
				firstValueParam = (ValueOrReestrParam)firstValueContainer.EditValue;
				// The second argument is clamped by the same rule against prms[1] bounds.
				if (string.IsNullOrEmpty(secondValueContainer.Text))
				{
					secondValueContainer.Text = CurrentParamExpression.prms[1]?.minValue.ToString();
				}
				else if (double.TryParse(secondValueContainer.Text, out var result3))
				{
					if (result3 < CurrentParamExpression.prms[1].minValue)
					{
						secondValueContainer.Text = CurrentParamExpression.prms[1].minValue.ToString();
					}
					if (result3 > CurrentParamExpression.prms[1].maxValue)
					{
						secondValueContainer.Text = CurrentParamExpression.prms[1].maxValue.ToString();
					}
				}
				secondValueParam = (ValueOrReestrParam)secondValueContainer.EditValue;
				text = text + ResourceStrings.Decrypt("", 61099) + firstValueParam?.ToString() + ResourceStrings.Decrypt("", 63505) + secondValueParam?.ToString() + ResourceStrings.Decrypt("", 58803);
			}
		}
		// Recomputed from the committed expression so isCustomValue matches what was actually
		// chosen.
		if (this is SensorUC && (CurrentParamExpression.ParamForComparsion || (CurrentParamExpression.paramType != ParamType.Registry && CurrentParamExpression.ParamGroupType != ParamGroupType.None)))
		{
			isCustomValue = true;
			LookUpEditItem lookUpEditItem = BasicSettings.OperatorLookUpEditItems.FirstOrDefault((LookUpEditItem x) => (Operator)x.Value == selectedOperator);
			text = text + ResourceStrings.Decrypt("", 62171) + lookUpEditItem.Display + ResourceStrings.Decrypt("", 62171) + resultValueParam;
		}
		else
		{
			isCustomValue = false;
		}
		// The text is assigned before OnSelectBaseParam fires.
		g.Value = text;
		this.OnSelectBaseParam?.Invoke();
		// A null or empty Units skips the units notification.
		if (CurrentParamExpression.Units != null && !CurrentParamExpression.Units.IsEmpty())
		{
			RaiseUnitsChanged(CurrentParamExpression.Units.IndividualCaption);
		}
	}

	/// <summary>
	/// The apply button is shown only for parameters with one or two arguments. The handler hides
	/// the popup form, focuses the editor and closes the popup, which leads to the commit in
	/// OnQueryResultValue.
	/// </summary>
	private void OnApplyButtonClick(object e, EventArgs g)
	{
		if (popupContainerControl.Parent is PopupContainerForm popupContainerForm)
		{
			popupContainerForm.HidePopupForm();
			ContainerEditParam.Focus();
			ContainerEditParam.ClosePopup();
		}
	}

	/// <summary>
	/// Refreshes the editors and their text from the saved fields each time the handler runs.
	/// </summary>
	private void OnEditorPopup(object e, EventArgs g)
	{
		UpdateEditorValue();
	}

	/// <summary>
	/// Disposes the component container that holds the tooltip controller and other designer
	/// components, then lets the base class dispose the rest.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}

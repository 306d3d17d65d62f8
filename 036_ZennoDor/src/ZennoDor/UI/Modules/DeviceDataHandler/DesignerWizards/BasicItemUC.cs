/*
 * A DevExpress user control that lets the user pick a parameter from a tree in a drop-down and
 * enter up to two argument values. For SensorUC instances it also takes a comparison operator and
 * a third value. Focusing a tree node sets up the value editors from that node's prms array.
 * Closing the drop-down runs OnQueryResultValue, which reads the editors into the fields, clamps
 * numeric text to each argument's limits, builds the display text and raises OnSelectBaseParam.
 * UpdateParamDisplay writes the stored fields back into the editors and runs whenever the tree
 * reloads its nodes.
 */
#region Using directives
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using GarraTix.Extenders;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	/// <summary>
	/// Class for usage inherited by Uniparam/UsrParam/Sensor types structures.
	/// Contains base methods - Traslate/Constructors
	/// </summary>
	public class BasicItemUC : BasicUC
	{
		/// <summary>
		/// Value of the first argument, captured from popupContainerEdit1 when the drop-down closes
		/// and written back to that editor by UpdateParamDisplay.
		/// </summary>
		internal ValueOrReestrParam firstValueParam;
		internal ValueOrReestrParam secondValueParam;
		/// <summary>
		/// True when the operator panel applies to the current node; this file sets it in
		/// OnFocusedNodeChanged and OnQueryResultValue but never reads it.
		/// </summary>
		internal bool isExpressionVisible;
		/// <summary>
		/// Operator read from cboOperator on close; both IsCurrentOperator predicates compare list
		/// items against it to find the display text.
		/// </summary>
		internal Operator selectedOperator;
		/// <summary>
		/// Right-hand operand of the comparison, captured from popupContainerEdit3 when the
		/// drop-down closes.
		/// </summary>
		internal ValueOrReestrParam thirdValueParam;

		#region ////  -StrConst
		
		// Tootltip for parameter param grouping
		[Translatable]
		public string StrGroupEditingToolTip = "";

		#endregion 

		/// <summary>
		/// No-Action constructor required for DevExpress WYSIWYG-designer
		/// </summary>
		public BasicItemUC()
		{
			// The layout sets design-time text on the four value labels, so they are cleared here
			// and only filled once a node with arguments is focused.
			InitializeComponent();
			valuePropsLabel.Text = "";
			infValuePropsLabel.Text = "";
			infValueInputLabel.Text = "";
			valueInputLabel.Text = "";
			// The operator list starts at Equal, so the unboxing cast in OnQueryResultValue has a
			// value even if the user never touches the combo.
			cboOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
			cboOperator.EditValue = Operator.Equal;
		}

		#region Event declaration and implementation

		/// <summary>
		/// Raised with no arguments at the end of OnQueryResultValue, after the display text is set
		/// and before the units notification.
		/// </summary>
		public event OnSelectBaseParamDelegate OnSelectBaseParam;

		#endregion

		#region Properties
		/// <summary>
		/// Assigned only in OnQueryResultValue from the focused node; it stays null until the
		/// drop-down first closes, and UpdateParamDisplay does nothing while it is null.
		/// </summary>
		internal DesignerParamExpression CurrentParam { get; set; }
		#endregion

		/// <summary>
		/// Constructor, in which baseShell-provider and all param-,OEMParam- and OEMSensor-lists
		/// are being passed from Generic-dialog
		/// </summary>
		/// <param name="_baseShellProvider"></param>
		/// <param name="_CurrGuid"></param>
		/// <param name="ParamsList"></param>
		/// <param name="_currParam"></param>
		protected BasicItemUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
			: base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			// Unlike the parameterless constructor, this one leaves the design-time label text in
			// place; OnFocusedNodeChanged clears the labels on every focus change.
			InitializeComponent();
			cboOperator.Properties.DataSource = BasicSettings.OperatorLookUpEditItems;
			cboOperator.EditValue = Operator.Equal;
		}

		#region Event handlers

		private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			// Used by the single sort column, whose SortMode is Custom; both node values are cast
			// to string and ordered with the NumCompare extension.
			e.Result = ((string)e.NodeValue1).NumCompare((string)e.NodeValue2);
		}

		private void BasicItemUC_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Выставляем значения редакторов и текст выражения по текущему параметру
		/// </summary>
		internal void UpdateParamDisplay()
		{
			if (CurrentParam == null)
				return;

			// The operator and third value are set before the tree node is focused, and the first
			// two values after it. Focusing can raise FocusedNodeChanged, which may put default
			// values into editors that are empty.
			cboOperator.EditValue = selectedOperator;
			popupContainerEdit3.EditValue = thirdValueParam;
			// Finds the node by ParamGuid through the tree's ItemKeyID key field; if no node
			// matches, focus goes to no node.
			paramTreeList.FocusedNode = paramTreeList.FindNodeByKeyID(CurrentParam.ParamGuid);
			popupContainerEdit1.EditValue = firstValueParam;
			popupContainerEdit2.EditValue = secondValueParam;

			// The text is the title plus a suffix: one form for zero arguments, bracketed values
			// for one or two, and nothing for a null array or more than two entries.
			string expression = CurrentParam.ExpressionTitle;
			if (CurrentParam.prms != null)
			{
				if (CurrentParam.prms.Length == 0)
					expression = expression + ResourceStrings.DecryptString("", 59904);
				if (CurrentParam.prms.Length == 1)
					expression = expression + ResourceStrings.DecryptString("", 58098) + firstValueParam + ResourceStrings.DecryptString("", 58835);
				if (CurrentParam.prms.Length == 2)
					expression = expression + ResourceStrings.DecryptString("", 58098) + firstValueParam + ResourceStrings.DecryptString("", 62656) + secondValueParam + ResourceStrings.DecryptString("", 58835);
			}

			// The same test appears in OnTreeMouseClick, OnFocusedNodeChanged and
			// OnQueryResultValue: a SensorUC, and either a comparison param or one whose type and
			// group type are both not Operator.
			if (this is SensorUC && (CurrentParam.ParamForComparsion ||
			                         (CurrentParam.paramType != ParamType.Operator && CurrentParam.ParamGroupType != ParamGroupType.Operator)))
			{
				// selectedOperator must be one of OperatorLookUpEditItems, because the result is
				// dereferenced without a null check.
				var op = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(IsCurrentOperator);
				expression = expression + ResourceStrings.DecryptString("", 61564) + op.Display + ResourceStrings.DecryptString("", 61564) + thirdValueParam;
			}

			ContainerEditParam.EditValue = expression;
		}

		/// <summary>
		/// Формируем всплывающую подсказку для параметра в дереве
		/// </summary>
		private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// The handler is on the shared default controller, so it ignores every control except
			// the tree.
			if (e.SelectedControl != paramTreeList)
				return;
			TreeListHitInfo hi = paramTreeList.CalcHitInfo(e.ControlMousePosition);
			DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(hi.Node) as DesignerParamExpression; // Это наш параметр, для которого мы формируем тултип
			
			// Only hits on a cell of a DesignerParamExpression row get a tooltip; for any other
			// hit e.Info stays unset.
			if (designerParamExpression != null && hi.HitInfoType == HitInfoType.Cell)
			{
				e.Info = new ToolTipControlInfo(hi.Node, "");
				e.Info.ToolTipType = ToolTipType.SuperTip;
				SuperToolTip superTip = new SuperToolTip();
				e.Info.SuperTip = superTip;
				string tooltip1;
				// A Param row shows its description, field name and group path, with the group's
				// description looked up in ParamsList by ParamGroupType. Every other row shows
				// only its ExpressionDescription.
				if (designerParamExpression.paramType == ParamType.Param)
				{
					tooltip1 = designerParamExpression.ParamDescription + Environment.NewLine + Environment.NewLine;
					tooltip1 = tooltip1 + Localization.str_FieldName + ResourceStrings.DecryptString("", 63216) + Environment.NewLine +
					           designerParamExpression.ParamField + Environment.NewLine + Environment.NewLine;
					tooltip1 = tooltip1 + Localization.str_Group + ResourceStrings.DecryptString("", 63216) + Environment.NewLine +
					           Localization.str_UserParam + ResourceStrings.DecryptString("", 62148) +
					           DesignerParamListExtenders.GetParamByType(ParamsList, designerParamExpression.ParamGroupType).ParamDescription;
				}
				else
					tooltip1 = designerParamExpression.ExpressionDescription;
				
				superTip.Items.Add(tooltip1);
			}
		}

		/// <summary>
		/// Maps an argument's return type to an editor style, e.g. Bool gives Combo, Float gives
		/// DigitBox and String gives TextBox. Every None result, including unknown types, later
		/// marks the value as a string through IsStringValue.
		/// </summary>
		private static PropType GetPropType(ReturnType typeInfo)
		{
			switch(typeInfo)
			{
				case ReturnType.Bool:
					return PropType.Combo;
				case ReturnType.Enumerator: case ReturnType.Integer: case ReturnType.Byte: case ReturnType.Float: 
					return PropType.DigitBox;
				case ReturnType.String: case ReturnType.NotNegativeInteger:
					return PropType.TextBox;
				case ReturnType.Operator: case ReturnType.Unit: case ReturnType.TripsGroup: case ReturnType.LocoGroup: case ReturnType.CarsGroup: case ReturnType.PassCarsGroup:
					return PropType.None;
				default:
					return PropType.None;
			}
		}
	
		/// <summary>
		/// Клик по дереву - прячем выпадашку
		/// </summary>
		private void OnTreeMouseClick(object sender, MouseEventArgs e)
		{
			// Clicks outside cells, and nodes that have arguments, leave the drop-down open so
			// that values can still be entered.
			if (paramTreeList.CalcHitInfo(e.Location).HitInfoType != HitInfoType.Cell)
				return;
			DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
			if (designerParamExpression == null) return;
			if (designerParamExpression.prms != null) return;
			// When a node has no arguments and no operator is needed, a click ends the choice.
			// Closing the popup raises QueryResultValue, which commits the node through
			// OnQueryResultValue.
			bool needsOperator = this is SensorUC &&
			                     (designerParamExpression.ParamForComparsion ||
			                      (designerParamExpression.paramType != ParamType.Operator && designerParamExpression.ParamGroupType != ParamGroupType.Operator));
			if (!needsOperator && popupContainerControl1.Visible)
			{
				// While shown, the popup control is hosted by a PopupContainerForm; the cast fails
				// if it is not shown.
				PopupContainerForm cf = popupContainerControl1.Parent as PopupContainerForm;
			
				if (cf != null)
				{
					cf.HidePopupForm();
					cf.Focus();
					ContainerEditParam.ClosePopup();
				}
			}
		}

		/// <summary>
		/// При изменении фокуса на дереве настраиваем поля ввода значений и оператора
		/// </summary>
		internal void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Everything is reset first, so a node with no arguments, or with zero or more than
			// two, ends up with empty labels and hidden value panels.
			valuePropsLabel.Text = infValueInputLabel.Text = "";
			infValuePropsLabel.Text = valueInputLabel.Text = "";
			panelDigit.Visible = panelUnits.Visible = panelOperator.Visible = false;
			simpleButton1.Visible = false;

			DesignerParamExpression designerParamExpression = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
			if (designerParamExpression == null)
				return;

			// A null prms skips the value panels entirely; only the operator check below still
			// runs.
			if (designerParamExpression.prms != null)
			{
				bool isHexView = designerParamExpression.IsHexValue;
				if (designerParamExpression.prms.Length == 1)
				{
					#region  1 props style
					// Limits and editor style are set before any defaults. Defaults apply only to
					// an empty editor, in this order: the minimum value, then false for Bool, then
					// 0 for hex. If setDefaultValue fills EditValue, an earlier default stops the
					// later ones.
					var paramPropTypeN = GetPropType(designerParamExpression.prms[0].returnType);
					popupContainerEdit1.setTypeAndLimits(designerParamExpression.prms[0].returnType == ReturnType.Float, designerParamExpression.prms[0].minValue, designerParamExpression.prms[0].maxValue);
					popupContainerEdit1.setAGParams(baseShellProvider, CurrGuid, paramPropTypeN, isHexView);
					var valOrReestrPropEditN = popupContainerEdit1.EditValue as ValueOrReestrParam;
					if (valOrReestrPropEditN != null)
					{
						// The string and hex flags are set on the existing value here, before
						// defaults are applied, so a value created by the defaults below does not
						// get them in this pass.
						valOrReestrPropEditN.IsStringValue = (paramPropTypeN == PropType.None);
						valOrReestrPropEditN.IsHexValue = isHexView;
						popupContainerEdit1.Refresh();
					}
					if (designerParamExpression.prms[0].minValue.HasValue && popupContainerEdit1.EditValue == null)
						popupContainerEdit1.setDefaultValue(designerParamExpression.prms[0].minValue.Value);
					if (designerParamExpression.prms[0].returnType == ReturnType.Bool && popupContainerEdit1.EditValue == null)
						popupContainerEdit1.setDefaultValue(false);
					if (designerParamExpression.IsHexValue && popupContainerEdit1.EditValue == null)
						popupContainerEdit1.setDefaultValue(0);
					simpleButton1.Visible = true;
					valuePropsLabel.Text = designerParamExpression.prms[0].title;
					infValuePropsLabel.Text = designerParamExpression.prms[0].rangeInfo;
					infValueInputLabel.Text = "";
					valueInputLabel.Text = "";
					panelDigit.Visible = true;
					// Empty text falls back to the minimum. A missing minimum yields an empty
					// string, because a Nullable without a value formats as "".
					if (string.IsNullOrEmpty(popupContainerEdit1.Text))
						popupContainerEdit1.Text = designerParamExpression.prms[0]?.minValue.ToString();
					// Only one argument, so the second editor's panel stays hidden.
					panelUnits.Visible = false;
					// Only non-string values are refreshed, so text values are not reformatted as
					// numbers.
					if (valOrReestrPropEditN != null && !valOrReestrPropEditN.IsStringValue)
						popupContainerEdit1.RefreshEditValue();
					#endregion
				}
				else if (designerParamExpression.prms.Length == 2)
				{
					#region  2 props style
					// Each editor is set up the same way as in the one-argument case: the first
					// from prms[0] in panelDigit, the second from prms[1] in panelUnits.
					var paramPropTypeN = GetPropType(designerParamExpression.prms[0].returnType);
					popupContainerEdit1.setTypeAndLimits(designerParamExpression.prms[0].returnType == ReturnType.Float, designerParamExpression.prms[0].minValue, designerParamExpression.prms[0].maxValue);
					popupContainerEdit1.setAGParams(baseShellProvider, CurrGuid, paramPropTypeN, isHexView);
					if (designerParamExpression.prms[0].minValue.HasValue && popupContainerEdit1.EditValue == null) popupContainerEdit1.setDefaultValue(designerParamExpression.prms[0].minValue.Value);
					if (designerParamExpression.prms[0].returnType == ReturnType.Bool && popupContainerEdit1.EditValue == null) popupContainerEdit1.setDefaultValue(false);
					if (designerParamExpression.IsHexValue && popupContainerEdit1.EditValue == null) popupContainerEdit1.setDefaultValue(0);

					var paramPropTypeN1 = GetPropType(designerParamExpression.prms[1].returnType);
					popupContainerEdit2.setTypeAndLimits(designerParamExpression.prms[1].returnType == ReturnType.Float, designerParamExpression.prms[1].minValue, designerParamExpression.prms[1].maxValue);
					popupContainerEdit2.setAGParams(baseShellProvider, CurrGuid, paramPropTypeN1, isHexView);
					if (designerParamExpression.prms[1].minValue.HasValue && popupContainerEdit2.EditValue == null) popupContainerEdit2.setDefaultValue(designerParamExpression.prms[1].minValue.Value);
					if (designerParamExpression.prms[1].returnType == ReturnType.Bool && popupContainerEdit2.EditValue == null) popupContainerEdit2.setDefaultValue(false);
					if (designerParamExpression.IsHexValue && popupContainerEdit2.EditValue == null) popupContainerEdit2.setDefaultValue(0);

					#region Effect (ValOrReestrPropEditN/ValOrReestrPropEditN1.IsStringValue) - POR-33117

					// Here the flags are set after the defaults, so a value the defaults just
					// created also gets its string and hex flags.
					var valOrReestrPropEditN = popupContainerEdit1.EditValue as ValueOrReestrParam;
					if (valOrReestrPropEditN != null)
					{
						valOrReestrPropEditN.IsStringValue = (paramPropTypeN == PropType.None);
						valOrReestrPropEditN.IsHexValue = isHexView;
						popupContainerEdit1.Refresh();
					}

					var valOrReestrPropEditN1 = popupContainerEdit2.EditValue as ValueOrReestrParam;
					if (valOrReestrPropEditN1 != null)
					{
						valOrReestrPropEditN1.IsStringValue = (paramPropTypeN1 == PropType.None);
						valOrReestrPropEditN1.IsHexValue = isHexView;
						popupContainerEdit2.Refresh();
					}

					#endregion Effect (ValOrReestrPropEditN/ValOrReestrPropEditN1.IsStringValue) - POR-33117

					simpleButton1.Visible = true;
					valuePropsLabel.Text = designerParamExpression.prms[0].title;
					infValuePropsLabel.Text = designerParamExpression.prms[0].rangeInfo;
					infValueInputLabel.Text = designerParamExpression.prms[1].title;
					valueInputLabel.Text = designerParamExpression.prms[1].rangeInfo;
					panelUnits.Visible = true;
					panelDigit.Visible = true;
					if (string.IsNullOrEmpty(popupContainerEdit1.Text)) popupContainerEdit1.Text = designerParamExpression.prms[0]?.minValue.ToString();
					if (string.IsNullOrEmpty(popupContainerEdit2.Text)) popupContainerEdit2.Text = designerParamExpression.prms[1]?.minValue.ToString();
					if (valOrReestrPropEditN != null && !valOrReestrPropEditN.IsStringValue)
						popupContainerEdit1.RefreshEditValue();
					if (valOrReestrPropEditN1 != null && !valOrReestrPropEditN1.IsStringValue)
						popupContainerEdit2.RefreshEditValue();
					#endregion
				}
			}

			// Same test as in UpdateParamDisplay. The third editor takes floats with no limits, as
			// a decimal DigitBox, and defaults to 0 when empty.
			if (this is SensorUC && (designerParamExpression.ParamForComparsion ||
			                         (designerParamExpression.paramType != ParamType.Operator && designerParamExpression.ParamGroupType != ParamGroupType.Operator)))
			{
				isExpressionVisible = true;

				this.popupContainerEdit3.setTypeAndLimits(true, null, null);
				this.popupContainerEdit3.setAGParams(baseShellProvider, CurrGuid, PropType.DigitBox, false);
				if(popupContainerEdit3.EditValue == null)
					popupContainerEdit3.setDefaultValue(0);
				var OperatorEditor = popupContainerEdit3.EditValue as ValueOrReestrParam;
				if (OperatorEditor != null)
				{
					OperatorEditor.IsStringValue = false;
					popupContainerEdit3.Refresh();
				}

				panelOperator.Visible = true;
				// Both panelOperator and panelUnits are docked Top, so this changes where
				// panelOperator sits among the stacked panels.
				panelOperator.BringToFront();
			}
			else
			{
				isExpressionVisible = false;
				this.panelOperator.Visible = false;
			}
		}

		/// <summary>
		/// Обработчик запроса на гзначение
		/// </summary>
		private void OnQueryResultValue(object sender, QueryResultValueEventArgs e)
		{
			// Runs when ContainerEditParam's popup closes and asks for its value. Whatever is put
			// in e.Value becomes the editor's text.
			string expression = "";
			CurrentParam = paramTreeList.GetDataRecordByNode(paramTreeList.FocusedNode) as DesignerParamExpression;
			
			// With no focused node the handler returns early: e.Value is left as it was and no
			// event is raised.
			if (CurrentParam == null)
				return;
			
			// These are direct casts: the operator combo must hold an Operator, and the third
			// editor must hold a ValueOrReestrParam or null.
			selectedOperator = (Operator) cboOperator.EditValue;
			thirdValueParam = (ValueOrReestrParam) popupContainerEdit3.EditValue;

			expression = CurrentParam.ExpressionTitle;
			if (CurrentParam.prms != null)
			{
				if (CurrentParam.prms.Length == 0)
					expression = expression + ResourceStrings.DecryptString("", 57943);
				else if (CurrentParam.prms.Length == 1)
				{
					// Empty text becomes the minimum. Otherwise a number is clamped, e.g. min 1
					// and max 10 turn "15" into "10" and "0" into "1". Text that does not parse,
					// using the current culture, is left as it is. Comparisons with a missing
					// limit are false, so no clamping happens on that side.
					if (string.IsNullOrEmpty(popupContainerEdit1.Text))
					{
						popupContainerEdit1.Text = CurrentParam.prms[0]?.minValue.ToString();
					}
					else
					{
						double a;
						if (double.TryParse(popupContainerEdit1.Text, out a))
						{
							if (a < CurrentParam.prms[0].minValue)
								popupContainerEdit1.Text = $"{CurrentParam.prms[0].minValue}";
							if (a > CurrentParam.prms[0].maxValue)
								popupContainerEdit1.Text = $"{CurrentParam.prms[0].maxValue}";
						}
					}
					// The value is read after clamping, so the stored value follows any corrected
					// text.
					firstValueParam = (ValueOrReestrParam) popupContainerEdit1.EditValue;
					expression = expression + " (" + firstValueParam + ResourceStrings.DecryptString("", 60625);
				}
				else if (CurrentParam.prms.Length == 2)
				{
					// Each of the two editors is defaulted and clamped the same way as in the
					// one-argument case, against its own prms entry.
					if (string.IsNullOrEmpty(popupContainerEdit1.Text))
					{
						popupContainerEdit1.Text = CurrentParam.prms[0]?.minValue.ToString();
					}
					else
					{
						double a;
						if (double.TryParse(popupContainerEdit1.Text, out a))
						{
							if (a < CurrentParam.prms[0].minValue)
								popupContainerEdit1.Text = $"{CurrentParam.prms[0].minValue}";
							if (a > CurrentParam.prms[0].maxValue)
								popupContainerEdit1.Text = $"{CurrentParam.prms[0].maxValue}";
						}
					}

					firstValueParam = (ValueOrReestrParam) popupContainerEdit1.EditValue;

					if (string.IsNullOrEmpty(popupContainerEdit2.Text))
					{
						popupContainerEdit2.Text = CurrentParam.prms[1]?.minValue.ToString();
					}
					else
					{
						double a;
						if (double.TryParse(popupContainerEdit2.Text, out a))
						{
							if (a < CurrentParam.prms[1].minValue)
								popupContainerEdit2.Text = $"{CurrentParam.prms[1].minValue}";
							if (a > CurrentParam.prms[1].maxValue)
								popupContainerEdit2.Text = $"{CurrentParam.prms[1].maxValue}";
						}
					}

					secondValueParam = (ValueOrReestrParam) popupContainerEdit2.EditValue;

					expression = expression + " (" + firstValueParam + ResourceStrings.DecryptString("", 61516) + secondValueParam + ResourceStrings.DecryptString("", 60625);
				}
			}
 
			// When the operator applies, the text gets " operator value", e.g. title, arguments,
			// then the operator's display text and the third value.
			if (this is SensorUC && (CurrentParam.ParamForComparsion ||
			                         (CurrentParam.paramType != ParamType.Operator && CurrentParam.ParamGroupType != ParamGroupType.Operator)))
			{
				isExpressionVisible = true;
				var op = BasicSettings.OperatorLookUpEditItems.FirstOrDefault(IsCurrentOperatorW);
				expression = expression + " " + op.Display + " " + thirdValueParam;
			}
			else
				isExpressionVisible = false;

			e.Value = expression;

			// The delegate is copied to a local before the null check and call, so a handler
			// removed between the check and the call cannot cause a null call.
			OnSelectBaseParamDelegate handler = OnSelectBaseParam;
			handler?.Invoke();

			// The base control is told about units only when the chosen param has non-empty units,
			// and it gets their IndividualCaption.
			if (CurrentParam.Units != null && !CurrentParam.Units.IsEmpty())
				NotifyUnitsChanged(CurrentParam.Units.IndividualCaption);
		}

		/// <summary>
		/// Predicate for FirstOrDefault over the operator items: it unboxes each item's Value and
		/// compares it with selectedOperator.
		/// </summary>
		private bool IsCurrentOperator(LookUpEditItem e)
		{
			return (Operator) e.Value == selectedOperator;
		}

		/// <summary>
		/// Same comparison as IsCurrentOperator, used by OnQueryResultValue.
		/// </summary>
		private bool IsCurrentOperatorW(LookUpEditItem e)
		{
			return (Operator) e.Value == selectedOperator;
		}

		/// <summary>
		/// Вызов обработчика
		/// </summary>
		private void OnNodesReloaded(object sender, EventArgs e)
		{
			// After the tree's data is rebuilt, this puts the stored selection and values back
			// into the editors and the display text.
			UpdateParamDisplay();
		}

		/// <summary>
		/// Обработчик нажатия на кнопку выбора - закрываем выпадашку
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// The button shows only for nodes with arguments. Closing the popup raises
			// QueryResultValue, which commits the entered values.
			PopupContainerForm cf = popupContainerControl1.Parent as PopupContainerForm;
			if (cf != null)
			{
				cf.HidePopupForm();
				ContainerEditParam.Focus();
				ContainerEditParam.ClosePopup();
			}
		}

		/// <summary>
		/// Диспоузим
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container and the components registered in it, then the base
			// control.
			if( disposing )
			{
				if( components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds the layout. ContainerEditParam's drop-down is popupContainerControl1, which holds
		/// the tree on the left and the value group on the right. The tree takes its hierarchy from
		/// ItemKeyID and ParentItemID, and the tree, button, editor and tooltip events are wired to
		/// the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
			this.panelLeft = new DevExpress.XtraEditors.PanelControl();
			this.panelBaseParam = new DevExpress.XtraEditors.PanelControl();
			this.lblDataSource = new DevExpress.XtraEditors.LabelControl();
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.paramGroup = new DevExpress.XtraEditors.GroupControl();
			this.panelOperator = new DevExpress.XtraEditors.PanelControl();
			this.cboOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.operatorLabel = new DevExpress.XtraEditors.LabelControl();
			this.popupContainerEdit3 = new ValueOrReestrPopupContainer();
			this.panelUnits = new DevExpress.XtraEditors.PanelControl();
			this.infValueInputLabel = new DevExpress.XtraEditors.LabelControl();
			this.popupContainerEdit2 = new ValueOrReestrPopupContainer();
			this.valueInputLabel = new DevExpress.XtraEditors.LabelControl();
			this.panelDigit = new DevExpress.XtraEditors.PanelControl();
			this.popupContainerEdit1 = new ValueOrReestrPopupContainer();
			this.infValuePropsLabel = new DevExpress.XtraEditors.LabelControl();
			this.valuePropsLabel = new DevExpress.XtraEditors.LabelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.paramTreeList = new DevExpress.XtraTreeList.TreeList();
			this.xtraTreeList1SortColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.ContainerEditParam = new DevExpress.XtraEditors.PopupContainerEdit();
			this.panelMain = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.paramGroup)).BeginInit();
			this.paramGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelOperator)).BeginInit();
			this.panelOperator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelUnits)).BeginInit();
			this.panelUnits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDigit)).BeginInit();
			this.panelDigit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.paramTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTipController1
			// 
			this.toolTipController1.DefaultController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetActiveObjectInfo);
			// 
			// panelLeft
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelLeft, DevExpress.Utils.DefaultBoolean.Default);
			this.panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(92, 344);
			this.panelLeft.TabIndex = 9;
			// 
			// panelBaseParam
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelBaseParam, DevExpress.Utils.DefaultBoolean.Default);
			this.panelBaseParam.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBaseParam.Controls.Add(this.lblDataSource);
			this.panelBaseParam.Controls.Add(this.popupContainerControl1);
			this.panelBaseParam.Controls.Add(this.ContainerEditParam);
			this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelBaseParam.Location = new System.Drawing.Point(92, 0);
			this.panelBaseParam.Name = "panelBaseParam";
			this.panelBaseParam.Size = new System.Drawing.Size(456, 344);
			this.panelBaseParam.TabIndex = 10;
			// 
			// lblDataSource
			// 
			this.lblDataSource.Location = new System.Drawing.Point(6, 8);
			this.lblDataSource.Name = "lblDataSource";
			this.lblDataSource.Size = new System.Drawing.Size(62, 13);
			this.lblDataSource.TabIndex = 19;
			this.lblDataSource.Text = "Источник";
			// 
			// popupContainerControl1
			// 
			this.toolTipController1.SetAllowHtmlText(this.popupContainerControl1, DevExpress.Utils.DefaultBoolean.Default);
			this.popupContainerControl1.Controls.Add(this.paramGroup);
			this.popupContainerControl1.Controls.Add(this.paramTreeList);
			this.popupContainerControl1.Location = new System.Drawing.Point(17, 67);
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(577, 251);
			this.popupContainerControl1.TabIndex = 10;
			// 
			// paramGroup
			// 
			this.paramGroup.Controls.Add(this.panelOperator);
			this.paramGroup.Controls.Add(this.panelUnits);
			this.paramGroup.Controls.Add(this.panelDigit);
			this.paramGroup.Controls.Add(this.simpleButton1);
			this.paramGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paramGroup.Location = new System.Drawing.Point(350, 0);
			this.paramGroup.Name = "groupControl1";
			this.paramGroup.Size = new System.Drawing.Size(227, 251);
			this.paramGroup.TabIndex = 16;
			this.paramGroup.Text = "Выберите значения:";
			this.paramGroup.ToolTipController = this.toolTipController1.DefaultController;
			// 
			// panelOperator
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelOperator, DevExpress.Utils.DefaultBoolean.Default);
			this.panelOperator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelOperator.Controls.Add(this.cboOperator);
			this.panelOperator.Controls.Add(this.operatorLabel);
			this.panelOperator.Controls.Add(this.popupContainerEdit3);
			this.panelOperator.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOperator.Location = new System.Drawing.Point(2, 152);
			this.panelOperator.Name = "panelOperator";
			this.panelOperator.Size = new System.Drawing.Size(223, 59);
			this.panelOperator.TabIndex = 21;
			// 
			// cboOperator
			// 
			this.cboOperator.Location = new System.Drawing.Point(11, 31);
			this.cboOperator.Name = "cboOperator";
			this.cboOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboOperator.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
			this.cboOperator.Properties.DisplayMember = "Display";
			this.cboOperator.Properties.KeyMember = "Value";
			this.cboOperator.Properties.NullText = "";
			this.cboOperator.Properties.ValueMember = "Value";
			this.cboOperator.Size = new System.Drawing.Size(44, 20);
			this.cboOperator.TabIndex = 22;
			// 
			// operatorLabel
			// 
			this.operatorLabel.Location = new System.Drawing.Point(11, 6);
			this.operatorLabel.Name = "operatorLabel";
			this.operatorLabel.Size = new System.Drawing.Size(43, 13);
			this.operatorLabel.TabIndex = 18;
			this.operatorLabel.Text = "Operator";
			// 
			// popupContainerEdit3
			// 
			this.popupContainerEdit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.popupContainerEdit3.Location = new System.Drawing.Point(61, 31);
			this.popupContainerEdit3.Name = "popupContainerEdit3";
			this.popupContainerEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.popupContainerEdit3.Properties.IsFloat = false;
			this.popupContainerEdit3.Properties.MaxValue = null;
			this.popupContainerEdit3.Properties.MinValue = null;
			this.popupContainerEdit3.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
			this.popupContainerEdit3.Properties.ShowPopupCloseButton = false;
			this.popupContainerEdit3.Size = new System.Drawing.Size(152, 20);
			this.popupContainerEdit3.TabIndex = 18;
			// 
			// panelUnits
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelUnits, DevExpress.Utils.DefaultBoolean.Default);
			this.panelUnits.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelUnits.Controls.Add(this.infValueInputLabel);
			this.panelUnits.Controls.Add(this.popupContainerEdit2);
			this.panelUnits.Controls.Add(this.valueInputLabel);
			this.panelUnits.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUnits.Location = new System.Drawing.Point(2, 87);
			this.panelUnits.Name = "panelUnits";
			this.panelUnits.Size = new System.Drawing.Size(223, 65);
			this.panelUnits.TabIndex = 20;
			// 
			// infValueInputLabel
			// 
			this.infValueInputLabel.Location = new System.Drawing.Point(11, 3);
			this.infValueInputLabel.Name = "infValueInputLabel";
			this.infValueInputLabel.Size = new System.Drawing.Size(63, 13);
			this.infValueInputLabel.TabIndex = 13;
			this.infValueInputLabel.Text = "labelLimits";
			// 
			// popupContainerEdit2
			// 
			this.popupContainerEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.popupContainerEdit2.Location = new System.Drawing.Point(11, 38);
			this.popupContainerEdit2.Name = "popupContainerEdit2";
			this.popupContainerEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.popupContainerEdit2.Properties.IsFloat = false;
			this.popupContainerEdit2.Properties.MaxValue = null;
			this.popupContainerEdit2.Properties.MinValue = null;
			this.popupContainerEdit2.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
			this.popupContainerEdit2.Properties.ShowPopupCloseButton = false;
			this.popupContainerEdit2.Size = new System.Drawing.Size(202, 20);
			this.popupContainerEdit2.TabIndex = 17;
			// 
			// valueInputLabel
			// 
			this.valueInputLabel.Location = new System.Drawing.Point(11, 19);
			this.valueInputLabel.Name = ResourceStrings.DecryptString("", 57587);
			this.valueInputLabel.Size = new System.Drawing.Size(44, 13);
			this.valueInputLabel.TabIndex = 15;
			this.valueInputLabel.Text = ResourceStrings.DecryptString("", 60879);
			// 
			// panelDigit
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelDigit, DevExpress.Utils.DefaultBoolean.Default);
			this.panelDigit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelDigit.Controls.Add(this.popupContainerEdit1);
			this.panelDigit.Controls.Add(this.infValuePropsLabel);
			this.panelDigit.Controls.Add(this.valuePropsLabel);
			this.panelDigit.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDigit.Location = new System.Drawing.Point(2, 23);
			this.panelDigit.Name = ResourceStrings.DecryptString("", 63673);
			this.panelDigit.Size = new System.Drawing.Size(223, 64);
			this.panelDigit.TabIndex = 19;
			// 
			// popupContainerEdit1
			// 
			this.popupContainerEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.popupContainerEdit1.Location = new System.Drawing.Point(11, 38);
			this.popupContainerEdit1.Name = ResourceStrings.DecryptString("", 62380);
			this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.popupContainerEdit1.Properties.IsFloat = false;
			this.popupContainerEdit1.Properties.MaxValue = null;
			this.popupContainerEdit1.Properties.MinValue = null;
			this.popupContainerEdit1.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
			this.popupContainerEdit1.Properties.ShowPopupCloseButton = false;
			this.popupContainerEdit1.Size = new System.Drawing.Size(202, 20);
			this.popupContainerEdit1.TabIndex = 16;
			// 
			// infValuePropsLabel
			// 
			this.infValuePropsLabel.Location = new System.Drawing.Point(11, 19);
			this.infValuePropsLabel.Name = "infValuePropsLabel";
			this.infValuePropsLabel.Size = new System.Drawing.Size(44, 13);
			this.infValuePropsLabel.TabIndex = 14;
			this.infValuePropsLabel.Text = "labelLimits";
			// 
			// valuePropsLabel
			// 
			this.valuePropsLabel.Location = new System.Drawing.Point(11, 3);
			this.valuePropsLabel.Name = "label1";
			this.valuePropsLabel.Size = new System.Drawing.Size(63, 13);
			this.valuePropsLabel.TabIndex = 11;
			this.valuePropsLabel.Text = "Способ";
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(58, 220);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.TabIndex = 18;
			this.simpleButton1.Text = "Выбрать";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// paramTreeList
			// 
			this.paramTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.xtraTreeList1SortColumn1});
			this.paramTreeList.Dock = System.Windows.Forms.DockStyle.Left;
			this.paramTreeList.KeyFieldName = "ItemKeyID";
			this.paramTreeList.Location = new System.Drawing.Point(0, 0);
			this.paramTreeList.Name = "xtraTreeList1";
			this.paramTreeList.OptionsBehavior.Editable = false;
			this.paramTreeList.OptionsBehavior.ReadOnly = true;
			this.paramTreeList.OptionsCustomization.AllowBandMoving = false;
			this.paramTreeList.OptionsCustomization.AllowBandResizing = false;
			this.paramTreeList.OptionsCustomization.AllowColumnMoving = false;
			this.paramTreeList.OptionsCustomization.AllowColumnResizing = false;
			this.paramTreeList.OptionsCustomization.AllowQuickHideColumns = false;
			this.paramTreeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
			this.paramTreeList.OptionsFind.AlwaysVisible = true;
			this.paramTreeList.OptionsFind.FindDelay = 500;
			this.paramTreeList.OptionsFind.ShowClearButton = false;
			this.paramTreeList.OptionsFind.ShowCloseButton = false;
			this.paramTreeList.OptionsFind.ShowFindButton = false;
			this.paramTreeList.OptionsLayout.AddNewColumns = false;
			this.paramTreeList.OptionsMenu.EnableColumnMenu = false;
			this.paramTreeList.OptionsMenu.EnableFooterMenu = false;
			this.paramTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.paramTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.paramTreeList.OptionsView.ShowColumns = false;
			this.paramTreeList.OptionsView.ShowFirstLines = false;
			this.paramTreeList.OptionsView.ShowHorzLines = false;
			this.paramTreeList.OptionsView.ShowIndicator = false;
			this.paramTreeList.ParentFieldName = "ParentItemID";
			this.paramTreeList.Size = new System.Drawing.Size(350, 251);
			this.paramTreeList.TabIndex = 17;
			this.paramTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
			this.paramTreeList.CustomColumnSort += new CustomColumnSortEventHandler(this.OnCustomColumnSort);
			this.paramTreeList.NodesReloaded += new System.EventHandler(this.OnNodesReloaded);
			this.paramTreeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseClick);
			// 
			// xtraTreeList1SortColumn1
			// 
			this.xtraTreeList1SortColumn1.FieldName = "ExpressionDescription";
			this.xtraTreeList1SortColumn1.Name = "xtraTreeList1SortColumn1";
			this.xtraTreeList1SortColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.xtraTreeList1SortColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.xtraTreeList1SortColumn1.Visible = true;
			this.xtraTreeList1SortColumn1.VisibleIndex = 0;
			// 
			// ContainerEditParam
			// 
			this.ContainerEditParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ContainerEditParam.Location = new System.Drawing.Point(6, 27);
			this.ContainerEditParam.Name = "popupContainerEdit1";
			this.ContainerEditParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ContainerEditParam.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
			this.ContainerEditParam.Properties.PopupControl = this.popupContainerControl1;
			this.ContainerEditParam.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.ContainerEditParam.Properties.PopupSizeable = false;
			this.ContainerEditParam.Properties.ShowPopupCloseButton = false;
			this.ContainerEditParam.Properties.ValidateOnEnterKey = true;
			this.ContainerEditParam.Size = new System.Drawing.Size(444, 20);
			this.ContainerEditParam.TabIndex = 9;
			this.ContainerEditParam.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.OnQueryResultValue);
			// 
			// panelMain
			// 
			this.toolTipController1.SetAllowHtmlText(this.panelMain, DevExpress.Utils.DefaultBoolean.Default);
			this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(548, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(103, 344);
			this.panelMain.TabIndex = 11;
			// 
			// BasicItemUC
			// 
			this.toolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelBaseParam);
			this.Controls.Add(this.panelLeft);
			this.Name = "BasicItemUC";
			this.Size = new System.Drawing.Size(705, 365);
			this.Load += new System.EventHandler(this.BasicItemUC_Load);
			this.Controls.SetChildIndex(this.panelLeft, 0);
			this.Controls.SetChildIndex(this.panelBaseParam, 0);
			this.Controls.SetChildIndex(this.panelMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			this.panelBaseParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.paramGroup)).EndInit();
			this.paramGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelOperator)).EndInit();
			this.panelOperator.ResumeLayout(false);
			this.panelOperator.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelUnits)).EndInit();
			this.panelUnits.ResumeLayout(false);
			this.panelUnits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDigit)).EndInit();
			this.panelDigit.ResumeLayout(false);
			this.panelDigit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.paramTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Container for designer components such as the tooltip controller; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.DefaultToolTipController toolTipController1;
		public DevExpress.XtraEditors.PanelControl panelLeft;
		public DevExpress.XtraEditors.PanelControl panelBaseParam;
		public DevExpress.XtraEditors.PanelControl panelMain;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		private DevExpress.XtraEditors.LabelControl infValueInputLabel;
		private DevExpress.XtraEditors.LabelControl valuePropsLabel;
		private DevExpress.XtraEditors.LabelControl valueInputLabel;
		private DevExpress.XtraEditors.LabelControl infValuePropsLabel;
		internal DevExpress.XtraEditors.GroupControl paramGroup;
		/// <summary>
		/// The drop-down editor whose text is the built expression; it is public so that owning
		/// code can read or place it.
		/// </summary>
		public DevExpress.XtraEditors.PopupContainerEdit ContainerEditParam;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		/// <summary>
		/// First argument editor, in panelDigit.
		/// </summary>
		private ValueOrReestrPopupContainer popupContainerEdit1;
		/// <summary>
		/// Second argument editor, in panelUnits, shown only for two-argument nodes.
		/// </summary>
		private ValueOrReestrPopupContainer popupContainerEdit2;
		private DevExpress.XtraEditors.PanelControl panelUnits;
		private DevExpress.XtraEditors.PanelControl panelDigit;
		private DevExpress.XtraEditors.PanelControl panelOperator;
		private DevExpress.XtraEditors.LabelControl operatorLabel;
		/// <summary>
		/// Right-hand operand editor next to the operator combo in panelOperator, shown only when
		/// the operator test passes.
		/// </summary>
		private ValueOrReestrPopupContainer popupContainerEdit3;
		private DevExpress.XtraEditors.LookUpEdit cboOperator;
		private DevExpress.XtraTreeList.Columns.TreeListColumn xtraTreeList1SortColumn1;
		/// <summary>
		/// Parameter tree; its focused node drives editor setup, and it is read when the popup
		/// closes.
		/// </summary>
		internal DevExpress.XtraTreeList.TreeList paramTreeList;
		public DevExpress.XtraEditors.LabelControl lblDataSource;

		#endregion
	}
}

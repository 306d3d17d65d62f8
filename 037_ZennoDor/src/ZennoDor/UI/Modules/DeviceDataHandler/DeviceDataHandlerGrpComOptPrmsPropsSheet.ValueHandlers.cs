/*
 * Handlers for a property sheet that edits device parameters and parameter groups shown as nodes
 * of a tree list. Most handlers get the focused node's DeviceParameter through GetFocusedParameter
 * and copy one editor's value into the matching field, doing nothing when no parameter is focused.
 * Renaming a group has two steps: ValidateGroupName checks and applies the new name, and
 * RefreshParameterNodes treats editedGroupName as the previous name, rewrites expressions in other
 * nodes that referred to it, then clears that field. Unit and ordinate captions are stored per
 * locale, with the locale resolved from the DI container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DataLoader;
using DryIoc;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ServerProtocol;
using BrariNo;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet: ModuleControl {
		/// <summary>
		/// Acts only while editedGroupName is set, a node is given, the name column has focus and
		/// the node holds a DeviceParameter. Every early exit after the first clears
		/// editedGroupName, so a stale old name is never applied by a later change.
		/// </summary>
		private void RefreshParameterNodes(object sender, CellValueChangedEventArgs e) {
			if(this.editedGroupName == null) {
				return;
			}
			if(e.Node == null) {
				this.editedGroupName = null;
				return;
			}
			if(this.parametersTree.FocusedColumn != this.nameColumn) {
				this.editedGroupName = null;
				return;
			}
			DeviceParameter m = e.Node.Tag as ZennoDor.Modules.DeviceDataHandler.DeviceParameter;
			if(m == null) {
				this.editedGroupName = null;
				return;
			}
			// Collects top-level nodes and their direct children only, so nodes nested deeper are
			// not visited. The query is lazy and is enumerated again on each pass of the loops
			// below.
			IEnumerable<TreeListNode> q = this.parametersTree.Nodes.Concat(this.parametersTree.Nodes.SelectMany(t => t.Nodes.AsEnumerable()).AsEnumerable()).Where(t => t != null && t.Tag != null);
			// Narrows the targets by the renamed parameter's kind. For ftGraph, table, matrix and
			// command parameters are left out. For pCommand, only matrix parameters are left out.
			// Any other kind keeps the whole set.
			switch(m.list) {
				case DevPrmsType.ftGraph:
					q = q.Where(t => t.Tag as ZennoDor.Modules.DeviceDataHandler.DeviceParameter != null && ((ZennoDor.Modules.DeviceDataHandler.DeviceParameter)t.Tag).list != DevPrmsType.ftTable && ((ZennoDor.Modules.DeviceDataHandler.DeviceParameter)t.Tag).list != DevPrmsType.ftMatrix && ((ZennoDor.Modules.DeviceDataHandler.DeviceParameter)t.Tag).list != DevPrmsType.pCommand);
					break;
				case DevPrmsType.pCommand:
					q = q.Where(t => t.Tag as ZennoDor.Modules.DeviceDataHandler.DeviceParameter != null && ((ZennoDor.Modules.DeviceDataHandler.DeviceParameter)t.Tag).list != DevPrmsType.ftMatrix);
					break;
			}
			// BeginUpdate and EndUpdate bracket the bulk rewrites so the tree redraws once.
			this.parametersTree.BeginUpdate();
			string[] z = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.tabularClassesNames;
			for(Int32 n = 0; n < z.Length; n++) {
				String x = z[n];
				// For each tabular class name, references matched by a regex built from the class
				// name and the old name are replaced with the class name plus the new name. For
				// example, class T and new name b give the text "T.b".
				Regex prmsR = ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings.createMatchRegex(x, this.editedGroupName);
				foreach(DevExpress.XtraTreeList.Nodes.TreeListNode y in q) {
					ZennoDor.Modules.DeviceDataHandler.DeviceParameter e1 = (ZennoDor.Modules.DeviceDataHandler.DeviceParameter) y.Tag;
					e1.replaceExpressions(prmsR, x + '.'+ ((DeviceParametersGroup) m).name);
					// Writes the rewritten expression back into the node's expression cell so the
					// tree shows it.
					y.SetValue(this.expressionColumn, e1.expression);
				}
			}
			z = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.usingClassesNames;
			for(Int32 n = 0; n < z.Length; n++) {
				String y = z[n];
				Regex prmsR = ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings.createMatchRegex(y, this.editedGroupName);
				foreach(DevExpress.XtraTreeList.Nodes.TreeListNode x in q) {
					ZennoDor.Modules.DeviceDataHandler.DeviceParameter z1 = (ZennoDor.Modules.DeviceDataHandler.DeviceParameter) x.Tag;
					// Matrix parameters are skipped for the using-class names.
					if(z1.list == DevPrmsType.ftMatrix) {
						continue;
					}
					z1.replaceExpressions(prmsR, y + '.'+ ((DeviceParametersGroup) m).name);
					x.SetValue(this.expressionColumn, z1.expression);
				}
			}
			this.parametersTree.EndUpdate();
			// For a table or matrix parameter whose return type is list or none, the rename is
			// also passed to the DrivingQualitySettings of the common table expression, if one
			// exists.
			if(m.returnType == ReturnType.rtList || m.returnType == ReturnType.rtNone) {
				if(m.list == DevPrmsType.ftTable || m.list == DevPrmsType.ftMatrix) {
					ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression d1 = ZennoDor.Modules.DeviceDataHandler.DesignerParamListExtenders.GetCommonExpressionByChildType(this.synchronizer.designerParamsList, CommonChildType.ftTable);
					if(d1 != null) {
						ZennoDor.Modules.DeviceDataHandler.DrivingQualitySettings d2 = d1.Settings as ZennoDor.Modules.DeviceDataHandler.DrivingQualitySettings;
						if(d2 != null) {
							d2.UpdateSettingsAfterParameterRename(this.editedGroupName, ((DeviceParametersGroup) m).name);
						}
					}
				}
			}
			// Resets every binding source so the bound grids re-read the renamed data, then
			// revalidates the focused node before clearing the old name.
			this.gridBindingSource.ResetBindings(false);
			this.paramGridBindingSource.ResetBindings(false);
			this.groupsBindingSource.ResetBindings(false);
			this.paramsBindingSource.ResetBindings(false);
			this.ValidateFocusedNode();
			this.editedGroupName = null;
		}
		private void OnRowChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.row = (ValueRow)this.rowEdit.EditValue;
		}
		private void OnTotalValueTypeChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.totalValueType = (TotalValueType)((DevExpress.XtraEditors.BaseEdit)this.totalValueTypeEdit).EditValue;
		}
		private void OnUnitCaptionChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			// The unit caption is created on first edit and stored under the current locale. If it
			// is empty afterwards, it is set back to null so no empty caption is kept.
			if(o.unit == null) {
				o.unit = new StoreMultiCaption();
			}
			o.unit.@set(String.Empty, ((DevExpress.XtraEditors.ButtonEdit)sender).Text, ((IResolverContext)ZennoDor.Classes.GlobalSettings.Container).WithCurrentScope(((IResolverContext)ZennoDor.Classes.GlobalSettings.Container).CurrentScope).Resolve<ILocale>().Locale);
			if(o.unit.IsEmpty()) {
				o.unit = (StoreMultiCaption) null;
			}
			this.ppf(this.unitTextEdit, EventArgs.Empty);
			this.ppg(this.ordinateTextEdit, EventArgs.Empty);
		}
		private void OnReturnTypeChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.returnType = (ReturnType)((DevExpress.XtraEditors.BaseEdit)this.returnTypeEdit).EditValue;
			// Refills the format choices to match the new return type.
			this.FillReturnFormats(o.returnType);
		}
		/// <summary>
		/// Always clears the format list first. A return type with no entry in returnTypeItems
		/// leaves the list empty.
		/// </summary>
		private void FillReturnFormats(ReturnType e) {
			this.ClearFormatItems();
			if(this.returnTypeItems.TryGetValue(e, out String[] w)) {
				this.formatEdit.Properties.Items.AddRange(w);
			}
		}
		private void ClearFormatItems() {
			this.formatEdit.Properties.Items.Clear();
		}
		private void OnFormatChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.format = this.formatEdit.EditValue.ToString();
		}
		private void OnColumnWidthChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			// The editor's numeric value is cast to Int32, which drops any fractional part.
			o.columnWidth = (Int32) (this.columnWidthEdit.Value);
		}
		private void OnLineThicknessChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.lineThickness = ((Int32) (this.pay.Value));
		}
		/// <summary>
		/// Works on any group node, not only parameters, and refreshes the caption cell so the new
		/// color shows at once.
		/// </summary>
		private void OnGraphColorChanged(object o, EventArgs e) {
			if(this.parametersTree.FocusedNode == null) {
				return;
			}
			((DeviceParametersGroup) this.parametersTree.FocusedNode.Tag).graphColor = (Int32) this.graphColorEdit.EditValue;
			this.parametersTree.RefreshCell(this.parametersTree.FocusedNode, this.captionColumn);
		}
		private void OnOrdinateCaptionChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			// Same lazy-create and clear-when-empty handling as the unit caption.
			if(o.ordinate == null) {
				o.ordinate = new StoreMultiCaption();
			}
			o.ordinate.@set(String.Empty, ((Control)sender).Text, ((IResolverContext)ZennoDor.Classes.GlobalSettings.Container).WithCurrentScope(((IResolverContext)ZennoDor.Classes.GlobalSettings.Container).CurrentScope).Resolve<ILocale>().Locale);
			if(o.ordinate.IsEmpty()) {
				o.ordinate = (StoreMultiCaption) null;
			}
		}
		/// <summary>
		/// UTF-8 uses one byte per character only for ASCII, so the byte count equals the length
		/// only when every character is ASCII. For example, "é" is 1 character but 2 bytes, so it
		/// returns the warning. An ASCII name returns an empty string.
		/// </summary>
		public String groupNameHasOnlyASCIIChars(String str) {
			if(Encoding.UTF8.GetByteCount(str) != str.Length) {
				return this.str_NameASCIISymbolsWarning;
			}
			return String.Empty;
		}
		/// <summary>
		/// Runs only for plain group nodes; DeviceParameter nodes return early. The checks run in
		/// order: name syntax, then ASCII, then uniqueness. Setting Cancel keeps the editor open
		/// with the matching error text.
		/// </summary>
		private void ValidateGroupName(object sender, System.ComponentModel.CancelEventArgs e) {
			TreeListNode r = this.parametersTree.FocusedNode;
			if(r == null) {
				return;
			}
			DeviceParametersGroup t = (DeviceParametersGroup) this.parametersTree.FocusedNode.Tag;
			if(t is DeviceParameter) {
				return;
			}
			String n = ((DevExpress.XtraEditors.TextEdit) sender).Text;
			String y = this.groupNameHasOnlyASCIIChars(n);
			if(DeviceParametersGroup.checkParameterName(n) == false) {
				e.Cancel = true;
				this.nameEdit.ErrorText = this.str_InvalidGroupNameError;
				return;
			}
			if(String.IsNullOrEmpty(y) == false) {
				e.Cancel = true;
				this.nameEdit.ErrorText = y;
				return;
			}
			// Uniqueness is checked only against top-level nodes, and the edited group itself is
			// excluded by reference.
			if(this.parametersTree.Nodes.Select(z => (DeviceParametersGroup) z.Tag).Where(x => x != null).Any(w => w != t && w.name == n)) {
				e.Cancel = true;
				this.nameEdit.ErrorText = this.str_SameGroupNameError;
				return;
			}
			// After all checks pass, the name is stored and the caption cell is refreshed from the
			// group's caption.
			DeviceParametersGroup x = (DeviceParametersGroup) this.parametersTree.FocusedNode.Tag;
			x.name = ((DevExpress.XtraEditors.TextEdit) sender).Text;
			this.parametersTree.FocusedNode.SetValue(this.captionColumn, x.caption);
		}
		private void OnHAlignmentChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			o.hAlignment = (HAlignment) ((DevExpress.XtraEditors.BaseEdit) this.hAlignmentEdit).EditValue;
		}
		private void OnKindChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter o == false) {
				return;
			}
			// A null kind value is ignored, so the parameter keeps its previous kind.
			if(this.kindEdit.EditValue != null) {
				o.kind = (DeviceParameterKind) ((DevExpress.XtraEditors.BaseEdit) this.kindEdit).EditValue;
			}
		}
		private void OnPackageUpdateChanged(object sender, EventArgs e) {
			if(this.GetFocusedParameter() is DeviceParameter m == false) {
				return;
			}
			m.packageUpdate = (PackageUpdate) ((DevExpress.XtraEditors.BaseEdit) this.packageUpdateEdit).EditValue;
		}
		/// <summary>
		/// Returns null when no node is focused or when the focused node's tag is not a
		/// DeviceParameter.
		/// </summary>
		private DeviceParameter GetFocusedParameter() {
			if(this.parametersTree.FocusedNode == null) {
				return null;
			}
			return this.parametersTree.FocusedNode.Tag as DeviceParameter;
		}
	}
}

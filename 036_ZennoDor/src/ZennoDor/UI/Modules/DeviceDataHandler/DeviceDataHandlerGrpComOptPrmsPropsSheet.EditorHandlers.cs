/*
 * Handles edits from the property sheet's editors for a tree of device parameters and parameter
 * groups. Most handlers use GetFocusedParameter to get the focused node's parameter, copy one
 * editor's value into it, and return early when the focus is not a parameter. The cell-change
 * handler propagates a renamed parameter: it rewrites other parameters' expressions through
 * regexes built per class name, uses the field lastText as the old name, and resets that field
 * once handled. Group renames are checked for the naming rule, for ASCII-only text and for
 * uniqueness among top-level groups before they are committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using DataHandlerModule = ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// Does nothing while lastText is null. Every later exit clears lastText, so one edit
        /// triggers at most one rename pass.
        /// </summary>
        void OnTreeCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (lastText == null) 
                return;  
            
            // Only an edit in the name column of a real node counts as a rename.
            if ((e.Node == null) || (parametersTree.FocusedColumn != nameColumn))
            {
                lastText = null;
                return;
            }
            
            if (!(e.Node.Tag is DeviceParameter g))
            {
                lastText = null;
                return;
            }

            // Takes top-level nodes and their direct children only, and keeps those whose Tag is a
            // parameter. The query is lazy and is re-evaluated by each loop below.
            var node_list = parametersTree.Nodes.Concat(
                parametersTree.Nodes.SelectMany(x => x.Nodes)).Where(x => x.Tag is DeviceParameter);

            // Table and CommonTable parameters exclude each other: renaming a CommonTable
            // parameter leaves Table expressions untouched, and the reverse. Other list types
            // search all collected nodes.
            switch (g.list)
            {
                case DevPrmsType.CommonTable:
                    node_list = node_list.Where(x => !(((DeviceParameter)x.Tag).list == DevPrmsType.Table));
                    break;
                case DevPrmsType.Table:
                    node_list = node_list.Where(x => !(((DeviceParameter)x.Tag).list == DevPrmsType.CommonTable));
                    break;
            }

            // Batches the SetValue calls below so the tree repaints once, at EndUpdate.
            parametersTree.BeginUpdate();

            foreach (var className in DataHandlerModule.tabularClassesNames)
            {
                // Matches are replaced with the class name, a dollar sign and the new name. For
                // example, class Foo and new name speed give Foo$speed.
                Regex regex = CalcPrmsSettings.createMatchRegex(className, lastText);

                foreach (var node in node_list)
                {
                    DeviceParameter prm = (DeviceParameter)node.Tag;
                    prm.replaceExpressions(regex, className + "$" + g.name);

                    // Writes the in-place-modified expression back into its cell so the tree shows
                    // it.
                    node.SetValue(expressionColumn, prm.expression);
                }
            }

            foreach (var className in DataHandlerModule.usingClassesNames)
            {
                Regex regex = CalcPrmsSettings.createMatchRegex(className, lastText);
                foreach (var node in node_list)
                {
                    DeviceParameter prm = (DeviceParameter)node.Tag;
                    // Graph parameters are skipped for the using classes but not for the tabular
                    // classes above.
                    if (prm.list == DevPrmsType.Graph) continue;
                    prm.replaceExpressions(regex, className + "$" + g.name);

                    node.SetValue(expressionColumn, prm.expression);
                }
            }

            parametersTree.EndUpdate();

            //если изменено имя параметра типа возвращаемое значение, то у выражений, в которых он 
            //используется, также меняется имя в их настройках
            if ((g.returnType == ReturnType.stringC) || (g.returnType == ReturnType.List))
            {
                if ((g.list == DevPrmsType.Common) || (g.list == DevPrmsType.Graph))
                {
                    // Only list-type or string return types under the Common or Graph lists can be
                    // referenced by these settings. The lookup may yield null when no such
                    // expression exists.
                    var exp = Synchronizer.designerParamsList.GetCommonExpressionByChildType(CommonChildType.DrivingQualitySettings);

                    if (exp != null)
                    {
                        var settings = exp.Settings as DrivingQualitySettings;
                        // Skipped when the settings are of another type, because the as cast then
                        // gives null.
                        settings?.UpdateSettingsAfterParameterRename(lastText, g.name);
                    }
                }
            }

            // Resets bound lists so that views showing parameter names pick up the new name.
            TotalsBindingSource.ResetBindings(false);
            bindingSource6.ResetBindings(false);
            bindingSource3.ResetBindings(false);
            bindingSource1.ResetBindings(false);
            UpdateGraphSettingsVisibility();
            lastText = null;
        }

        void OnRowEditChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.row = (ValueRow)lookUpEdit3.EditValue;
        }

        void OnTotalValueTypeChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.totalValueType = (TotalValueType)lookUpEdit4.EditValue;
        }

        void OnUnitCaptionChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;

            // Creates the caption store on first use and stores the text under the current locale.
            // Once the store is empty it is dropped back to null, so blank units are not kept.
            if (parameter.unit == null) parameter.unit = new StoreMultiCaption();
            parameter.unit.set(string.Empty, ((ButtonEdit)sender).Text,
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);

            if (parameter.unit.IsEmpty())
            {
                parameter.unit = null;
            }

            // Reruns the caption and ordinate validators with their own editors as sender after a
            // unit change.
            OnCaptionTextValidated(CaptionTextEdit, EventArgs.Empty);
            OnOrdinateTextValidated(OrdinateTextEdit, EventArgs.Empty);
        }

        void OnReturnTypeChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.returnType = (ReturnType)lookUpEdit1.EditValue;
            // The list of format choices depends on the return type, so it is rebuilt each time
            // the type changes.
            FillFormatItems(parameter.returnType);
        }

        void FillFormatItems(ReturnType type)
        {
            ClearFormatItems();

            // A return type with no entry leaves the format list empty.
            if (HeadersByReturnType.TryGetValue(type, out var formats))
            {
                comboBoxEdit6.Properties.Items.AddRange(formats);
            }
        }

        void ClearFormatItems()
        {
            comboBoxEdit6.Properties.Items.Clear();
        }

        void OnFormatChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.format = comboBoxEdit6.EditValue.ToString();
        }

        void OnColumnWidthChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            // The cast truncates the editor's decimal value to an int.
            parameter.columnWidth = (int)columnWidthEdit.Value;
        }

        void OnLineThicknessChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.lineThickness = (int)lineThicknessEdit.Value;
        }

        void OnGraphColorChanged(object sender, EventArgs e)
        {
            var node = parametersTree.FocusedNode;
            if (node == null) return;

            // Uses a cast rather than GetFocusedParameter, so both groups and parameters accept a
            // color.
            DeviceParametersGroup group = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
            group.graphColor = (int)colorEdit.EditValue;
            parametersTree.RefreshCell(parametersTree.FocusedNode, captionColumn);
        }

        void OnOrdinateCaptionChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;

            if (parameter.ordinate == null)
            {
                parameter.ordinate = new StoreMultiCaption();
            }

            parameter.ordinate.set(string.Empty, ((ButtonEdit)sender).Text,
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);

            if (parameter.ordinate.IsEmpty())
            {
                parameter.ordinate = null;
            }
        }

        /// <summary>
        /// Any non-ASCII character takes at least two UTF-8 bytes, so the counts differ. For
        /// example, "Grp" gives 3 bytes for 3 chars and returns empty, while "Grpé" gives 5 bytes
        /// for 4 chars and returns the warning.
        /// </summary>
        public string groupNameHasOnlyASCIIChars(string str)
        {
            if (Encoding.UTF8.GetByteCount(str) != str.Length)
                return str_NameASCIISymbolsWarning;
            return string.Empty;
        }
        
        /// <summary>
        /// Checks run in order: naming rule, ASCII only, then uniqueness. Any failure cancels the
        /// change and sets the editor's error text.
        /// </summary>
        void OnGroupNameValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var node = parametersTree.FocusedNode;
            if (node == null) return;

            var group = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
            // A focused parameter is ignored, because this handler renames groups only.
            if (group is DeviceParameter) return;

            var groupNameNew = ((TextEdit)sender).Text;
            var groupNameErrorStr = groupNameHasOnlyASCIIChars(groupNameNew);

            if (!DeviceParametersGroup.checkParameterName(groupNameNew))
            {
                e.Cancel = true;
                nameEdit.ErrorText = str_InvalidGroupNameError;
                return;
            }
            
            if (!string.IsNullOrEmpty(groupNameErrorStr))
            {
                e.Cancel = true;
                nameEdit.ErrorText = groupNameErrorStr;
                return;
            }

            // Compares against top-level nodes that are not parameters, excluding the group
            // itself. The == comparison is ordinal and case-sensitive.
            if (parametersTree.Nodes.Select(x => (DeviceParametersGroup)x.Tag)
                .Where(x => x is not DeviceParameter).Any(x => x != group && x.name == groupNameNew))
            {
                e.Cancel = true;
                nameEdit.ErrorText = str_SameGroupNameError;
                return;
            }

            // The name is committed only after all checks pass, and the caption cell is then
            // refreshed from the group's caption.
            group.name = ((TextEdit)sender).Text;
            node.SetValue(captionColumn, group.caption);
        }

        void OnAlignmentChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            parameter.hAlignment = (HAlignment)alignmentEdit.EditValue;
        }

        void OnKindChanged(object sender, EventArgs e)
        {
            if (GetFocusedParameter() is not DeviceParameter parameter) return;
            // A null EditValue, meaning nothing is selected, leaves the kind unchanged.
            if (imageComboBoxEdit1.EditValue != null)
            {
                parameter.kind = (DeviceParameterKind)imageComboBoxEdit1.EditValue;
            }
        }

        void OnPackageUpdateChanged(object sender, EventArgs e)
        {
            DeviceParameter parameter = GetFocusedParameter();
            if (parameter == null) return;
            parameter.packageUpdate = (PackageUpdate)lookUpEdit10.EditValue;
        }

        /// <summary>
        /// Returns null when nothing is focused or when the focused node holds a group instead of a
        /// parameter. Callers use the null result to skip the edit.
        /// </summary>
        DeviceParameter GetFocusedParameter()
        {
            if (parametersTree.FocusedNode == null) return null;

            return parametersTree.FocusedNode.Tag as DeviceParameter;
        }
    }
}

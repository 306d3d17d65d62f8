/*
 * Pastes copied designer parameter expressions into this panel's designer list and the
 * synchronizer's list of groups and parameters, and then repeats the same insertion for each other
 * element selected in the elements form. For each element it edits a result of CloneObject,
 * rebuilds the valuators and writes the settings back through the shell. InsertParamExpression
 * does the work for each item: it attaches the expression to its group root, or replaces a Common
 * expression in place; it can take over an existing expression's slot, applies per-group limits,
 * renames clashing fields and their device parameters, and appends. UpdateGuidsAfterPaste and
 * mergeLists run only after every item is inserted. ChangeParamGroup moves the focused expression
 * to another group and pushes the new type down its settings tree.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.UI;
using ServerProtocol.XMLData;
using ZennoDor.UI;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BINParser;
using BrariNo.SystemConfiguration;
using DevExpress.XtraEditors.DXErrorProvider;
using ZennoDor.Classes;
using ZennoDor.Classes.Menu;
using ZennoDor.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using System.Runtime.Loader;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>
        /// When isReplace is true, a pasted expression whose ParamField matches an existing one
        /// takes that expression's GUID and list slot instead of being added under a new name.
        /// </summary>
        private void PasteDesignerItems(bool isReplace)
        {
            var item = CopyPaste<CopyItem>.Paste(OLSAuthorizedGUID.hOOq9WUkVw);

            // If there is no clipboard item or it has no designer items, the method returns before
            // any list is changed.
            if (item == null)
                return;

            var copyExprList = item.ParamsList;
            var copyGParamList = item.CopyDesignerItemsList;

            if (copyGParamList == null)
                return;

            try
            {
                var exprList = new List<DesignerParamExpression>();
                // Expressions that InsertParamExpression drops because a group is full are still
                // collected here. selectedParamGuid ends up holding the GUID of the last item
                // processed.
                foreach(var copyGParam in copyGParamList)
                {
                    var expr = copyGParam.DesignerParam.CloneObject<DesignerParamExpression>();
                    InsertParamExpression(Shell, Synchronizer.grpsAndPrms, DesignerParams, ref expr, copyGParam.DeviceParameters, isReplace);
                    selectedParamGuid = expr.ParamGuid;

                    exprList.Add(expr);
                }

                // The GUID update is a separate pass so that each expression is compared against
                // the complete list, including every expression pasted in the loop above. It also
                // receives the original copied list.
                foreach (var expr in exprList.OfType<DesignerParamExpression>())
                {
                    expr.UpdateGuidsAfterPaste(copyExprList,
                        DesignerParams.OfType<DesignerParamExpression>().ToList());
                }

                RefreshGlobalParamsList();

                // The selection is rebuilt from the pasted GUIDs after the refresh, and a GUID
                // with no tree node, such as one for a dropped expression, is skipped.
                paramTree.Selection.Clear();

                foreach (var expr in exprList)
                {
                    var node = paramTree.FindNodeByKeyID(expr.ParamGuid);
                    if (node != null)
                        paramTree.Selection.Add(node);
                }

                // The synchronizer gets the panel's list before mergeLists combines it with the
                // groups and parameters.
                Synchronizer.designerParamsList = DesignerParams;
                DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);

                // The paste is then applied to each element selected in the elements form except
                // excludedGuid, and each element is handled the same way as the panel's own list.
                if (AppBootstrap.Form as ElementsForm != null)
                {
                    var elementGuids = (AppBootstrap.Form as ElementsForm).GetSelectedGuids();
                    elementGuids.Remove(excludedGuid);

                    foreach (var elementGuid in elementGuids)
                    {
                        var settings = Shell.GetMySettings(SettingsType.Protocols, ElementType.Element, elementGuid);
                        if (settings != null)
                        {
                            // Edits are made to the array returned by CloneObject, so they reach
                            // the element only through SetMySettings at the end.
                            settings = settings.CloneObject<IAutoGRAPHSettings[]>();

                            var calcParams = settings.OfType<CalcPrmsSettings>().FirstOrDefault();
                            if (calcParams != null)
                            {
                                // Correction settings are read with InheritFromDevice, and an
                                // element without CorrByPrmsSettings is skipped entirely.
                                var corrParams = Shell.GetMySettings(SettingsType.Protocols, ElementType.Element, elementGuid,
                                    InheritType.InheritFromDevice).OfType<CorrByPrmsSettings>().FirstOrDefault();
                                if (corrParams != null)
                                {
                                    // The parameters array is turned into a list so that
                                    // InsertParamExpression can replace or append entries. It is
                                    // written back to the array before the valuators are rebuilt.
                                    var parameters = calcParams.parameters.ToList();
                                    var exprList2 = new List<DesignerParamExpression>();

                                    foreach (var copyGParam in copyGParamList)
                                    {
                                        var expr = copyGParam.DesignerParam.CloneObject<DesignerParamExpression>();
                                        InsertParamExpression(Shell, parameters, calcParams.designerParamsList, ref expr,
                                            copyGParam.DeviceParameters, isReplace);
                                        exprList2.Add(expr);
                                    }
                                    foreach (var expr in exprList2.OfType<DesignerParamExpression>())
                                    {
                                        expr.UpdateGuidsAfterPaste(copyExprList,
                                            calcParams.designerParamsList.OfType<DesignerParamExpression>().ToList());
                                    }
                                    DeviceDataHandlerSynchronizer.mergeLists(calcParams.designerParamsList, parameters, Shell);

                                    calcParams.parameters = parameters.ToArray();
                                    // The valuators are recreated after the parameter array is
                                    // replaced, using the correction settings found above.
                                    calcParams.createValuators(loadContext, null, corrParams, false, null, true, false, false);

                                    Shell.SetMySettings(settings, SettingsType.Protocols, ElementType.Element, elementGuid);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Inserts one expression and its device parameters into the given lists, and may change
        /// its ParamField, ParamGuid and the names of its device parameters. Nothing is done when
        /// the expression is null.
        /// </summary>
        private static void InsertParamExpression(GarraTix.IZennoDor host, List<DeviceParametersGroup> paramGroups,
            List<DesignerParam> designerParamsList, ref DesignerParamExpression designerParam,
            List<DeviceParameter> deviceParams, bool isReplace)
        {
            if (designerParam == null)
                return;

            var pastedParam = designerParam;
            DesignerParam rootParam = null;

            // A non-Common expression is attached under the root parameter of its group type. A
            // Common expression instead overwrites the common expression found by its
            // CommonChildType and returns, so it skips the replace, limit, rename and
            // device-parameter steps.
            if (designerParam.ParamGroupType != ParamGroupType.Common)
            {
                rootParam = designerParamsList.GetParamByType(designerParam.ParamGroupType);
                designerParam.ParamGroupType = rootParam.ParamGroupType;
                designerParam.ParentGuid = rootParam.ParamGuid;
            }
            else
            {
                var lastCommonExpr = designerParamsList.GetCommonExpressionByChildType(designerParam.CommonChildType);
                var commonIndex = designerParamsList.IndexOf(lastCommonExpr);
                designerParamsList[commonIndex] = designerParam;
                return;
            }

            // The match by ParamField is used both by the replace path and by the name-clash check
            // further down.
            var foundParam = designerParamsList.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == pastedParam.ParamField);

            // On the replace path the existing expression's GUID is kept and its slot is reused.
            // Each non-null device parameter overwrites a matching entry or is appended. With no
            // match, the code falls through to normal insertion.
            if (isReplace)
            {
                if (foundParam != null)
                {
                    designerParam.ParamGuid = foundParam.ParamGuid;
                    var index = designerParamsList.IndexOf(foundParam);
                    designerParamsList[index] = designerParam;
                    foreach (var param in deviceParams)
                    {
                        if (param != null)
                        {
                            var parameter = paramGroups.OfType<DeviceParameter>().FirstOrDefault(e => param == e);
                            if (parameter != null)
                            {
                                var paramIndex = paramGroups.IndexOf(parameter);
                                paramGroups[paramIndex] = param;
                            }
                            else
                                paramGroups.Add(param);
                        }
                    }
                    return;
                }
            }
            // The group limits are at most 4 Input, 1 Diagnostic and 1 DeviceStatus expression.
            // For example, pasting an Input expression when 4 already exist returns here, and
            // neither the expression nor its device parameters are added.
            if (designerParam.ParamGroupType == ParamGroupType.Input && designerParamsList.
                GetExpressionListByType(ParamGroupType.Input).Count >= 4)
                return;

            else if (designerParam.ParamGroupType == ParamGroupType.Diagnostic && designerParamsList.
                GetExpressionListByType(ParamGroupType.Diagnostic).Count >= 1)
                return;

            else if (designerParam.ParamGroupType == ParamGroupType.DeviceStatus && designerParamsList.
                GetExpressionListByType(ParamGroupType.DeviceStatus).Count >= 1)
                return;

            else
            {
                var designerParamField = designerParam.ParamField;
                // The field is renamed when it clashes with an existing expression or with any
                // group or parameter name. The new field is the group type's name followed by the
                // index from FindNewIndex, so with Input and an index of 5 it becomes Input5. A
                // fresh GUID is given as well.
                if (foundParam != null || paramGroups.Any(el => el != null && el.name == pastedParam.ParamField))
                {
                    var prefix = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, rootParam.ParamGroupType);
                    var index = DesignerParam.FindNewIndex(designerParamsList, paramGroups, rootParam.ParamGroupType, prefix);
                    designerParam.ParamField = rootParam.ParamGroupType + index;

                    designerParam.ParamGuid = Guid.NewGuid();
                }

                // A GUID clash is checked separately because an unrenamed expression can still
                // carry the GUID of one already in the list.
                if (designerParamsList.OfType<DesignerParamExpression>().Any(el => el.ParamGuid == pastedParam.ParamGuid))
                {
                    designerParam.ParamGuid = Guid.NewGuid();
                }

                foreach (var param in deviceParams)
                {
                    if (param != null)
                    {
                        // When the field was renamed, device parameter names that start with the
                        // old field get that prefix swapped. For example, with an old field of
                        // Input1 and a new one of Input5, Input1_raw becomes Input5_raw.
                        if (designerParamField != designerParam.ParamField)
                        {
                            if (param.name.StartsWith(designerParamField))
                                param.name = designerParam.ParamField + param.name.
                                    Remove(0, designerParamField.Count());
                        }

                        var parameter = paramGroups.OfType<DeviceParameter>().FirstOrDefault(e => param == e);
                        if (parameter != null)
                        {
                            var paramIndex = paramGroups.IndexOf(parameter);
                            paramGroups[paramIndex] = param;
                        }
                        else
                            paramGroups.Add(param);
                    }
                }
                // The expression is appended only after its device parameters are in place.
                designerParamsList.Add(designerParam);
            }
        }

        /// <summary>
        /// If the focused node is not an expression, nothing is moved, but the list is still
        /// refreshed and merged into the synchronizer.
        /// </summary>
        private void ChangeParamGroup(ParamGroupType type)
        {
            var node = paramTree.FocusedNode;
            var designerParam = GetParamByNode(node) as DesignerParamExpression;

            if (designerParam != null)
            {
                // The group's root parameter becomes the new parent, and the type is then written
                // to the expression and to every LevelSettings in its settings tree.
                designerParam.ParentGuid = DesignerParams.GetParamByType(type).ParamGuid;
                designerParam.ParamGroupType = type;
                SetGroupTypeRecursive(designerParam.Settings, type);
                selectedParamGuid = designerParam.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = DesignerParams;
            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
        }

        /// <summary>
        /// Only LevelSettings nodes take the type, but the walk goes through the children of every
        /// node. A null setting or child list ends that branch.
        /// </summary>
        private void SetGroupTypeRecursive(BasicSettings setting, ParamGroupType type)
        {
            var levelSetting = setting as LevelSettings;
            if (levelSetting != null)
                levelSetting.paramGroupType = type;
            if (setting != null && setting.childList != null)
                foreach (var child in setting.childList)
                    SetGroupTypeRecursive(child, type);
        }

        /// <summary>
        /// Works like SetGroupTypeRecursive but sets the type on IdentificatorsSettings nodes
        /// instead of LevelSettings.
        /// </summary>
        private void SetIdentGroupTypeRecursive(BasicSettings setting, ParamGroupType type)
        {
            var levelSetting = setting as IdentificatorsSettings;
            if (levelSetting != null)
                levelSetting.paramGroupType = type;
            if (setting != null && setting.childList != null)
                foreach (var child in setting.childList)
                    SetIdentGroupTypeRecursive(child, type);
        }
    } // end_class_DesignerPanel
} // end_namespace_ZennoDor.UI.Modules.DeviceDataHandler

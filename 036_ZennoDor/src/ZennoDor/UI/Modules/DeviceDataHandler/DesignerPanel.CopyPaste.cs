/*
 * Copies the selected designer expressions, with their device parameters, into a shared copy
 * store, and pastes them back into this panel's designer list. When an ElementsForm is the custom
 * setup window, a paste also goes into the calculation settings of each other selected element.
 * Copy first stores the focused node's settings, then packs the whole expression list with the
 * selected items sorted by field. Paste clones each item, merges it through MergeDesignerParam,
 * remaps guids against the copied list, rebuilds the tree, selects the new nodes and pushes the
 * lists into the Synchronizer. MergeDesignerParam either puts a pasted expression into the slot of
 * one with the same guid (linked paste) or adds it, renamed when its name clashes, so that device
 * parameter names keep following the expression's field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes.Operations;

using GarraTix;
using GarraTix.UI;

using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Extenders;
using DevExpress.XtraTreeList.Columns;
using System.Runtime.Loader;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        private void OnCopyItemClick(object obj, ItemClickEventArgs e)
        {
            // Stores the focused node's pending edits into its expression before anything is read
            // for copying.
            SaveNodeSettings(paramTree.FocusedNode);

            var items = new List<CopyDesignerItem>();
            foreach (var current in paramTree.Selection)
            {
                // The node's GuidColumn value is the expression guid; a node whose parameter is
                // not a DesignerParamExpression yields null and is skipped.
                var en = designerParams.GetParamByGuid((Guid)current.GetValue(GuidColumn)) as DesignerParamExpression;
                // The break makes this loop run at most once, so it acts only as a null check.
                while (en != null)
                {
                    var prms = GetDeviceParametersByDesignerParam(en, Synchronizer);
                    items.Add(new CopyDesignerItem(en, prms));
                    break;
                }
            }
            if (items.Count == 0) return;

            // Items are ordered by ParamField, e.g. fields B1 and A2 are stored as A2 then B1, and
            // paste follows that order.
            var items2 = items.OrderBy(f => f.DesignerParam.ParamField).ToList();
            // The full expression list goes along with the items so that paste can remap guids
            // through UpdateGuidsAfterPaste.
            CopyPaste<CopyItem>.Copy(
                new CopyItem(designerParams.OfType<DesignerParamExpression>().ToList(),
                items2), ResourceStrings.DecryptString("", 59964));
        }
        private void OnPasteItemClick(object obj, ItemClickEventArgs e)
        {
            PasteItems(false);
        }
        private void OnPasteLinkedItemClick(object obj, ItemClickEventArgs e)
        {
            PasteItems(true);
        }

        /// <summary>
        /// asRef true means a linked paste: an expression whose guid already exists takes that
        /// one's place instead of being added as a new copy.
        /// </summary>
        private void PasteItems(bool asRef)
        {
            var data = CopyPaste<CopyItem>.Paste(ResourceStrings.DecryptString("", 58105));
            if (data == null) return;

            var ffos = data.ParamsList;

            var items = data.CopyDesignerItemsList;
            // An empty store or a missing item list ends the paste with no change.
            if (items == null) return;

            try
            {
                DesignerParamExpression expr;
                var deParams = new List<DesignerParamExpression>();
                foreach (var item in items)
                {
                    // Each item is cloned so the stored copy stays unchanged and can be merged
                    // again for every other element below.
                    expr = item.DesignerParam.CloneObject();
                    MergeDesignerParam(Shell,
                        Synchronizer.grpsAndPrms, designerParams, ref expr, item.DeviceParameters.CloneObject(), asRef);
                    // After the loop this holds the guid of the last merged expression.
                    selectedParamGuid = expr.ParamGuid;

                    deParams.Add(expr);
                }

                // Remapping runs only after every item is merged, so each expression is checked
                // against a list that already holds all the pasted ones.
                foreach (var en in deParams)
                    en.UpdateGuidsAfterPaste(ffos, designerParams.OfType<DesignerParamExpression>().ToList());

                RefreshGlobalParamsList();

                paramTree.Selection.Clear();
                foreach (var en in deParams)
                {
                    // The lookup needs the nodes that RefreshGlobalParamsList has just rebuilt,
                    // which is why the refresh comes first.
                    var node = paramTree.FindNodeByKeyID(en.ParamGuid);
                    if (node != null)
                        paramTree.Selection.Add(node);
                }
                Synchronizer.designerParamsList = designerParams;
                DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);

                if (AppBootstrap.CustomSetupWindow is ElementsForm)
                {
                    var guids = (AppBootstrap.CustomSetupWindow as ElementsForm).GetSelectedGuids();
                    // The current element is dropped because its lists were already updated above.
                    guids.Remove(this.CurrentElementGuid);
                    foreach (var g in guids)
                    {
                        var sts = this.Shell.GetMySettings(SettingsType.IsDeviceDataHandler, ElementType.IsAxis, g);
                        if (sts == null) continue;
                        // Edits go to a clone that is written back only at the end, so an element
                        // left by any later continue keeps its settings.
                        sts = sts.CloneObject();
                        var calcSts = sts.OfType<CalcPrmsSettings>().FirstOrDefault();
                        if (calcSts == null) continue;
                        // Settings inherited through InheritType.IsCorrBy are passed to
                        // createValuators; an element without them is skipped.
                        var baseSts =
                            this.Shell.GetMySettings(SettingsType.IsDeviceDataHandler, ElementType.IsAxis, g, InheritType.IsCorrBy).OfType<CorrByPrmsSettings>().FirstOrDefault();
                        if (baseSts == null) continue;

                        // A list copy of the parameters array lets MergeDesignerParam add and
                        // replace entries; it is written back as an array after merging.
                        var mygrps = calcSts.parameters.ToList();
                        var desParams = new List<DesignerParamExpression>();
                        foreach (var item in items)
                        {
                            expr = item.DesignerParam.CloneObject();
                            MergeDesignerParam(this.Shell, mygrps, calcSts.designerParamsList, ref expr, item.DeviceParameters.CloneObject(), asRef);
                            desParams.Add(expr);
                        }
                        foreach (var en in desParams)
                            en.UpdateGuidsAfterPaste(ffos, calcSts.designerParamsList.OfType<DesignerParamExpression>().ToList());


                        DeviceDataHandlerSynchronizer.mergeLists(calcSts.designerParamsList, mygrps, this.Shell);
                        calcSts.parameters = mygrps.ToArray();

                        calcSts.createValuators(this.LoadContext, null, baseSts, false, null, true, false, false);
                        this.Shell.SetMySettings(sts, SettingsType.IsDeviceDataHandler, ElementType.IsAxis, g);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Merges one expression into prms and its device parameters into grps, both changed in
        /// place; prm can come back with a new field name and guid.
        /// </summary>
        private static void MergeDesignerParam(GarraTix.IZennoDor aG,
            List<DeviceParametersGroup> grps,
            List<DesignerParam> prms,
            ref DesignerParamExpression prm,
            List<DeviceParameter> items,
            bool asRef)
        {
            if (prm == null) return;

            var ffos = prm;
            Func<DesignerParamExpression, bool> alreadyExist = (f) =>
            {
                return f.ParamGuid == ffos.ParamGuid;
            };
            Func<DeviceParametersGroup, bool> alreadyExistG = (f) =>
            {
                return ffos.ParamField == f.name; // the designer's parameters stand under its field
            };

            // The existing group expression of the same type becomes the parent, and its group
            // type is copied onto the pasted one.
            var d = prms.GetParamByType(prm.ParamGroupType);
            prm.ParamGroupType = d.ParamGroupType;
            prm.ParentGuid = d.ParamGuid;

            // An offset expression takes the place of the common expression matching its child
            // type, and its device parameters are not merged.
            if (prm.ParamGroupType == ParamGroupType.IsOffsetParam)
            {
                var expr = prms.GetCommonExpressionByChildType(prm.CommonChildType);
                var index = prms.IndexOf(expr);
                prms[index] = prm;
                return;
            }

            var dpg = prms.OfType<DesignerParamExpression>()
                .FirstOrDefault(alreadyExist);
            // Linked paste: the pasted expression takes the slot and guid of the existing one, and
            // each device parameter replaces one with the same name or is appended.
            if (asRef && dpg != null)
            {
                prm.ParamGuid = dpg.ParamGuid;

                var dpgIndex = prms.IndexOf(dpg);
                prms[dpgIndex] = prm;

                foreach (var block in items)
                {
                    if (block == null) continue;

                    var grp = grps.OfType<DeviceParameter>().FirstOrDefault(f => f.name == block.name);
                    if (grp != null)
                    {
                        var ind = grps.IndexOf(grp);
                        grps[ind] = block;
                    }
                    else
                    {
                        grps.Add(block);
                    }
                }
            }
            else
            {
                // Caps per group type: at most four coefficient groups, one button group and one
                // polar group; a paste past a cap adds nothing.
                if (prm.ParamGroupType == ParamGroupType.IsCoeffGroup
                    && prms.GetExpressionListByType(ParamGroupType.IsCoeffGroup).Count >= 4) return;
                if (prm.ParamGroupType == ParamGroupType.IsButtonGroup
                    && prms.GetExpressionListByType(ParamGroupType.IsButtonGroup).Count >= 1) return;
                if (prm.ParamGroupType == ParamGroupType.IsPolarGroup
                    && prms.GetExpressionListByType(ParamGroupType.IsPolarGroup).Count >= 1) return;

                var init = prm.ParamField;
                // A clash by guid, or with a device parameter named like the field, gives a new
                // field made of the type name plus the FindNewIndex result, e.g. IsCoeffGroup with
                // index 3 gives "IsCoeffGroup3", and a fresh guid.
                if (dpg != null
                    || grps.Any(alreadyExistG))
                {
                    var prefix = ZennoDor.Classes.GlobalSettings.CommonFields.GetNewNamePrefix(d.ParamGroupType);
                    var ind = DesignerParam.FindNewIndex(prms, grps, d.ParamGroupType, prefix);
                    prm.ParamField = d.ParamGroupType.ToString() + ind;
                    prm.ParamGuid = Guid.NewGuid();
                }

                if (prms.OfType<DesignerParamExpression>().Any(f => f.ParamGuid == ffos.ParamGuid))
                {
                    prm.ParamGuid = Guid.NewGuid();
                }

                foreach (var block in items)
                {
                    if (block == null) continue;

                    // After renaming, a device parameter whose name starts with the old field gets
                    // the new field as its prefix, e.g. "Coef1" to "IsCoeffGroup3" turns "Coef1_k"
                    // into "IsCoeffGroup3_k".
                    if (init != prm.ParamField)
                    {
                        if (block.name.StartsWith(init))
                        {
                            block.name = prm.ParamField + block.name.Remove(0, init.Count());
                        }
                    }

                    var grp = grps.OfType<DeviceParameter>().FirstOrDefault(f => f.name == block.name);
                    if (grp != null)
                    {
                        var ind = grps.IndexOf(grp);
                        grps[ind] = block;
                    }
                    else
                    {
                        grps.Add(block);
                    }
                }

                prms.Add(prm);
            }
        }

        /// <summary>
        /// Sets paramGroupType on each LevelSettings in the tree under sts, recursing through
        /// childList; a null sts or childList ends that branch.
        /// </summary>
        private void SetParamGroupType(BasicSettings sts, ParamGroupType type)
        {
            var gr = sts as LevelSettings;
            if (gr != null)
                gr.paramGroupType = type;

            if (sts?.childList != null)
            {
                foreach (var child in sts.childList)
                {
                    SetParamGroupType(child, type);
                }
            }
        }
    }
}

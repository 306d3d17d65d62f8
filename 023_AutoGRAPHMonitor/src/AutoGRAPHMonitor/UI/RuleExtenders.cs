/*
 * Builds DevExpress repository editors for a rule row, both chosen by the type of the rule's
 * parameter. One editor picks the comparison type and the other takes the compared value. Each
 * method looks the parameter up by name among tabular parameters first and final parameters
 * second. When the name is empty or unknown, it falls back to an equality-only combo or to null.
 * The comparison editor offers a subset of ElmIndOptSheet.RuleTypes, picked through the RT_
 * indices. The value editor is a check box, spin, date, time, status combo or tree lookup of shell
 * elements.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;

namespace AutoGRAPHMonitor.UI
{
    public static class RuleExtenders
    {
        /// <summary>
        /// These are positions in ElmIndOptSheet.RuleTypes, and the editors below read Display and
        /// Value at these indices. They must stay in step with that array's order.
        /// </summary>
        public const int RT_LESS = 0;
        public const int RT_EQU = 1;
        public const int RT_NOT_EQU = 2;
        public const int RT_MORE = 3;
        public const int RT_RANGE = 4;
        public const int RT_LIST = 5;
        public const int RT_NOT_IN_LIST = 6;

        /// <summary>
        /// Returns an image combo of the comparison types allowed for the rule's parameter. Each
        /// item shows a RuleTypes Display text and stores its Value.
        /// </summary>
        internal static RepositoryItem CreateStatusComboEditor(this RuleSetting c, TreeParametersContainer container)
        {
            // While no parameter is chosen, only equality is offered.
            if (string.IsNullOrEmpty(c.Parameter))
                return new RepositoryItemImageComboBox()
                    {
                        Items = { new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value) }
                    };

            // When both lists define the same name, the tabular parameter wins over the final one.
            DevPrmInfo prmInfo = container.FindTabular(c.Parameter) ?? container.FindFinal(c.Parameter);
            if (prmInfo == null)
                return new RepositoryItemImageComboBox()
                    {
                        Items = { new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value) }
                    };
            // Switch parameters get only equal and not equal.
            if (prmInfo.returnType == ReturnType.switchPrm || prmInfo.returnType == ReturnType.cfgSwitchPrm)
                return new RepositoryItemImageComboBox()
                    {
                        Items = { 
                            new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value),
                            new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value)
                        }
                    };

            // Since && binds tighter than ||, this holds when either the on or the off status list
            // is non-empty. Such parameters also get the list comparison.
            if (prmInfo.onStatusesInfo != null && prmInfo.onStatusesInfo.Length > 0 ||
                prmInfo.offStatusInfo != null && prmInfo.offStatusInfo.Length > 0)
                return new RepositoryItemImageComboBox()
                    {
                        Items = { 
                            new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value),
                            new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value),
                            new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_LIST].Display, ElmIndOptSheet.RuleTypes[RT_LIST].Value)
                        }
                    };

            RepositoryItemImageComboBox result = new RepositoryItemImageComboBox();
            // Logic values allow equality only. Every other type gets all RuleTypes entries in
            // array order, including range and list.
            if (prmInfo.returnType == ReturnType.logic)
                result.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
            else
                for (int i = 0; i < ElmIndOptSheet.RuleTypes.Length; i++)
                    result.Items.Add(new ImageComboBoxItem(ElmIndOptSheet.RuleTypes[i].Display, ElmIndOptSheet.RuleTypes[i].Value));
            return result;
        }

        /// <summary>
        /// Returns the editor for the value side of the rule. It returns null when the parameter is
        /// missing or its type has no editor here. The shell supplies element nodes and images for
        /// switch parameters.
        /// </summary>
        internal static RepositoryItem CreateParameterEditor(this RuleSetting c, TreeParametersContainer container,
            GarraTix.IZennoDor shell)
        {
            if (string.IsNullOrEmpty(c.Parameter))
                return null;

            DevPrmInfo prmInfo = container.FindTabular(c.Parameter) ?? container.FindFinal(c.Parameter);
            if (prmInfo == null)
                return null;

            switch (prmInfo.returnType)
            {
                case ReturnType.logic:
                case ReturnType.cfgLogic:
                case ReturnType.integer:
                case ReturnType.unSigned32:
                case ReturnType.measure:
                    // Numeric and logic parameters that have named statuses are edited by picking
                    // a status instead of typing a value.
                    if (prmInfo.onStatusesInfo != null && prmInfo.onStatusesInfo.Length > 0 ||
                        prmInfo.offStatusInfo != null && prmInfo.offStatusInfo.Length > 0)
                    {
                        // Each item's image index points into imageCollection, which is attached
                        // as SmallImages only after all items are added.
                        RepositoryItemImageComboBox c_res = new RepositoryItemImageComboBox();
                        DevExpress.Utils.ImageCollection imageCollection = new DevExpress.Utils.ImageCollection();
                        int imgIndex = 0;

                        // Only the first off status is used, and it always maps to value 0.
                        if (prmInfo.offStatusInfo != null && prmInfo.offStatusInfo.Length > 0)
                        {
                            GarraTix.DevSwitchPrmStatusInfo si = prmInfo.offStatusInfo[0];
                            GarraTix.DevSwitchPrmStatusInfo uiSi = si as GarraTix.DevSwitchPrmStatusInfo;
                            // A status with no small image gets image index -1 and does not
                            // advance imgIndex.
                            if (uiSi != null && uiSi.smallImages != null && uiSi.smallImages.Length > 0)
                            {
                                imageCollection.AddImage(uiSi.smallImages[0]);
                                c_res.Items.Add(new ImageComboBoxItem(si.description, 0, imgIndex));
                                imgIndex++;
                            }
                            else
                                c_res.Items.Add(new ImageComboBoxItem(si.description, 0, -1));
                        }

                        // On statuses are numbered from 1 in list order. With one off status and
                        // two on statuses, the stored values are 0, 1 and 2. If only the on
                        // statuses carry images, their image indexes are 0 and 1 and the off item
                        // uses -1.
                        int value = 1;
                        if (prmInfo.onStatusesInfo != null && prmInfo.onStatusesInfo.Length > 0)
                            foreach (GarraTix.DevSwitchPrmStatusInfo si in prmInfo.onStatusesInfo)
                            {
                                GarraTix.DevSwitchPrmStatusInfo uiSi = si as GarraTix.DevSwitchPrmStatusInfo;
                                if (uiSi != null && uiSi.smallImages != null && uiSi.smallImages.Length > 0)
                                {
                                    imageCollection.AddImage(uiSi.smallImages[0]);
                                    c_res.Items.Add(new ImageComboBoxItem(si.description, value, imgIndex));
                                    imgIndex++;
                                }
                                else
                                    c_res.Items.Add(new ImageComboBoxItem(si.description, value, -1));
                                value++;
                            }

                        if (c_res.Items.Count == 0)
                        {
                            RepositoryItemSpinEdit res = new RepositoryItemSpinEdit() { IsFloatValue = prmInfo.returnType == ReturnType.measure };
                            res.AllowNullInput = DefaultBoolean.True;
                            return res;
                        }
                        else
                        {
                            c_res.SmallImages = imageCollection;
                            return c_res;
                        }
                    }
                    else
                    {
                        // Without statuses the editor follows the value type. Logic gets a
                        // two-state check box, measure a decimal spin, and integer or unsigned
                        // values a whole-number spin.
                        switch (prmInfo.returnType)
                        {
                            case ReturnType.logic:
                                return new RepositoryItemCheckEdit() { AllowGrayed = false };
                            case ReturnType.measure:
                                return new RepositoryItemSpinEdit() { IsFloatValue = true };
                            case ReturnType.integer:
                            case ReturnType.unSigned32:
                                return new RepositoryItemSpinEdit() { IsFloatValue = false };
                        }
                    }
                    // cfgLogic without statuses reaches this line and gets no editor.
                    return null;
                case ReturnType.dateTime:
                    // Date-time values are masked and shown as day.month.year with a 24-hour
                    // clock. Null input is allowed, so the value can be cleared.
                    RepositoryItemDateEdit repoItem1 = new RepositoryItemDateEdit();
                    repoItem1.AllowNullInput = DefaultBoolean.True;
                    repoItem1.EditMask = "dd.MM.yyyy HH:mm:ss";
                    repoItem1.Mask.UseMaskAsDisplayFormat = true;
                    return repoItem1;
                // Date parameters use a date editor with a calendar.
                case ReturnType.date:
                    // Unlike dateTime, no mask is set here, so the editor's default display format
                    // applies.
                    RepositoryItemDateEdit repoItem2 = new RepositoryItemDateEdit();
                    repoItem2.AllowNullInput = DefaultBoolean.True;
                    return repoItem2;
                case ReturnType.timeInterval:
                    // Time intervals get a time editor that also accepts null.
                    RepositoryItemTimeEdit repoItem3 = new RepositoryItemTimeEdit();
                    repoItem3.AllowNullInput = DefaultBoolean.True;
                    return repoItem3;
                case ReturnType.switchPrm:
                case ReturnType.cfgSwitchPrm:
                    ElementType prmType;
                    // The statuses-defined kind picks which element type the lookup lists. None,
                    // signals, relays and any other kind yield no editor.
                    switch (prmInfo.onStatusesDefined)
                    {
                        case StatusesDefinedType.none: return null;
                        case StatusesDefinedType.onlyControls: prmType = ElementType.control; break;
                        case StatusesDefinedType.onlyAccounts: prmType = ElementType.logicAccount; break;
                        case StatusesDefinedType.onlyTTs: prmType = ElementType.technologicalTerminal; break;
                        case StatusesDefinedType.onlyVirtual: prmType = ElementType.virtualControl; break;
                        case StatusesDefinedType.onlySignals: return null;
                        case StatusesDefinedType.onlyRelays: return null;
                        case StatusesDefinedType.onlyVarConfigs: prmType = ElementType.VarConfig; break;
                        default: return null;
                    }
                    // Takes the first image collection the shell returns for this element type. It
                    // supplies both the tree's icons and each lookup item's picture.
                    GarraTix.Extenders.ImageCollection imgCol = ((GarraTix.UI.IZennoDor)shell).GetModuleImages(prmType)[0];
                    GroupOrElementInfo[] elementArray = shell.GetElementNodes(prmType, Guid.Empty, true);
                    // Flattens every group node into its elements and drops repeats under the
                    // elements' own equality. Each remaining element is wrapped as a lookup row.
                    ElementItem[] LookUpItems = elementArray.SelectMany(el => el.ToList()).Distinct().Select(el =>
                    {
                        // Elements with an empty GUID skip the image lookup. Like elements with no
                        // image props, they are built with "" and 0 in place of the props' image
                        // and hue.
                        MainImageProps elmprops = el.GUID != Guid.Empty ? shell.GetImageProps(prmType, el.GUID) : null;
                        if (elmprops == null)
                            return new ElementItem(el, "", 0, imgCol.Images[String.Empty]);
                        // ImageID is the image's position in imgCol, which the tree list reads
                        // through ImageIndexFieldName.
                        return new ElementItem(el, elmprops.image, elmprops.hue, imgCol.Images[elmprops.image])
                            { ImageID = imgCol.Images.IndexOf(elmprops.image) };
                    }).ToArray();

                    // The lookup stores the chosen element's GUID as its value and displays its
                    // Name. The tree nests rows by matching each row's Parent to another row's
                    // GUID.
                    RepositoryItemTreeListLookUpEdit repoItemLE = new RepositoryItemTreeListLookUpEdit();
                    repoItemLE.AllowDropDownWhenReadOnly = DefaultBoolean.True;
                    repoItemLE.AllowNullInput = DefaultBoolean.True;
                    repoItemLE.DisplayMember = "Name";
                    repoItemLE.ValueMember = "GUID";
                    repoItemLE.TreeList.ParentFieldName = "Parent";
                    repoItemLE.TreeList.KeyFieldName = "GUID";
                    repoItemLE.TreeList.ImageIndexFieldName = "ImageID";
                    repoItemLE.TreeList.OptionsView.ShowIndicator = false;
                    repoItemLE.TreeList.OptionsView.ShowHorzLines = false;
                    repoItemLE.TreeList.OptionsView.ShowVertLines = false;
                    repoItemLE.TreeList.SelectImageList = imgCol;
                    // The default columns are cleared so that only the single Name column is
                    // shown.
                    repoItemLE.TreeList.Columns.Clear();
                    TreeListColumn col = repoItemLE.TreeList.Columns.Add();
                    col.FieldName = "Name";
                    col.Visible = true;
                    col.Caption = "Name";
                    repoItemLE.DataSource = LookUpItems;
                    return repoItemLE;
            }

            // Return types not handled by the switch fall through to here. They are written to the
            // trace output and get no editor.
            System.Diagnostics.Trace.WriteLine("UnImplemented ReturnType:" + prmInfo.returnType.ToString());
            return null;
        }
    }
}

/*
 * Edits how a cursor is colored and when it blinks, reading from and writing into a
 * CursorColouringSettings object passed through the GetControlSettings and SetControlSettings
 * events. On load it gathers the device's digital parameters into two name-keyed dictionaries and
 * fills the lookup editors from them. It then copies the stored blink condition, coloring mode,
 * default color and color rows into the editors and the two backing lists. The coloring-mode
 * lookup decides which editors are visible and which dictionary feeds the parameter lookup.
 * Changes to the default color or to the value-colors grid redraw a gradient strip into the bitmap
 * held by the picture box.
 */
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorGrpComOptCursorColorsSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpBlinking;
        private LabelControl lblDefaultColor;
        private GridControl gvColors;
        private GridView gridViewColorConditions;
        private GridColumn colConditionColor;
        private GridColumn colConditionParameter;
        private BindingSource colorConditionBindingSource;
        private ColorEdit colColor;
        private RepositoryItemColorEdit ricConditionColor;
        private RepositoryItemLookUpEdit ricDevPrmNativeName;
        private GridColumn colConditionStatus;
        private RepositoryItemLookUpEdit ricConditionStatus;
        private GridColumn colConditionValue;
        private RepositoryItemSpinEdit ricConditionValue;
        private PanelControl pnlOnOffValues;
        private LabelControl lblColorDefinedBy;
        private LookUpEdit lupColorDefinedBy;
        private LookUpEdit lupCondition2;
        private GridControl gcColorValues;
        private GridView gridViewColorValues;
        private GridColumn colValueColor;
        private RepositoryItemColorEdit ricValueColor;
        private GridColumn colValue;
        private RepositoryItemSpinEdit ricValue;
        private PictureBox pbxMainColor;
        private BindingSource colorPropsBindingSource;
        private GroupControl grpColoring;
        private PanelControl pnlColoring;
        private LabelControl lblBlinking;
        private LookUpEdit lupCondition1;
        private LookUpEdit lupOperator;
        private SpinEdit speValue;

        /// <summary>
        /// Each item pairs a ColorDefinedBy value with its display caption for the coloring-mode
        /// lookup.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] colorDefinedByComboBoxItems =
        {
            new LookUpEditItem(ColorDefinedBy.oneColor, "один цвет"),
            new LookUpEditItem(ColorDefinedBy.byOneParameter, "по переменной"),
            new LookUpEditItem(ColorDefinedBy.byFewValues, "по значениям переменной")
        };

        /// <summary>
        /// Pairs each of the six Operator values with its display caption.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems =
        {
            new LookUpEditItem(Operator.greater, "больше"),
            new LookUpEditItem(Operator.greaterAndEqual, "больше или равно"),
            new LookUpEditItem(Operator.less, "меньше"),
            new LookUpEditItem(Operator.lessAndEqual, "меньше или равно"),
            new LookUpEditItem(Operator.equal, "равно"),
            new LookUpEditItem(Operator.notEqual, "не равно")
        };

        /// <summary>
        /// Holds ColorConditionProps rows. They are loaded from cursorColoring.fewColors and saved
        /// back as an array, or as null when the list is empty. GridView_InitNewRow1 checks this
        /// list when choosing a new row's color.
        /// </summary>
        readonly List<ColorConditionProps> colorConditionList = new List<ColorConditionProps>();
        /// <summary>
        /// Holds ColorProps rows, loaded from oneColors and saved back through getUniqueColorProps.
        /// GridView_InitNewRow2 checks this list when choosing a new row's color.
        /// </summary>
        readonly List<ColorProps> colorPropsList = new List<ColorProps>();
        /// <summary>
        /// Maps a parameter name to "caption [name]" text for each supported parameter whose return
        /// type is not status. Keys are names, so a name met twice keeps the last caption.
        /// </summary>
        readonly Dictionary<string, string> dictDevPrmInfoDescriptions = new Dictionary<string, string>();
        /// <summary>
        /// Uses the same key and text format, but holds only supported parameters that report
        /// statuses, status-typed ones included. It feeds lupCondition2 in by-parameter mode.
        /// </summary>
        readonly Dictionary<string, string> dictDevPrmInfoStatusesDescriptions = new Dictionary<string, string>();

        public ElementSelectorGrpComOptCursorColorsSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the editors back into the settings object: the blink condition from the top row,
        /// then the coloring mode, parameter, default color and both row lists.
        /// </summary>
        private void ElementsSelectorGrpComOptCursorColorsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is CursorColouringSettings setting)
            {
                var blinkingCondition = setting.blinking;
                blinkingCondition.parameter = (string)lupCondition1.EditValue;
                blinkingCondition.oper = (Operator)lupOperator.EditValue;
                // The spin editor holds a decimal, so it is unboxed as decimal before being
                // converted to the double that the condition stores.
                blinkingCondition.value = decimal.ToDouble((decimal)speValue.EditValue);

                var props = setting.cursorColoring;
                props.definedBy = (ColorDefinedBy)lupColorDefinedBy.EditValue;
                props.parameter = (string)lupCondition2.EditValue;
                // colColor has StoreColorAsInteger set, which is why its EditValue unboxes to int
                // here.
                props.defaultColor = (int)colColor.EditValue;
                // An empty list is saved as null rather than as an empty array; GetControlSettings
                // accepts either form on load.
                props.fewColors = colorConditionList.Count > 0 ? colorConditionList.ToArray() : null;
                props.oneColors = colorPropsList.getUniqueColorProps();
            }
        }

        /// <summary>
        /// Ensures the preview bitmap exists, builds the parameter dictionaries and lookup sources
        /// from the shell provider, then pushes the stored settings into the editors and lists.
        /// </summary>
        private void ElementsSelectorGrpComOptCursorColorsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The redraw paints into pbxMainColor.Image. If no resize has created a bitmap yet,
            // the size-changed handler is run directly to make one at the current size.
            var img = pbxMainColor.Image;
            if (img is null)
                PictureBox1_SizeChanged(pbxMainColor, EventArgs.Empty);
            if (e.SettingsObject is CursorColouringSettings settings)
            {
                // When the provider returns null, the dictionaries and lookup sources keep their
                // previous contents and only the stored values are loaded.
                var devPrmsGroup = e.ShellProvider.GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.Digital, ImagesSize.Small);
                if (devPrmsGroup is not null)
                {
                    foreach (var kvpair in devPrmsGroup)
                    {
                        var groupsArray = kvpair.Value;
                        for (int i = 0; i < groupsArray.Length; i++)
                        {
                            DevPrmsGroupInfo currDevPrmInfo = groupsArray[i];
                            // An entry is either a single parameter or a group whose
                            // devPrmInfoArray is filtered by IsSupportedParameter. Both paths sort
                            // parameters into the dictionaries the same way.
                            if (currDevPrmInfo is DevPrmInfo devPrmInfo)
                            {

                                if (devPrmInfo.returnType == ReturnType.counter || devPrmInfo.returnType == ReturnType.counter64 ||
                                    devPrmInfo.returnType == ReturnType.coord || devPrmInfo.returnType == ReturnType.time ||
                                    devPrmInfo.returnType == ReturnType.split || devPrmInfo.returnType == ReturnType.freq ||
                                    devPrmInfo.returnType == ReturnType.voltage || devPrmInfo.returnType == ReturnType.current ||
                                    devPrmInfo.returnType == ReturnType.status || devPrmInfo.returnType == ReturnType.integer)
                                {
                                    // Status-typed parameters reach only the status dictionary,
                                    // and only when hasStatuses is set. For example, a voltage
                                    // parameter with statuses lands in both dictionaries, while a
                                    // status parameter without statuses lands in neither.
                                    if (devPrmInfo.returnType != ReturnType.status)
                                        dictDevPrmInfoDescriptions[devPrmInfo.name] = devPrmInfo.caption + " [" + devPrmInfo.name + "]";
                                    if (devPrmInfo.hasStatuses)
                                        dictDevPrmInfoStatusesDescriptions[devPrmInfo.name] = devPrmInfo.caption + " [" + devPrmInfo.name + "]";
                                }
                            }
                            else
                            {
                                var devPrmsGroup1 = currDevPrmInfo.devPrmInfoArray.Where(IsSupportedParameter).ToList();
                                foreach (DevPrmInfo groupPrmInfo in devPrmsGroup1)
                                {
                                    if (groupPrmInfo.returnType != ReturnType.status)
                                        dictDevPrmInfoDescriptions[groupPrmInfo.name] = groupPrmInfo.caption + " [" + groupPrmInfo.name + "]";
                                    if (groupPrmInfo.hasStatuses)
                                        dictDevPrmInfoStatusesDescriptions[groupPrmInfo.name] = groupPrmInfo.caption + " [" + groupPrmInfo.name + "]";
                                }
                            }
                        }
                    }
                    var nativeLookUpEditItemsCnd = dictDevPrmInfoDescriptions.Select(pair => new LookUpEditItem(pair.Key, pair.Value)).ToArray();

                    // Caps the visible drop-down at 20 rows: 35 parameters show 20 at a time,
                    // while 7 show all 7.
                    int dropDownRows = nativeLookUpEditItemsCnd.Length < 20 ? nativeLookUpEditItemsCnd.Length : 20;
                    // The grid's parameter column and both condition lookups share one array here;
                    // lupColorDefinedBy_EditValueChanged later swaps lupCondition2's source
                    // according to the mode.
                    ricDevPrmNativeName.DataSource = nativeLookUpEditItemsCnd;
                    ricDevPrmNativeName.DropDownRows = dropDownRows;
                    lupCondition1.Properties.DataSource = nativeLookUpEditItemsCnd;
                    lupCondition1.Properties.DropDownRows = dropDownRows;
                    lupCondition2.Properties.DataSource = nativeLookUpEditItemsCnd;
                    lupCondition2.Properties.DropDownRows = dropDownRows;
                }

                var blinkingCondition = settings.blinking;
                var coloringSettings = settings.cursorColoring;

                speValue.EditValue = blinkingCondition.value;
                lupCondition1.EditValue = blinkingCondition.parameter;
                lupOperator.EditValue = blinkingCondition.oper;

                // When the mode changes, its EditValueChanged handler replaces lupCondition2's
                // data source. The stored parameter is therefore assigned only after the mode.
                lupColorDefinedBy.EditValue = coloringSettings.definedBy;
                lupCondition2.EditValue = coloringSettings.parameter;
                // The handler is detached while the stored color is assigned, so loading does not
                // redraw the preview. It is attached again straight after so that user edits do.
                colColor.EditValueChanged -= ImageColorPopupEdit_EditValueChanged;
                colColor.EditValue = coloringSettings.defaultColor;
                colColor.EditValueChanged += ImageColorPopupEdit_EditValueChanged;
                // Stored rows are appended to the lists; a null or empty array adds nothing.
                if (coloringSettings.fewColors is not null)
                    if (coloringSettings.fewColors.Length > 0)
                        colorConditionList.AddRange(coloringSettings.fewColors);

                if (coloringSettings.oneColors is not null)
                    if (coloringSettings.oneColors.Length > 0)
                        colorPropsList.AddRange(coloringSettings.oneColors);
            }
        }

        /// <summary>
        /// True for the ten return types usable in a condition or in coloring. The single-parameter
        /// branch of GetControlSettings repeats the same test inline.
        /// </summary>
        private static bool IsSupportedParameter(DevPrmInfo devPrmInfo)
        {
            return devPrmInfo.returnType == ReturnType.counter || devPrmInfo.returnType == ReturnType.counter64 ||
                   devPrmInfo.returnType == ReturnType.coord || devPrmInfo.returnType == ReturnType.time ||
                   devPrmInfo.returnType == ReturnType.split || devPrmInfo.returnType == ReturnType.freq ||
                   devPrmInfo.returnType == ReturnType.voltage || devPrmInfo.returnType == ReturnType.current ||
                   devPrmInfo.returnType == ReturnType.status || devPrmInfo.returnType == ReturnType.integer;
        }

        /// <summary>
        /// Forwards the conditions grid's key presses to HandleDeleteKey with the list behind its
        /// BindingSource. No callback is passed, since this grid does not feed the preview.
        /// </summary>
        private void ricDevPrmNativeName_KeyDown(object sender, KeyEventArgs e)
        {
            // If the grid is not bound through a BindingSource the key is ignored; a list of
            // another type reaches HandleDeleteKey as null.
            if (sender is GridView gridView)
                if (gridView.GridControl.DataSource is BindingSource bindingSource)
                    gridView.HandleDeleteKey(bindingSource.DataSource as List<ColorConditionProps>, e, null);
        }

        /// <summary>
        /// Works like the conditions grid handler, but passes ColorGridViewCellValueChanged so the
        /// gradient is redrawn after rows are removed.
        /// </summary>
        private void ricLookUpEditColor_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is GridView gridView)
                if (gridView.GridControl.DataSource is BindingSource bindingSource)
                    gridView.HandleDeleteKey(bindingSource.DataSource as List<ColorProps>, e, ColorGridViewCellValueChanged);
        }

        /// <summary>
        /// Gives each new condition row a color from normalColorArray, chosen by getUniqueColor
        /// against the rows already in colorConditionList.
        /// </summary>
        private void GridView_InitNewRow1(object sender, InitNewRowEventArgs e)
        {
            var view = (GridView)sender;
            var newRow = (ColorConditionProps)view.GetRow(e.RowHandle);
            newRow.color = ColorProps.getUniqueColor(colorConditionList, ColorProps.normalColorArray);
        }

        /// <summary>
        /// Gives each new value row a color from normalColorArray, chosen against colorPropsList.
        /// </summary>
        private void GridView_InitNewRow2(object sender, InitNewRowEventArgs e)
        {
            var view = (GridView)sender;
            var newRow = (ColorProps)view.GetRow(e.RowHandle);
            newRow.color = ColorProps.getUniqueColor(colorPropsList, ColorProps.normalColorArray);
        }

        /// <summary>
        /// Switches the coloring panel among three modes and points lupCondition2 at the matching
        /// parameter set. Any other value changes nothing.
        /// </summary>
        private void lupColorDefinedBy_EditValueChanged(object sender, EventArgs e)
        {
            var colorDefinedBy = (ColorDefinedBy)lupColorDefinedBy.EditValue;
            switch (colorDefinedBy)
            {
                // One color: the conditions grid fills the group, and the parameter lookup is
                // hidden with its source cleared.
                case ColorDefinedBy.oneColor:
                    lupCondition2.Visible = false;
                    gvColors.Visible = true;
                    pnlOnOffValues.Visible = false;
                    lupCondition2.Properties.DataSource = null;
                    return;

                // By parameter: only parameters that report statuses are offered, and both grids
                // are hidden.
                case ColorDefinedBy.byOneParameter:
                    lupCondition2.Visible = true;
                    gvColors.Visible = false;
                    pnlOnOffValues.Visible = false;

                    var nativeLookUpEditItemsCol = dictDevPrmInfoStatusesDescriptions.Select(pair => new LookUpEditItem(pair.Key, pair.Value)).ToArray();
                    lupCondition2.Properties.DataSource = nativeLookUpEditItemsCol;
                    lupCondition2.Properties.DropDownRows = nativeLookUpEditItemsCol.Length < 20 ? nativeLookUpEditItemsCol.Length : 20;
                    break;

                // By several values: the panel holding the values grid and the preview strip is
                // shown, and lupCondition2 offers non-status parameters.
                case ColorDefinedBy.byFewValues:
                    lupCondition2.Visible = true;
                    pnlOnOffValues.Visible = true;
                    gvColors.Visible = false;

                    var nativeLookUpEditItemsCnd = dictDevPrmInfoDescriptions.Select(pair => new LookUpEditItem(pair.Key, pair.Value)).ToArray();
                    lupCondition2.Properties.DataSource = nativeLookUpEditItemsCnd;
                    lupCondition2.Properties.DropDownRows = nativeLookUpEditItemsCnd.Length < 20 ? nativeLookUpEditItemsCnd.Length : 20;
                    break;
            }
        }

        /// <summary>
        /// Each resize replaces the bitmap with one matching the picture box, 398×14 at design
        /// size. It then paints the gradient from the default color and the bound value colors, so
        /// the strip always spans the full width.
        /// </summary>
        private void PictureBox1_SizeChanged(object sender, EventArgs e)
        {
            var drawingGradientPicture = new Bitmap(pbxMainColor.Width, pbxMainColor.Height);
            pbxMainColor.Image = drawingGradientPicture;
            var colors = colorPropsBindingSource.DataSource as List<ColorProps>;
            drawingGradientPicture.drawGradientPicture(colColor.EditValue, colors.getUniqueColorProps());
        }

        /// <summary>
        /// Routes default-color edits to the shared redraw.
        /// </summary>
        private void ImageColorPopupEdit_EditValueChanged(object sender, EventArgs e)
        {
            ColorGridViewCellValueChanged();
        }

        /// <summary>
        /// Routes cell edits in the values grid to the shared redraw.
        /// </summary>
        private void ColorGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ColorGridViewCellValueChanged();
        }

        /// <summary>
        /// A form of the redraw that takes a GridView; the view itself is not used.
        /// </summary>
        private void ColorGridViewCellValueChanged(GridView gridView)
        {
            ColorGridViewCellValueChanged();
        }

        /// <summary>
        /// Repaints the current bitmap in place. Invalidate is needed because the Image reference
        /// does not change, so the picture box would otherwise keep showing the old pixels.
        /// </summary>
        private void ColorGridViewCellValueChanged()
        {
            (pbxMainColor.Image as Bitmap).drawGradientPicture(colColor.EditValue, (colorPropsBindingSource.DataSource as List<ColorProps>).getUniqueColorProps());
            pbxMainColor.Invalidate();
        }

        private void LookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Delete button clears the selection to null; the lookups wired to this handler
            // allow null input.
            if (e.Button.Kind == ButtonPredefines.Delete)
                ((LookUpEdit)sender).EditValue = null;
        }

        /// <summary>
        /// The display text of every lookup wired here comes from
        /// ViewDisplayExtenders.SetLookUpDisplayText.
        /// </summary>
        private void LookUpEdits_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) => ViewDisplayExtenders.SetLookUpDisplayText(sender, e);

        /// <summary>
        /// Disposes the designer container, which owns both binding sources, before disposing the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The blink row is a 420 px, four-column table: the
        /// label (140), operator (56) and value (88) columns are fixed, so the lookup column takes
        /// the remaining 136. In the coloring group the mode panel docks at the top, while the
        /// conditions grid and the values panel both dock to fill. The visibility set by the mode
        /// handler decides which of the two is shown. The last lines subscribe the events that load
        /// and save this sheet.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tlpBlinking = new TableLayoutPanel();
            speValue = new SpinEdit();
            lupOperator = new LookUpEdit();
            lupCondition1 = new LookUpEdit();
            lblBlinking = new LabelControl();
            colColor = new ColorEdit();
            lblDefaultColor = new LabelControl();
            lupCondition2 = new LookUpEdit();
            lupColorDefinedBy = new LookUpEdit();
            lblColorDefinedBy = new LabelControl();
            gvColors = new GridControl();
            colorConditionBindingSource = new BindingSource(components);
            gridViewColorConditions = new GridView();
            colConditionColor = new GridColumn();
            ricConditionColor = new RepositoryItemColorEdit();
            colConditionParameter = new GridColumn();
            ricDevPrmNativeName = new RepositoryItemLookUpEdit();
            colConditionStatus = new GridColumn();
            ricConditionStatus = new RepositoryItemLookUpEdit();
            colConditionValue = new GridColumn();
            ricConditionValue = new RepositoryItemSpinEdit();
            pnlOnOffValues = new PanelControl();
            gcColorValues = new GridControl();
            colorPropsBindingSource = new BindingSource(components);
            gridViewColorValues = new GridView();
            colValueColor = new GridColumn();
            ricValueColor = new RepositoryItemColorEdit();
            colValue = new GridColumn();
            ricValue = new RepositoryItemSpinEdit();
            pbxMainColor = new PictureBox();
            grpColoring = new GroupControl();
            pnlColoring = new PanelControl();
            ((ISupportInitialize)this).BeginInit();
            tlpBlinking.SuspendLayout();
            ((ISupportInitialize)speValue.Properties).BeginInit();
            ((ISupportInitialize)lupOperator.Properties).BeginInit();
            ((ISupportInitialize)lupCondition1.Properties).BeginInit();
            ((ISupportInitialize)colColor.Properties).BeginInit();
            ((ISupportInitialize)lupCondition2.Properties).BeginInit();
            ((ISupportInitialize)lupColorDefinedBy.Properties).BeginInit();
            ((ISupportInitialize)gvColors).BeginInit();
            ((ISupportInitialize)colorConditionBindingSource).BeginInit();
            ((ISupportInitialize)gridViewColorConditions).BeginInit();
            ((ISupportInitialize)ricConditionColor).BeginInit();
            ((ISupportInitialize)ricDevPrmNativeName).BeginInit();
            ((ISupportInitialize)ricConditionStatus).BeginInit();
            ((ISupportInitialize)ricConditionValue).BeginInit();
            ((ISupportInitialize)pnlOnOffValues).BeginInit();
            pnlOnOffValues.SuspendLayout();
            ((ISupportInitialize)gcColorValues).BeginInit();
            ((ISupportInitialize)colorPropsBindingSource).BeginInit();
            ((ISupportInitialize)gridViewColorValues).BeginInit();
            ((ISupportInitialize)ricValueColor).BeginInit();
            ((ISupportInitialize)ricValue).BeginInit();
            ((ISupportInitialize)pbxMainColor).BeginInit();
            ((ISupportInitialize)grpColoring).BeginInit();
            grpColoring.SuspendLayout();
            ((ISupportInitialize)pnlColoring).BeginInit();
            pnlColoring.SuspendLayout();
            SuspendLayout();
            // 
            // tlpBlinking
            // 
            tlpBlinking.ColumnCount = 4;
            tlpBlinking.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tlpBlinking.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBlinking.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            tlpBlinking.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88F));
            tlpBlinking.Controls.Add(speValue, 3, 0);
            tlpBlinking.Controls.Add(lupOperator, 2, 0);
            tlpBlinking.Controls.Add(lupCondition1, 1, 0);
            tlpBlinking.Controls.Add(lblBlinking, 0, 0);
            tlpBlinking.Dock = DockStyle.Top;
            tlpBlinking.Location = new Point(0, 0);
            tlpBlinking.Margin = new System.Windows.Forms.Padding(0);
            tlpBlinking.Name = ResourceStrings.Decrypt("", 61101);
            tlpBlinking.RowCount = 1;
            tlpBlinking.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBlinking.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            tlpBlinking.Size = new Size(420, 33);
            tlpBlinking.TabIndex = 0;
            // 
            // speValue
            // 
            speValue.Dock = DockStyle.Top;
            speValue.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            speValue.Location = new Point(332, 0);
            speValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            speValue.Name = ResourceStrings.Decrypt("", 62169);
            speValue.Properties.AllowNullInput = DefaultBoolean.False;
            speValue.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            speValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            speValue.Size = new Size(88, 20);
            speValue.TabIndex = 3;
            // 
            // lupOperator
            // 
            lupOperator.Location = new Point(276, 0);
            lupOperator.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            lupOperator.Name = ResourceStrings.Decrypt("", 60508);
            lupOperator.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lupOperator.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 62546), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default) });
            lupOperator.Properties.DisplayMember = ResourceStrings.Decrypt("", 58031);
            lupOperator.Properties.NullText = "";
            lupOperator.Properties.PopupFormMinSize = new Size(23, 0);
            lupOperator.Properties.ShowFooter = false;
            lupOperator.Properties.ShowHeader = false;
            lupOperator.Properties.ValueMember = ResourceStrings.Decrypt("", 63236);
            lupOperator.Size = new Size(51, 20);
            lupOperator.TabIndex = 2;
            // 
            // lupCondition1
            // 
            lupCondition1.Dock = DockStyle.Top;
            lupCondition1.Location = new Point(140, 0);
            lupCondition1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
            lupCondition1.Name = ResourceStrings.Decrypt("", 59631);
            lupCondition1.Properties.ActionButtonIndex = 1;
            lupCondition1.Properties.AllowNullInput = DefaultBoolean.True;
            lupCondition1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
            lupCondition1.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 63039), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default) });
            lupCondition1.Properties.DisplayMember = ResourceStrings.Decrypt("", 58031);
            lupCondition1.Properties.NullText = "";
            lupCondition1.Properties.PopupFormMinSize = new Size(23, 0);
            lupCondition1.Properties.ShowFooter = false;
            lupCondition1.Properties.ShowHeader = false;
            lupCondition1.Properties.ValueMember = ResourceStrings.Decrypt("", 63236);
            lupCondition1.Size = new Size(131, 20);
            lupCondition1.TabIndex = 1;
            lupCondition1.ButtonClick += LookUpEdit_ButtonClick;
            lupCondition1.CustomDisplayText += LookUpEdits_CustomDisplayText;
            // 
            // lblBlinking
            // 
            lblBlinking.AutoSizeMode = LabelAutoSizeMode.None;
            lblBlinking.Dock = DockStyle.Top;
            lblBlinking.Location = new Point(0, 0);
            lblBlinking.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            lblBlinking.Name = ResourceStrings.Decrypt("", 61269);
            lblBlinking.Size = new Size(140, 23);
            lblBlinking.TabIndex = 0;
            lblBlinking.Text = ResourceStrings.Decrypt("", 62345);
            // 
            // colColor
            // 
            colColor.EditValue = Color.FromArgb(0, 0, 0, 0);
            colColor.Location = new Point(133, 28);
            colColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            colColor.Name = ResourceStrings.Decrypt("", 61826);
            colColor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colColor.Properties.ShowSystemColors = false;
            colColor.Properties.StoreColorAsInteger = true;
            colColor.Size = new Size(163, 20);
            colColor.TabIndex = 4;
            colColor.EditValueChanged += ImageColorPopupEdit_EditValueChanged;
            // 
            // lblDefaultColor
            // 
            lblDefaultColor.AutoSizeMode = LabelAutoSizeMode.None;
            lblDefaultColor.Location = new Point(0, 28);
            lblDefaultColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            lblDefaultColor.Name = ResourceStrings.Decrypt("", 62950);
            lblDefaultColor.Size = new Size(133, 23);
            lblDefaultColor.TabIndex = 3;
            lblDefaultColor.Text = ResourceStrings.Decrypt("", 62467);
            // 
            // lupCondition2
            // 
            lupCondition2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lupCondition2.Location = new Point(301, 0);
            lupCondition2.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
            lupCondition2.Name = ResourceStrings.Decrypt("", 61299);
            lupCondition2.Properties.ActionButtonIndex = 1;
            lupCondition2.Properties.AllowNullInput = DefaultBoolean.True;
            lupCondition2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
            lupCondition2.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 63039), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default) });
            lupCondition2.Properties.DisplayMember = ResourceStrings.Decrypt("", 58031);
            lupCondition2.Properties.NullText = "";
            lupCondition2.Properties.PopupFormMinSize = new Size(23, 0);
            lupCondition2.Properties.ShowFooter = false;
            lupCondition2.Properties.ShowHeader = false;
            lupCondition2.Properties.ValueMember = ResourceStrings.Decrypt("", 63236);
            lupCondition2.Size = new Size(97, 20);
            lupCondition2.TabIndex = 2;
            lupCondition2.ButtonClick += LookUpEdit_ButtonClick;
            lupCondition2.CustomDisplayText += LookUpEdits_CustomDisplayText;
            // 
            // lupColorDefinedBy
            // 
            lupColorDefinedBy.Location = new Point(133, 0);
            lupColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            lupColorDefinedBy.Name = ResourceStrings.Decrypt("", 60191);
            lupColorDefinedBy.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lupColorDefinedBy.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 57737), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default) });
            lupColorDefinedBy.Properties.DisplayMember = ResourceStrings.Decrypt("", 58031);
            lupColorDefinedBy.Properties.NullText = "";
            lupColorDefinedBy.Properties.PopupFormMinSize = new Size(23, 0);
            lupColorDefinedBy.Properties.ShowFooter = false;
            lupColorDefinedBy.Properties.ShowHeader = false;
            lupColorDefinedBy.Properties.ValueMember = ResourceStrings.Decrypt("", 63236);
            lupColorDefinedBy.Size = new Size(163, 20);
            lupColorDefinedBy.TabIndex = 1;
            lupColorDefinedBy.EditValueChanged += lupColorDefinedBy_EditValueChanged;
            // 
            // lblColorDefinedBy
            // 
            lblColorDefinedBy.AutoSizeMode = LabelAutoSizeMode.None;
            lblColorDefinedBy.Location = new Point(0, 0);
            lblColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            lblColorDefinedBy.Name = ResourceStrings.Decrypt("", 59205);
            lblColorDefinedBy.Size = new Size(133, 23);
            lblColorDefinedBy.TabIndex = 0;
            lblColorDefinedBy.Text = ResourceStrings.Decrypt("", 61027);
            // 
            // gvColors
            // 
            gvColors.DataSource = colorConditionBindingSource;
            gvColors.Dock = DockStyle.Fill;
            gvColors.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            gvColors.Location = new Point(11, 93);
            gvColors.MainView = gridViewColorConditions;
            gvColors.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            gvColors.Name = ResourceStrings.Decrypt("", 57643);
            gvColors.RepositoryItems.AddRange(new RepositoryItem[] { ricConditionColor, ricDevPrmNativeName, ricConditionStatus, ricConditionValue });
            gvColors.Size = new Size(398, 202);
            gvColors.TabIndex = 2;
            gvColors.ViewCollection.AddRange(new BaseView[] { gridViewColorConditions });
            // 
            // gridViewColorConditions
            // 
            gridViewColorConditions.Columns.AddRange(new GridColumn[] { colConditionColor, colConditionParameter, colConditionStatus, colConditionValue });
            gridViewColorConditions.DetailHeight = 404;
            gridViewColorConditions.FocusRectStyle = DrawFocusRectStyle.None;
            gridViewColorConditions.GridControl = gvColors;
            gridViewColorConditions.Name = ResourceStrings.Decrypt("", 60746);
            gridViewColorConditions.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gridViewColorConditions.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            gridViewColorConditions.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            gridViewColorConditions.OptionsBehavior.FocusLeaveOnTab = true;
            gridViewColorConditions.OptionsCustomization.AllowColumnMoving = false;
            gridViewColorConditions.OptionsCustomization.AllowFilter = false;
            gridViewColorConditions.OptionsCustomization.AllowGroup = false;
            gridViewColorConditions.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewColorConditions.OptionsCustomization.AllowSort = false;
            gridViewColorConditions.OptionsMenu.EnableColumnMenu = false;
            gridViewColorConditions.OptionsMenu.EnableFooterMenu = false;
            gridViewColorConditions.OptionsMenu.EnableGroupPanelMenu = false;
            gridViewColorConditions.OptionsMenu.ShowAutoFilterRowItem = false;
            gridViewColorConditions.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            gridViewColorConditions.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridViewColorConditions.OptionsNavigation.UseTabKey = false;
            gridViewColorConditions.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewColorConditions.OptionsSelection.MultiSelect = true;
            gridViewColorConditions.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            gridViewColorConditions.OptionsView.ShowGroupPanel = false;
            gridViewColorConditions.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridViewColorConditions.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridViewColorConditions.InitNewRow += GridView_InitNewRow1;
            gridViewColorConditions.KeyDown += ricDevPrmNativeName_KeyDown;
            // 
            // colConditionColor
            // 
            colConditionColor.AppearanceHeader.Options.UseTextOptions = true;
            colConditionColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colConditionColor.Caption = ResourceStrings.Decrypt("", 58365);
            colConditionColor.ColumnEdit = ricConditionColor;
            colConditionColor.FieldName = ResourceStrings.Decrypt("", 59632);
            colConditionColor.MinWidth = 23;
            colConditionColor.Name = ResourceStrings.Decrypt("", 57568);
            colConditionColor.OptionsColumn.AllowSize = false;
            colConditionColor.OptionsColumn.FixedWidth = true;
            colConditionColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
            colConditionColor.Visible = true;
            colConditionColor.VisibleIndex = 0;
            colConditionColor.Width = 140;
            // 
            // ricConditionColor
            // 
            ricConditionColor.AutoHeight = false;
            ricConditionColor.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Close) });
            ricConditionColor.Name = ResourceStrings.Decrypt("", 61072);
            ricConditionColor.ShowSystemColors = false;
            ricConditionColor.StoreColorAsInteger = true;
            ricConditionColor.ButtonPressed += ColorEdit_ButtonPressed;
            // 
            // colConditionParameter
            // 
            colConditionParameter.AppearanceHeader.Options.UseTextOptions = true;
            colConditionParameter.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colConditionParameter.Caption = ResourceStrings.Decrypt("", 63630);
            colConditionParameter.ColumnEdit = ricDevPrmNativeName;
            colConditionParameter.FieldName = ResourceStrings.Decrypt("", 60539);
            colConditionParameter.MinWidth = 23;
            colConditionParameter.Name = ResourceStrings.Decrypt("", 63142);
            colConditionParameter.Visible = true;
            colConditionParameter.VisibleIndex = 1;
            colConditionParameter.Width = 125;
            // 
            // ricDevPrmNativeName
            // 
            ricDevPrmNativeName.ActionButtonIndex = 1;
            ricDevPrmNativeName.AllowNullInput = DefaultBoolean.True;
            ricDevPrmNativeName.AutoHeight = false;
            ricDevPrmNativeName.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete), new EditorButton(ButtonPredefines.Combo) });
            ricDevPrmNativeName.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 63039), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.Ascending, DefaultBoolean.Default) });
            ricDevPrmNativeName.DisplayMember = ResourceStrings.Decrypt("", 58031);
            ricDevPrmNativeName.Name = ResourceStrings.Decrypt("", 62924);
            ricDevPrmNativeName.NullText = "";
            ricDevPrmNativeName.ShowFooter = false;
            ricDevPrmNativeName.ShowHeader = false;
            ricDevPrmNativeName.ValueMember = ResourceStrings.Decrypt("", 63236);
            ricDevPrmNativeName.ButtonClick += LookUpEdit_ButtonClick;
            ricDevPrmNativeName.CustomDisplayText += LookUpEdits_CustomDisplayText;
            // 
            // colConditionStatus
            // 
            colConditionStatus.AppearanceCell.Options.UseTextOptions = true;
            colConditionStatus.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            colConditionStatus.AppearanceHeader.Options.UseTextOptions = true;
            colConditionStatus.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colConditionStatus.Caption = ResourceStrings.Decrypt("", 61826);
            colConditionStatus.ColumnEdit = ricConditionStatus;
            colConditionStatus.FieldName = ResourceStrings.Decrypt("", 60079);
            colConditionStatus.MinWidth = 23;
            colConditionStatus.Name = ResourceStrings.Decrypt("", 60721);
            colConditionStatus.OptionsColumn.AllowSize = false;
            colConditionStatus.OptionsColumn.FixedWidth = true;
            colConditionStatus.ToolTip = ResourceStrings.Decrypt("", 62546);
            colConditionStatus.Visible = true;
            colConditionStatus.VisibleIndex = 2;
            colConditionStatus.Width = 51;
            // 
            // ricConditionStatus
            // 
            ricConditionStatus.AllowNullInput = DefaultBoolean.False;
            ricConditionStatus.AutoHeight = false;
            ricConditionStatus.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ricConditionStatus.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.Decrypt("", 58031), ResourceStrings.Decrypt("", 62546), 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default) });
            ricConditionStatus.DisplayMember = ResourceStrings.Decrypt("", 58031);
            ricConditionStatus.Name = ResourceStrings.Decrypt("", 57929);
            ricConditionStatus.NullText = "";
            ricConditionStatus.ValueMember = ResourceStrings.Decrypt("", 63236);
            // 
            // colConditionValue
            // 
            colConditionValue.AppearanceHeader.Options.UseTextOptions = true;
            colConditionValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colConditionValue.Caption = ResourceStrings.Decrypt("", 63236);
            colConditionValue.ColumnEdit = ricConditionValue;
            colConditionValue.FieldName = ResourceStrings.Decrypt("", 57368);
            colConditionValue.MinWidth = 23;
            colConditionValue.Name = ResourceStrings.Decrypt("", 63088);
            colConditionValue.OptionsColumn.AllowSize = false;
            colConditionValue.OptionsColumn.FixedWidth = true;
            colConditionValue.ToolTip = ResourceStrings.Decrypt("", 62857);
            colConditionValue.Visible = true;
            colConditionValue.VisibleIndex = 3;
            colConditionValue.Width = 87;
            // 
            // ricConditionValue
            // 
            ricConditionValue.AllowNullInput = DefaultBoolean.False;
            ricConditionValue.AutoHeight = false;
            ricConditionValue.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            ricConditionValue.Mask.UseMaskAsDisplayFormat = true;
            ricConditionValue.Name = ResourceStrings.Decrypt("", 61074);
            // 
            // pnlOnOffValues
            // 
            pnlOnOffValues.BorderStyle = BorderStyles.NoBorder;
            pnlOnOffValues.Controls.Add(gcColorValues);
            pnlOnOffValues.Controls.Add(pbxMainColor);
            pnlOnOffValues.Dock = DockStyle.Fill;
            pnlOnOffValues.Location = new Point(11, 93);
            pnlOnOffValues.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pnlOnOffValues.Name = ResourceStrings.Decrypt("", 58388);
            pnlOnOffValues.Size = new Size(398, 202);
            pnlOnOffValues.TabIndex = 1;
            // 
            // gcColorValues
            // 
            gcColorValues.DataSource = colorPropsBindingSource;
            gcColorValues.Dock = DockStyle.Fill;
            gcColorValues.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            gcColorValues.Location = new Point(0, 0);
            gcColorValues.MainView = gridViewColorValues;
            gcColorValues.Margin = new System.Windows.Forms.Padding(0);
            gcColorValues.Name = ResourceStrings.Decrypt("", 63070);
            gcColorValues.RepositoryItems.AddRange(new RepositoryItem[] { ricValueColor, ricValue });
            gcColorValues.Size = new Size(398, 188);
            gcColorValues.TabIndex = 0;
            gcColorValues.ViewCollection.AddRange(new BaseView[] { gridViewColorValues });
            // 
            // gridViewColorValues
            // 
            gridViewColorValues.Columns.AddRange(new GridColumn[] { colValueColor, colValue });
            gridViewColorValues.DetailHeight = 404;
            gridViewColorValues.FocusRectStyle = DrawFocusRectStyle.None;
            gridViewColorValues.GridControl = gcColorValues;
            gridViewColorValues.Name = ResourceStrings.Decrypt("", 59885);
            gridViewColorValues.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gridViewColorValues.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            gridViewColorValues.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            gridViewColorValues.OptionsBehavior.FocusLeaveOnTab = true;
            gridViewColorValues.OptionsCustomization.AllowColumnMoving = false;
            gridViewColorValues.OptionsCustomization.AllowFilter = false;
            gridViewColorValues.OptionsCustomization.AllowGroup = false;
            gridViewColorValues.OptionsCustomization.AllowQuickHideColumns = false;
            gridViewColorValues.OptionsCustomization.AllowSort = false;
            gridViewColorValues.OptionsMenu.EnableColumnMenu = false;
            gridViewColorValues.OptionsMenu.EnableFooterMenu = false;
            gridViewColorValues.OptionsMenu.EnableGroupPanelMenu = false;
            gridViewColorValues.OptionsMenu.ShowAutoFilterRowItem = false;
            gridViewColorValues.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            gridViewColorValues.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridViewColorValues.OptionsNavigation.UseTabKey = false;
            gridViewColorValues.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewColorValues.OptionsSelection.MultiSelect = true;
            gridViewColorValues.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            gridViewColorValues.OptionsView.ShowGroupPanel = false;
            gridViewColorValues.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridViewColorValues.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridViewColorValues.InitNewRow += GridView_InitNewRow2;
            gridViewColorValues.CellValueChanged += ColorGridViewCellValueChanged;
            gridViewColorValues.KeyDown += ricLookUpEditColor_KeyDown;
            // 
            // colValueColor
            // 
            colValueColor.AppearanceHeader.Options.UseTextOptions = true;
            colValueColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colValueColor.Caption = ResourceStrings.Decrypt("", 58365);
            colValueColor.ColumnEdit = ricValueColor;
            colValueColor.FieldName = ResourceStrings.Decrypt("", 59632);
            colValueColor.MinWidth = 23;
            colValueColor.Name = ResourceStrings.Decrypt("", 61440);
            colValueColor.OptionsColumn.AllowSize = false;
            colValueColor.OptionsColumn.FixedWidth = true;
            colValueColor.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
            colValueColor.Visible = true;
            colValueColor.VisibleIndex = 0;
            colValueColor.Width = 140;
            // 
            // ricValueColor
            // 
            ricValueColor.AutoHeight = false;
            ricValueColor.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Close) });
            ricValueColor.Name = ResourceStrings.Decrypt("", 61983);
            ricValueColor.ShowSystemColors = false;
            ricValueColor.StoreColorAsInteger = true;
            ricValueColor.ButtonPressed += ColorEdit_ButtonPressed;
            // 
            // colValue
            // 
            colValue.AppearanceHeader.Options.UseTextOptions = true;
            colValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colValue.Caption = ResourceStrings.Decrypt("", 63236);
            colValue.ColumnEdit = ricValue;
            colValue.FieldName = ResourceStrings.Decrypt("", 57368);
            colValue.MinWidth = 23;
            colValue.Name = ResourceStrings.Decrypt("", 57408);
            colValue.ToolTip = ResourceStrings.Decrypt("", 62857);
            colValue.Visible = true;
            colValue.VisibleIndex = 1;
            colValue.Width = 87;
            // 
            // ricValue
            // 
            ricValue.AllowNullInput = DefaultBoolean.False;
            ricValue.AutoHeight = false;
            ricValue.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            ricValue.Mask.UseMaskAsDisplayFormat = true;
            ricValue.Name = ResourceStrings.Decrypt("", 61361);
            // 
            // pbxMainColor
            // 
            pbxMainColor.Dock = DockStyle.Bottom;
            pbxMainColor.Location = new Point(0, 188);
            pbxMainColor.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            pbxMainColor.Name = ResourceStrings.Decrypt("", 60664);
            pbxMainColor.Size = new Size(398, 14);
            pbxMainColor.TabIndex = 3;
            pbxMainColor.TabStop = false;
            pbxMainColor.SizeChanged += PictureBox1_SizeChanged;
            // 
            // grpColoring
            // 
            grpColoring.Controls.Add(gvColors);
            grpColoring.Controls.Add(pnlOnOffValues);
            grpColoring.Controls.Add(pnlColoring);
            grpColoring.Dock = DockStyle.Fill;
            grpColoring.Location = new Point(0, 33);
            grpColoring.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            grpColoring.Name = ResourceStrings.Decrypt("", 63100);
            grpColoring.Padding = new System.Windows.Forms.Padding(9);
            grpColoring.Size = new Size(420, 306);
            grpColoring.TabIndex = 1;
            grpColoring.Text = ResourceStrings.Decrypt("", 63372);
            // 
            // pnlColoring
            // 
            pnlColoring.BorderStyle = BorderStyles.NoBorder;
            pnlColoring.Controls.Add(lblColorDefinedBy);
            pnlColoring.Controls.Add(lupColorDefinedBy);
            pnlColoring.Controls.Add(lupCondition2);
            pnlColoring.Controls.Add(lblDefaultColor);
            pnlColoring.Controls.Add(colColor);
            pnlColoring.Dock = DockStyle.Top;
            pnlColoring.Location = new Point(11, 32);
            pnlColoring.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pnlColoring.Name = ResourceStrings.Decrypt("", 61488);
            pnlColoring.Size = new Size(398, 61);
            pnlColoring.TabIndex = 0;
            // 
            // ElementSelectorGrpComOptCursorColorsSheet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(grpColoring);
            Controls.Add(tlpBlinking);
            Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            Name = ResourceStrings.Decrypt("", 57677);
            SettingsGroupIndex = 1;
            Size = new Size(420, 339);
            this.Text = ResourceStrings.Decrypt("", 61654);
            SetControlSettings += ElementsSelectorGrpComOptCursorColorsSheet_SetControlSettings;
            GetControlSettings += ElementsSelectorGrpComOptCursorColorsSheet_GetControlSettings;
            Load += ElementSelectorGrpComOptCursorColorsSheet_Load;
            ((ISupportInitialize)this).EndInit();
            tlpBlinking.ResumeLayout(false);
            tlpBlinking.PerformLayout();
            ((ISupportInitialize)speValue.Properties).EndInit();
            ((ISupportInitialize)lupOperator.Properties).EndInit();
            ((ISupportInitialize)lupCondition1.Properties).EndInit();
            ((ISupportInitialize)colColor.Properties).EndInit();
            ((ISupportInitialize)lupCondition2.Properties).EndInit();
            ((ISupportInitialize)lupColorDefinedBy.Properties).EndInit();
            ((ISupportInitialize)gvColors).EndInit();
            ((ISupportInitialize)colorConditionBindingSource).EndInit();
            ((ISupportInitialize)gridViewColorConditions).EndInit();
            ((ISupportInitialize)ricConditionColor).EndInit();
            ((ISupportInitialize)ricDevPrmNativeName).EndInit();
            ((ISupportInitialize)ricConditionStatus).EndInit();
            ((ISupportInitialize)ricConditionValue).EndInit();
            ((ISupportInitialize)pnlOnOffValues).EndInit();
            pnlOnOffValues.ResumeLayout(false);
            ((ISupportInitialize)gcColorValues).EndInit();
            ((ISupportInitialize)colorPropsBindingSource).EndInit();
            ((ISupportInitialize)gridViewColorValues).EndInit();
            ((ISupportInitialize)ricValueColor).EndInit();
            ((ISupportInitialize)ricValue).EndInit();
            ((ISupportInitialize)pbxMainColor).EndInit();
            ((ISupportInitialize)grpColoring).EndInit();
            grpColoring.ResumeLayout(false);
            ((ISupportInitialize)pnlColoring).EndInit();
            pnlColoring.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

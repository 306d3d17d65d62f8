/*
 * Runs a modal dialog that edits a MultiCaption: whether it uses the default caption, the default
 * sub-caption (only when headerDesignMode is true) or an individual caption, plus a table of
 * per-language translations. The Load handler lays out the controls, applies the view mode and
 * size saved in ConstructorSettings, copies the caption into the controls and fills the language
 * lookup. While the dialog is open, grid handlers keep language values unique and non-blank,
 * handle Insert and Delete keys and hide the new-row line once every language is used. On close
 * the size is saved, and only after OK are the edits written back, with modified reporting whether
 * anything changed.
 */
using GarraTix;
using GarraTix.UI.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
    public class ConstructorEditCaptionForm : XtraForm
    {
        /// <summary>
        /// Display texts for the sub-caption check edits, the expand button and the
        /// duplicate-language error; they are fields so they can be replaced before Load uses them.
        /// </summary>
        [Translatable] public string str_GroupNameByDefault = ResourceStrings.DecryptString("", 59491);
        [Translatable] public string str_ParameterNameByDefault = ResourceStrings.DecryptString("", 58355);
        [Translatable] public string str_LessViewButtonText = ResourceStrings.DecryptString("", 62828);
        [Translatable] public string str_MoreViewButtonText = ResourceStrings.DecryptString("", 60632);
        [Translatable] public string str_DuplicatedLanguageError = ResourceStrings.DecryptString("", 58193);

        /// <summary>
        /// Must be set before the form loads, because Load and setData read it without a null
        /// check; it is also written to on close after OK.
        /// </summary>
        public MultiCaption multiCaption;
        /// <summary>
        /// Reset on every close and set true only when OK was pressed and setMultiCaptionData
        /// changed at least one value.
        /// </summary>
        public bool modified = false;

        /// <summary>
        /// Rows of the translation grid, one per language/value pair, bound through the
        /// BindingSource in setData; row handles are used as indexes into this list.
        /// </summary>
        private readonly List<LngItem> _lngList = new List<LngItem>();
        private ConstructorSettings _constructorSettings = new ConstructorSettings();
        /// <summary>
        /// Designer minimum and maximum sizes, kept so the expanded view can restore them after the
        /// collapsed view has replaced them.
        /// </summary>
        private Size _sizeMin;
        private Size _sizeMax;
        /// <summary>
        /// Collapsed view bounds: the height is the form height without the grid, used as both the
        /// minimum and the maximum height so the collapsed form cannot be stretched vertically.
        /// </summary>
        private Size _sizeCollapsedMax;
        private Size _sizeTranslateNotEqualsZero;
        /// <summary>
        /// Height of the expanded form, restored when expanding and saved instead of the current
        /// height while collapsed.
        /// </summary>
        private int _basicHeight;
        /// <summary>
        /// Must be set before Load; when false the sub-caption row is hidden and never saved.
        /// </summary>
        public bool headerDesignMode = false;

        /// <summary>
        /// Holds EditCaptionViewMode and EditCaptionSize, read at Load and updated by the expand
        /// button and on close.
        /// </summary>
        public ConstructorSettings ConstructorSettings
        {
            get
            {
                return _constructorSettings;
            }
            private set
            {
                _constructorSettings = value;
            }
        }

        public ConstructorEditCaptionForm()
        {
            InitializeComponent();
            ConstructorSettings = ConstructorSettings;
        }

        private void getNewMultiCaptionForm_Load(object sender, EventArgs e)
        {
            // Only header mode uses the sub-caption, so only then do the two check edits get their
            // header texts; otherwise the sub-caption radio is hidden.
            if (headerDesignMode)
            {
                checkBox_UseDefaultCaption.Text = str_GroupNameByDefault;
                checkBox_UseDefaultSubBaption.Text = str_ParameterNameByDefault;
            }
            else
                checkBox_UseDefaultSubBaption.Visible = false;

            int translateTableShift = 0;
            if (headerDesignMode == false)
            {
                textEdit_DefaultSubCaption.Visible = false;
                // The shift is the height of the hidden sub-caption row; at the designer sizes it
                // is 20 + 4 + 20 + 9 = 53 pixels, so the controls below move up by 53 and the grid
                // grows by 53 to keep its bottom edge.
                translateTableShift = checkBox_UseDefaultSubBaption.Height + checkBox_UseDefaultSubBaption.Margin.Bottom + textEdit_DefaultSubCaption.Height + textEdit_DefaultSubCaption.Margin.Bottom;
                checkBox_UseIndividualCaption.Top -= translateTableShift;
                textEdit_IndividualCaption.Top -= translateTableShift;
                button_MoreView.Top -= translateTableShift;
                grid_Translates.SetBounds(grid_Translates.Left, grid_Translates.Top - translateTableShift, grid_Translates.Width, grid_Translates.Height + translateTableShift);
            }

            // The saved size is applied before the heights below are captured, so _basicHeight and
            // the collapsed height follow the size the user left the dialog at.
            if (ConstructorSettings.EditCaptionSize.IsEmpty == false)
                Size = ConstructorSettings.EditCaptionSize;

            _sizeMin = new Size(MinimumSize.Width, MinimumSize.Height);
            _sizeMax = new Size(MaximumSize.Width, MaximumSize.Height);
            _basicHeight = Height;

            var viewMode = ConstructorSettings.EditCaptionViewMode;
            // Collapsed height is the current height minus the grid and its bottom margin, for
            // example 358 - 120 - 9 = 229 at designer client sizes if no size was saved.
            _sizeTranslateNotEqualsZero = new Size(MinimumSize.Width, Height - grid_Translates.Height - grid_Translates.Margin.Bottom);
            _sizeCollapsedMax = new Size(MaximumSize.Width, _sizeTranslateNotEqualsZero.Height);

            // Default mode starts collapsed: the grid is hidden and the height is clamped to the
            // collapsed height; Extended keeps the designer limits and only changes the button
            // text.
            if (viewMode == FormViewMode.Default)
            {
                button_MoreView.Text = str_MoreViewButtonText;
                MinimumSize = _sizeTranslateNotEqualsZero;
                grid_Translates.Visible = false;
                MaximumSize = _sizeCollapsedMax;
            }
            else if (viewMode == FormViewMode.Extended)
            {
                button_MoreView.Text = str_LessViewButtonText;
            }

            CenterToParent();
            // setData runs after the layout work so the check edits' CheckedChanged handlers
            // enable the matching editors against the final layout.
            setData(multiCaption);

            // Languages come from the main window, or an empty list when it returns null; keys
            // already in the translation table but missing from that list are added, so existing
            // rows still show a valid choice.
            var languageList = (AppBootstrap.MainWindow.GetLanguages() ?? new string[0]).Select(t => new LngItem(t, t)).ToList();

            if (multiCaption.TranslateTable != null)
                foreach (var item in multiCaption.TranslateTable.Keys)
                    if (languageList.All(x => string.Compare(x.language, item) != 0))
                        languageList.Add(new LngItem(item, item));

            // DropDownRows equals the language count, so the drop-down shows every language
            // without scrolling.
            memoryRepositoryItemLookUpEdit.DataSource = languageList.ToArray();
            memoryRepositoryItemLookUpEdit.DropDownRows = languageList.Count;
        }

        /// <summary>
        /// Copies the caption into the controls and checks one radio: individual when
        /// UseIndividualCaption is true, otherwise the sub-caption radio only in header mode with
        /// UseDefaultSubCaption true, otherwise the default caption radio.
        /// </summary>
        private void setData(MultiCaption multiCaption)
        {
            textEdit_DefaultCaption.Text = multiCaption.DefaultCaption;
            textEdit_IndividualCaption.Text = multiCaption.IndividualCaption;

            if (multiCaption.UseIndividualCaption == true)
                checkBox_UseIndividualCaption.Checked = true;
            else if (headerDesignMode == false || multiCaption.UseDefaultSubCaption == false)
                checkBox_UseDefaultCaption.Checked = true;
            else
                checkBox_UseDefaultSubBaption.Checked = true;

            if (headerDesignMode)
                textEdit_DefaultSubCaption.Text = multiCaption.DefaultSubCaption;

            if (multiCaption.TranslateTable != null)
                foreach (var item in multiCaption.TranslateTable)
                    _lngList.Add(new LngItem(item.Key, item.Value));

            // Binding happens after the list is filled; a null TranslateTable leaves the grid
            // empty.
            memoryGridControlItem.DataSource = _lngList;
        }

        /// <summary>
        /// Toggles between views; expanding restores the designer limits and the stored expanded
        /// height, while collapsing first stores the current height in _basicHeight so the next
        /// expand returns to it.
        /// </summary>
        private void button_MoreView_Click(object sender, EventArgs e)
        {
            var viewMode = ConstructorSettings .EditCaptionViewMode;
            if (viewMode == FormViewMode.Default)
            {
                ConstructorSettings.EditCaptionViewMode = FormViewMode.Extended;
                button_MoreView.Text = str_LessViewButtonText;
                grid_Translates.Visible = true;
                MinimumSize = _sizeMin;
                MaximumSize = _sizeMax;
                Height = _basicHeight;
                Bounds = GraphicsExtenders.getCorrectedBounds(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
            }
            else if (viewMode == FormViewMode.Extended)
            {
                ConstructorSettings.EditCaptionViewMode = FormViewMode.Default;

                button_MoreView.Text = str_MoreViewButtonText;
                grid_Translates.Visible = false;
                _basicHeight = Height;
                MinimumSize = _sizeTranslateNotEqualsZero;
                MaximumSize = _sizeCollapsedMax;
            }
        }

        private void checkBox_UseDefaultCaption_CheckedChanged(object sender, EventArgs e)
        {
            textEdit_DefaultCaption.Enabled = checkBox_UseDefaultCaption.Checked;
        }

        private void checkBox_UseDefaultSubBaption_CheckedChanged(object sender, EventArgs e)
        {
            textEdit_DefaultSubCaption.Enabled = checkBox_UseDefaultSubBaption.Checked;
        }

        private void checkBox_UseIndividualCaption_CheckedChanged(object sender, EventArgs e)
        {
            // Translations belong to the individual caption, so the grid is enabled only while
            // that radio is checked.
            textEdit_IndividualCaption.Enabled = checkBox_UseIndividualCaption.Checked;
            grid_Translates.Enabled = checkBox_UseIndividualCaption.Checked;
        }

        /// <summary>
        /// Rejects a language value already used by another row; the focused row is skipped by
        /// treating its handle as a list index, which holds because sorting, grouping and filtering
        /// are turned off in the grid.
        /// </summary>
        private void gridView_Translate_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var view = (GridView)sender;
            bool foundError = false;
            if (view.FocusedColumn.FieldName == ResourceStrings.DecryptString("", 58744))
            {
                object newValue = e.Value;
                // A null editor value becomes a null string, which matches only rows whose
                // language is also null.
                var newStr = newValue == null ? null : newValue.ToString();

                for (int i = 0; i < _lngList.Count; i++)
                {
                    if (i == view.FocusedRowHandle)
                        continue;
                    if (_lngList[i].language == newStr)
                    {
                        foundError = true;
                        break;
                    }
                }
            }
            if (foundError)
            {
                e.Valid = false;
                e.ErrorText = str_DuplicatedLanguageError;
            }
        }

        /// <summary>
        /// Keeps focus on a row with a blank language and reopens its language editor; GetRow
        /// returns null for handles with no data row, and then leaving is allowed.
        /// </summary>
        private void gridView_Translate_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            var view = (GridView)sender;
            var lngItem = (LngItem)view.GetRow(e.RowHandle);
            if (lngItem == null)
                return;

            if (string.IsNullOrWhiteSpace(lngItem.language))
            {
                view.FocusedColumn = Column_LngItemLng;
                view.ShowEditor();
                e.Allow = false;
            }
        }

        /// <summary>
        /// While collapsed, the saved height is _basicHeight, so reopening in Extended mode is not
        /// stuck at the collapsed height.
        /// </summary>
        private void setViewSize()
        {
            this.ConstructorSettings.EditCaptionSize = new System.Drawing.Size(Size.Width, _constructorSettings.EditCaptionViewMode == FormViewMode.Default ? _basicHeight : Size.Height);
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            setViewSize();
            modified = false;
            // The body runs at most once and only when the dialog closed with OK; Cancel leaves
            // multiCaption untouched and modified false.
            while (DialogResult == DialogResult.OK)
            {
                modified = setMultiCaptionData(multiCaption);
                break;
            }
        }

        /// <summary>
        /// Writes each changed control value back into multiCaption and returns true if any field
        /// or the translation table changed; the default caption text is not written back.
        /// </summary>
        private bool setMultiCaptionData(MultiCaption multiCaption)
        {
            bool result = false;

            if (multiCaption.UseIndividualCaption != checkBox_UseIndividualCaption.Checked)
            {
                multiCaption.UseIndividualCaption = checkBox_UseIndividualCaption.Checked;
                result = true;
            }

            if (headerDesignMode)
                if (multiCaption.UseDefaultSubCaption != checkBox_UseDefaultSubBaption.Checked)
                {
                    multiCaption.UseDefaultSubCaption = checkBox_UseDefaultSubBaption.Checked;
                    result = true;
                }

            if (multiCaption.IndividualCaption != textEdit_IndividualCaption.Text)
            {
                multiCaption.IndividualCaption = textEdit_IndividualCaption.Text;
                result = true;
            }

            // Rows with a blank language are dropped; dictionary stays null when no rows remain,
            // so an emptied grid sets TranslateTable to null. Add throws on a repeated key, and
            // duplicates are rejected by ValidatingEditor as they are typed.
            SortedDictionary<string, string> dictionary = null;
            foreach (var item in _lngList)
                if (string.IsNullOrWhiteSpace(item.language) == false)
                {
                    if (dictionary == null)
                        dictionary = new SortedDictionary<string, string>();
                    dictionary.Add(item.language, item.value);
                }

            // Despite its name, areEqual becomes true when the tables differ: different counts, or
            // any key or value differing at the same position. Positions line up only if
            // TranslateTable enumerates in the same key order as the sorted dictionary. Two empty
            // or null tables give count 0 and no change.
            bool areEqual = false;
            var tableLength = multiCaption.TranslateTable == null ? 0 : multiCaption.TranslateTable.Count;
            var dictionaryLength = dictionary == null ? 0 : dictionary.Count;
            if (tableLength == dictionaryLength)
            {
                for (int i = 0; i < dictionaryLength; i++)
                {
                    var tableItem = multiCaption.TranslateTable.ElementAt(i);
                    var dictionaryItem = dictionary.ElementAt(i);
                    if (tableItem.Key != dictionaryItem.Key || tableItem.Value != dictionaryItem.Value)
                    {
                        areEqual = true;
                        break;
                    }
                }
            }
            else
                areEqual = true;

            if (areEqual)
            {
                multiCaption.TranslateTable = dictionary;
                result = true;
            }

            return result;
        }

        private void grid_Translates_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Insert moves focus to the visible index equal to the row count, one past the
                // last data row, where the bottom new-item row sits when it is shown.
                case Keys.Insert:
                    (grid_Translates.MainView as GridView).ClearSelection();
                    (grid_Translates.MainView as GridView).FocusedRowHandle =
                        (grid_Translates.MainView as GridView).GetVisibleRowHandle(_lngList.Count);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    if ((GridView)grid_Translates.MainView is GridView mainView)
                    {
                        // Rows are deleted from the last selected to the first, and the focused
                        // visible index is lowered for each deleted row above it. Example: five
                        // rows, focus on 3, rows 1 and 3 selected: deleting 3 leaves the index at
                        // 3, deleting 1 lowers it to 2, and with three rows left it stays at 2.
                        int[] selectedRowHandles = mainView.GetSelectedRows();
                        int focusedIndex = mainView.GetVisibleIndex(mainView.FocusedRowHandle);
                        mainView.BeginUpdate();
                        for (int i = selectedRowHandles.Length - 1; i >= 0; i--)
                        {
                            var handle = selectedRowHandles[i];
                            if (mainView.GetVisibleIndex(handle) < focusedIndex)
                                focusedIndex--;
                            mainView.DeleteRow(handle);
                        }
                        // Focus is clamped to the last remaining row when it would fall past the
                        // end.
                        if (focusedIndex >= _lngList.Count)
                            focusedIndex = _lngList.Count - 1;
                        mainView.FocusedRowHandle = mainView.GetVisibleRowHandle(focusedIndex);
                        mainView.EndUpdate();
                        e.Handled = true;
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Handles the lookup editor's Combo and Delete buttons by passing the pressed button kind
        /// to processDeleteButton on the grid's focused view.
        /// </summary>
        private void memoryGridControlItem_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ((GridView)(((ButtonEdit)sender).Parent as GridControl).FocusedView).processDeleteButton(e.Button.Kind, null);
        }

        /// <summary>
        /// Hides the new-item row once every language in the lookup has a row, for example three
        /// languages and three rows; any data source other than a BindingSource leaves the setting
        /// unchanged.
        /// </summary>
        private void gridView_Translate_RowCountChanged(object sender, EventArgs e)
        {
            var dataSource = (sender as GridView).GridControl.DataSource as BindingSource;
            if (dataSource == null)
                return;

            var languages = memoryRepositoryItemLookUpEdit.DataSource as LngItem[];
            var list = dataSource.DataSource as List<LngItem>;
            
            gridView_Translate.OptionsView.NewItemRowPosition = list.Count < languages.Length ? DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom : DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; the three check edits share RadioGroupIndex 0, so checking one
        /// unchecks the others, and the OK and Cancel buttons set the DialogResult that
        /// form_FormClosed reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBox_UseDefaultCaption = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_UseIndividualCaption = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_DefaultCaption = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_IndividualCaption = new DevExpress.XtraEditors.TextEdit();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.button_MoreView = new DevExpress.XtraEditors.SimpleButton();
            this.grid_Translates = new DevExpress.XtraGrid.GridControl();
            this.memoryGridControlItem = new System.Windows.Forms.BindingSource(this.components);
            this.gridView_Translate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Column_LngItemLng = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memoryRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.Column_LngItemValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEdit_DefaultSubCaption = new DevExpress.XtraEditors.TextEdit();
            this.checkBox_UseDefaultSubBaption = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseDefaultCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseIndividualCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DefaultCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_IndividualCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Translates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoryGridControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Translate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoryRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DefaultSubCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseDefaultSubBaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_UseDefaultCaption
            // 
            this.checkBox_UseDefaultCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_UseDefaultCaption.EditValue = true;
            this.checkBox_UseDefaultCaption.Location = new System.Drawing.Point(9, 9);
            this.checkBox_UseDefaultCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkBox_UseDefaultCaption.Name = ResourceStrings.DecryptString("", 60916);
            this.checkBox_UseDefaultCaption.Properties.Caption = ResourceStrings.DecryptString("", 63098);
            this.checkBox_UseDefaultCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkBox_UseDefaultCaption.Properties.RadioGroupIndex = 0;
            this.checkBox_UseDefaultCaption.Size = new System.Drawing.Size(454, 20);
            this.checkBox_UseDefaultCaption.TabIndex = 0;
            this.checkBox_UseDefaultCaption.CheckedChanged += new System.EventHandler(this.checkBox_UseDefaultCaption_CheckedChanged);
            // 
            // checkBox_UseIndividualCaption
            // 
            this.checkBox_UseIndividualCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_UseIndividualCaption.Location = new System.Drawing.Point(9, 113);
            this.checkBox_UseIndividualCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkBox_UseIndividualCaption.Name = ResourceStrings.DecryptString("", 59525);
            this.checkBox_UseIndividualCaption.Properties.Caption = ResourceStrings.DecryptString("", 58700);
            this.checkBox_UseIndividualCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkBox_UseIndividualCaption.Properties.RadioGroupIndex = 0;
            this.checkBox_UseIndividualCaption.Size = new System.Drawing.Size(454, 20);
            this.checkBox_UseIndividualCaption.TabIndex = 4;
            this.checkBox_UseIndividualCaption.TabStop = false;
            this.checkBox_UseIndividualCaption.CheckedChanged += new System.EventHandler(this.checkBox_UseIndividualCaption_CheckedChanged);
            // 
            // textEdit_DefaultCaption
            // 
            this.textEdit_DefaultCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_DefaultCaption.Location = new System.Drawing.Point(25, 32);
            this.textEdit_DefaultCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textEdit_DefaultCaption.Name = ResourceStrings.DecryptString("", 61021);
            this.textEdit_DefaultCaption.Properties.ReadOnly = true;
            this.textEdit_DefaultCaption.Size = new System.Drawing.Size(438, 20);
            this.textEdit_DefaultCaption.TabIndex = 1;
            // 
            // textEdit_IndividualCaption
            // 
            this.textEdit_IndividualCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_IndividualCaption.Enabled = false;
            this.textEdit_IndividualCaption.Location = new System.Drawing.Point(25, 136);
            this.textEdit_IndividualCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textEdit_IndividualCaption.Name = ResourceStrings.DecryptString("", 60609);
            this.textEdit_IndividualCaption.Size = new System.Drawing.Size(438, 20);
            this.textEdit_IndividualCaption.TabIndex = 5;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(383, 326);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(0);
            this.button_Cancel.Name = ResourceStrings.DecryptString("", 57779);
            this.button_Cancel.Size = new System.Drawing.Size(80, 23);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = ResourceStrings.DecryptString("", 57737);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(299, 326);
            this.button_OK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.button_OK.Name = ResourceStrings.DecryptString("", 62520);
            this.button_OK.Size = new System.Drawing.Size(80, 23);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = ResourceStrings.DecryptString("", 61162);
            // 
            // button_MoreView
            // 
            this.button_MoreView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MoreView.Location = new System.Drawing.Point(383, 165);
            this.button_MoreView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.button_MoreView.Name = ResourceStrings.DecryptString("", 62620);
            this.button_MoreView.Size = new System.Drawing.Size(80, 23);
            this.button_MoreView.TabIndex = 6;
            this.button_MoreView.Click += new System.EventHandler(this.button_MoreView_Click);
            // 
            // grid_Translates
            // 
            this.grid_Translates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grid_Translates.DataSource = this.memoryGridControlItem;
            this.grid_Translates.Enabled = false;
            this.grid_Translates.Location = new System.Drawing.Point(25, 197);
            this.grid_Translates.MainView = this.gridView_Translate;
            this.grid_Translates.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.grid_Translates.Name = ResourceStrings.DecryptString("", 61166);
            this.grid_Translates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoryRepositoryItemLookUpEdit});
            this.grid_Translates.Size = new System.Drawing.Size(438, 120);
            this.grid_Translates.TabIndex = 7;
            this.grid_Translates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Translate});
            // 
            // gridView_Translate
            // 
            this.gridView_Translate.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Column_LngItemLng,
            this.Column_LngItemValue});
            this.gridView_Translate.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView_Translate.GridControl = this.grid_Translates;
            this.gridView_Translate.Name = ResourceStrings.DecryptString("", 62996);
            this.gridView_Translate.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Translate.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Translate.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView_Translate.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView_Translate.OptionsCustomization.AllowColumnMoving = false;
            this.gridView_Translate.OptionsCustomization.AllowFilter = false;
            this.gridView_Translate.OptionsCustomization.AllowGroup = false;
            this.gridView_Translate.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView_Translate.OptionsCustomization.AllowSort = false;
            this.gridView_Translate.OptionsMenu.EnableColumnMenu = false;
            this.gridView_Translate.OptionsMenu.EnableFooterMenu = false;
            this.gridView_Translate.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView_Translate.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView_Translate.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView_Translate.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView_Translate.OptionsNavigation.UseTabKey = false;
            this.gridView_Translate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView_Translate.OptionsSelection.MultiSelect = true;
            this.gridView_Translate.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView_Translate.OptionsView.ShowGroupPanel = false;
            this.gridView_Translate.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_Translate.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_Translate.OptionsView.ShowViewCaption = true;
            this.gridView_Translate.ViewCaption = ResourceStrings.DecryptString("", 63269);
            this.gridView_Translate.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView_Translate_BeforeLeaveRow);
            this.gridView_Translate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_Translates_KeyDown);
            this.gridView_Translate.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_Translate_ValidatingEditor);
            this.gridView_Translate.RowCountChanged += new System.EventHandler(this.gridView_Translate_RowCountChanged);
            // 
            // Column_LngItemLng
            // 
            this.Column_LngItemLng.AppearanceHeader.Options.UseTextOptions = true;
            this.Column_LngItemLng.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Column_LngItemLng.Caption = ResourceStrings.DecryptString("", 60426);
            this.Column_LngItemLng.ColumnEdit = this.memoryRepositoryItemLookUpEdit;
            this.Column_LngItemLng.FieldName = ResourceStrings.DecryptString("", 61663);
            this.Column_LngItemLng.Name = ResourceStrings.DecryptString("", 63527);
            this.Column_LngItemLng.OptionsColumn.AllowSize = false;
            this.Column_LngItemLng.OptionsColumn.FixedWidth = true;
            this.Column_LngItemLng.Visible = true;
            this.Column_LngItemLng.VisibleIndex = 0;
            // 
            // memoryRepositoryItemLookUpEdit
            // 
            this.memoryRepositoryItemLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.memoryRepositoryItemLookUpEdit.AutoHeight = false;
            this.memoryRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.memoryRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 59415), ResourceStrings.DecryptString("", 60426))});
            this.memoryRepositoryItemLookUpEdit.DisplayMember = ResourceStrings.DecryptString("", 59415);
            this.memoryRepositoryItemLookUpEdit.Name = ResourceStrings.DecryptString("", 58064);
            this.memoryRepositoryItemLookUpEdit.NullText = "";
            this.memoryRepositoryItemLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.memoryRepositoryItemLookUpEdit.ShowFooter = false;
            this.memoryRepositoryItemLookUpEdit.ShowHeader = false;
            this.memoryRepositoryItemLookUpEdit.ValueMember = ResourceStrings.DecryptString("", 61663);
            this.memoryRepositoryItemLookUpEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.memoryGridControlItem_ButtonClick);
            // 
            // Column_LngItemValue
            // 
            this.Column_LngItemValue.AppearanceHeader.Options.UseTextOptions = true;
            this.Column_LngItemValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Column_LngItemValue.Caption = ResourceStrings.DecryptString("", 62788);
            this.Column_LngItemValue.FieldName = ResourceStrings.DecryptString("", 59415);
            this.Column_LngItemValue.Name = ResourceStrings.DecryptString("", 60515);
            this.Column_LngItemValue.Visible = true;
            this.Column_LngItemValue.VisibleIndex = 1;
            // 
            // textEdit_DefaultSubCaption
            // 
            this.textEdit_DefaultSubCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_DefaultSubCaption.Enabled = false;
            this.textEdit_DefaultSubCaption.Location = new System.Drawing.Point(25, 84);
            this.textEdit_DefaultSubCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.textEdit_DefaultSubCaption.Name = ResourceStrings.DecryptString("", 62801);
            this.textEdit_DefaultSubCaption.Properties.ReadOnly = true;
            this.textEdit_DefaultSubCaption.Size = new System.Drawing.Size(438, 20);
            this.textEdit_DefaultSubCaption.TabIndex = 3;
            // 
            // checkBox_UseDefaultSubBaption
            // 
            this.checkBox_UseDefaultSubBaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_UseDefaultSubBaption.Location = new System.Drawing.Point(9, 61);
            this.checkBox_UseDefaultSubBaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.checkBox_UseDefaultSubBaption.Name = ResourceStrings.DecryptString("", 57380);
            this.checkBox_UseDefaultSubBaption.Properties.Caption = "";
            this.checkBox_UseDefaultSubBaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkBox_UseDefaultSubBaption.Properties.RadioGroupIndex = 0;
            this.checkBox_UseDefaultSubBaption.Size = new System.Drawing.Size(454, 20);
            this.checkBox_UseDefaultSubBaption.TabIndex = 2;
            this.checkBox_UseDefaultSubBaption.TabStop = false;
            this.checkBox_UseDefaultSubBaption.CheckedChanged += new System.EventHandler(this.checkBox_UseDefaultSubBaption_CheckedChanged);
            // 
            // ConstructorEditCaptionForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(472, 358);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.grid_Translates);
            this.Controls.Add(this.button_MoreView);
            this.Controls.Add(this.textEdit_IndividualCaption);
            this.Controls.Add(this.checkBox_UseIndividualCaption);
            this.Controls.Add(this.textEdit_DefaultSubCaption);
            this.Controls.Add(this.checkBox_UseDefaultSubBaption);
            this.Controls.Add(this.textEdit_DefaultCaption);
            this.Controls.Add(this.checkBox_UseDefaultCaption);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(474, 340);
            this.Name = ResourceStrings.DecryptString("", 58307);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = ResourceStrings.DecryptString("", 62331);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form_FormClosed);
            this.Load += new System.EventHandler(this.getNewMultiCaptionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseDefaultCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseIndividualCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DefaultCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_IndividualCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Translates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoryGridControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Translate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoryRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DefaultSubCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_UseDefaultSubBaption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkBox_UseDefaultCaption;
        private DevExpress.XtraEditors.CheckEdit checkBox_UseIndividualCaption;
        private DevExpress.XtraEditors.TextEdit textEdit_DefaultCaption;
        private DevExpress.XtraEditors.TextEdit textEdit_IndividualCaption;
        private DevExpress.XtraEditors.SimpleButton button_Cancel;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.SimpleButton button_MoreView;
        private DevExpress.XtraGrid.GridControl grid_Translates;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_Translate;
        private DevExpress.XtraGrid.Columns.GridColumn Column_LngItemLng;
        private DevExpress.XtraGrid.Columns.GridColumn Column_LngItemValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit memoryRepositoryItemLookUpEdit;
        private System.Windows.Forms.BindingSource memoryGridControlItem;
        private DevExpress.XtraEditors.TextEdit textEdit_DefaultSubCaption;
        private DevExpress.XtraEditors.CheckEdit checkBox_UseDefaultSubBaption;
    }
}

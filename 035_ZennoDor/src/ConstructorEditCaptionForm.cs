/*
 * Shows a dialog for editing a MultiCaption: radio buttons pick the default caption, the default
 * sub caption (only when headerDesignMode is set) or an individual caption, and a grid edits
 * per-language translations. Load lays out the form from the shared Configuration state, fills the
 * editors from caption and builds the language list for the lookup. While the dialog is open,
 * edits stay in the controls and in languagesList. On close the bounds are saved, and only an OK
 * result copies the changes into caption through CheckUpdateCaption, which also sets result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor
{
    public partial class ConstructorEditCaptionForm : XtraForm
    {
        /// <summary>
        /// Rows bound to the translation grid, filled from caption.TranslateTable in LoadFormData;
        /// validation, row deletion and CheckUpdateCaption all read this list, and row handles are
        /// used as indices into it.
        /// </summary>
        private List<LngItem> languagesList = new List<LngItem>();
        /// <summary>
        /// Must be set before the form loads: it decides whether the sub caption controls are shown
        /// and whether UseDefaultSubCaption is read and written.
        /// </summary>
        public bool headerDesignMode = false;


        /// <summary>
        /// Must be assigned before the form is shown, because Load dereferences it; it is changed
        /// in place only when the dialog closes with OK.
        /// </summary>
        internal MultiCaption caption;
        /// <summary>
        /// True only after an OK close that changed at least one value in caption.
        /// </summary>
        internal bool result = false;
        /// <summary>
        /// Minimum and maximum sizes for the short view; both share one height, so in that view
        /// only the width can be resized.
        /// </summary>
        private Size shortFormSize, shortFormSize2;
        private Size longFormSize, longFormSize2;
        /// <summary>
        /// Height of the full view, remembered while the short view hides the grid and restored
        /// when the grid is shown again.
        /// </summary>
        private int longFormHeight = 0;
        [Translatable]
        public string str_GroupNameByDefault = "Группа по умолчанию";
        [Translatable]
        public string str_ParameterNameByDefault = "Параметр по умолчанию";
        [Translatable]
        public string str_LessViewButtonText = "<< Меньше...";
        [Translatable]
        public string str_MoreViewButtonText = "Еще >>";
        [Translatable]
        public string str_DuplicatedLanguageError = "Повторяющийся код языка!";

        public ConstructorEditCaptionForm()
        {
            InitializeComponent();
        }

        private void ConstructorEditCaptionForm_Load(object sender, EventArgs e)
        {
            if (headerDesignMode)
            {
                checkUseIndividualCaption.Text = str_GroupNameByDefault;
                checkUseCaptionForSubs.Text = str_ParameterNameByDefault;
            }
            else
            {
                checkUseCaptionForSubs.Visible = false;
                textBoxGroupCaptionForSubs.Visible = false;
                // Height freed by hiding the sub caption row; at designer sizes it is 19 + 4 + 20
                // + 9 = 52 pixels, so the later controls move up by 52 and the grid grows by 52.
                int nn = checkUseCaptionForSubs.Height + checkUseCaptionForSubs.Margin.Bottom + textBoxGroupCaptionForSubs.Height + textBoxGroupCaptionForSubs.Margin.Bottom;

                checkIndividualCaption.Top -= nn;
                textBoxIndividualCaption.Top -= nn;
                button_viewChange.Top -= nn;
                gridControlLanguages.SetBounds(gridControlLanguages.Left, gridControlLanguages.Top - nn, gridControlLanguages.Width, gridControlLanguages.Height + nn);
            }

            // Saved bounds always hold the full-view height (see SaveFormSettings), so the heights
            // computed below start from the full layout.
            if (!Configuration.formLocation.IsEmpty)
            {
                Bounds = Configuration.formLocation;
            }

            longFormSize = new Size(MinimumSize.Width, MinimumSize.Height);
            longFormSize2 = new Size(MaximumSize.Width, MaximumSize.Height);

            // The short view is the current height minus the grid and its bottom margin (120 + 9
            // at designer size).
            int shortHeight = Height - gridControlLanguages.Height - gridControlLanguages.Margin.Bottom;
            shortFormSize = new Size(MinimumSize.Width, shortHeight);
            shortFormSize2 = new Size(MaximumSize.Width, shortHeight);
            longFormHeight = Height;
            switch (Configuration.formViewMode)
            {
                case FormViewMode.Short:
                    button_viewChange.Text = str_MoreViewButtonText;
                    gridControlLanguages.Visible = false;
                    MinimumSize = shortFormSize;
                    MaximumSize = shortFormSize2;
                    break;
                case FormViewMode.Full:
                    button_viewChange.Text = str_LessViewButtonText;
                    break;
            }
            ResumeLayout();

            // Runs before the lookup is built; by then caption must be set and headerDesignMode
            // already decided.
            LoadFormData(caption);

            // Offered languages are the configured codes plus any code already present in the
            // caption's table, so existing rows always have a matching lookup item; DropDownRows
            // equal to the count shows the whole list without scrolling.
            List<LngItem> languages = (Configuration.AvailiableLanguageCodes ?? new string[0]).Select(x => new LngItem { LanguageCode = x, Name = x }).ToList();
            if (caption.TranslateTable != null)
            {
                foreach (string lang in caption.TranslateTable.Keys)
                {
                    if (languages.All(li => li.LanguageCode != lang))
                    {
                        languages.Add(new LngItem { LanguageCode = lang, Name = lang });
                    }
                }
            }
            repositoryItemLookUpEdit1.DataSource = languages.ToArray();
            repositoryItemLookUpEdit1.DropDownRows = languages.Count;
        }

        private void LoadFormData(MultiCaption caption)
        {
            textBoxGroupCaptionDefault.Text = caption.DefaultCaption;
            textBoxIndividualCaption.Text = caption.IndividualCaption;
            if (caption.UseIndividualCaption)
            {
                checkIndividualCaption.Checked = true;
            }
            else
            {
                (headerDesignMode && caption.UseDefaultSubCaption ? checkUseCaptionForSubs : checkUseIndividualCaption).Checked = true;
            }
            if (headerDesignMode)
            {
                textBoxGroupCaptionForSubs.Text = caption.DefaultSubCaption;
            }
            if (caption.TranslateTable != null)
            {
                foreach (var kvp in caption.TranslateTable)
                {
                    languagesList.Add(new LngItem { LanguageCode = kvp.Key, Name = kvp.Value });
                }
            }
            bindingSource1.DataSource = languagesList;
        }

        private void button_viewChange_Click(object sender, EventArgs e)
        {
            // The view mode lives in Configuration, so the choice carries over to the next time
            // the dialog is opened.
            switch (Configuration.formViewMode)
            {
                case FormViewMode.Short:
                    Configuration.formViewMode = FormViewMode.Full;
                    button_viewChange.Text = str_LessViewButtonText;
                    gridControlLanguages.Visible = true;

                    MinimumSize = longFormSize;
                    MaximumSize = longFormSize2;
                    Height = longFormHeight;
                    Bounds = CalcBounds.ToScreenBounds(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
                    break;
                case FormViewMode.Full:
                    Configuration.formViewMode = FormViewMode.Short;
                    button_viewChange.Text = str_MoreViewButtonText;
                    gridControlLanguages.Visible = false;

                    // Stores the current height before shrinking, so expanding again brings back
                    // the height the user last had.
                    longFormHeight = Height;
                    MinimumSize = shortFormSize;
                    MaximumSize = shortFormSize2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// All three radios share RadioGroupIndex 0, so these handlers also run when a radio is
        /// cleared, which disables the editor it owns.
        /// </summary>
        private void checkUseIndividualCaption_CheckedChanged(object sender, EventArgs e)
        {
            textBoxGroupCaptionDefault.Enabled = checkUseIndividualCaption.Checked;
        }
        private void checkUseCaptionForSubs_CheckedChanged(object sender, EventArgs e)
        {
            textBoxGroupCaptionForSubs.Enabled = checkUseCaptionForSubs.Checked;
        }
        private void checkIndividualCaption_CheckedChanged(object sender, EventArgs e)
        {
            textBoxIndividualCaption.Enabled = checkIndividualCaption.Checked;
            gridControlLanguages.Enabled = checkIndividualCaption.Checked;
        }

        private void gridViewLanguages_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView lv = (GridView)sender;

            // Only language codes are checked for duplicates. The focused row handle is compared
            // with list indices, which holds because sorting and grouping are turned off; the new
            // item row has a negative handle, so it is compared with every row.
            if (lv.FocusedColumn.FieldName == nameof(LngItem.LanguageCode))
            {
                string lc = e.Value != null ? e.Value.ToString() : null;
                bool duplicated = false;
                for (int i = 0; i < languagesList.Count; ++i)
                {
                    if (i != lv.FocusedRowHandle)
                    {
                        if (languagesList[i].LanguageCode == lc)
                        {
                            duplicated = true;
                            break;
                        }
                    }
                }

                if (duplicated)
                {
                    e.Valid = false;
                    e.ErrorText = str_DuplicatedLanguageError;
                }
            }
        }
        private void gridView1_RowAllowing(object sender, RowAllowEventArgs e)
        {
            GridView lv = (GridView)sender;

            LngItem item = (LngItem)lv.GetRow(e.RowHandle);

            if (item is null)
            {
                return;
            }

            // Stops the user from leaving a row whose language code is blank and reopens its code
            // editor; a handle with no data row is let through.
            if (string.IsNullOrWhiteSpace(item.LanguageCode))
            {
                lv.FocusedColumn = colLC;
                lv.ShowEditor();
                e.Allow = false;
            }
        }

        private void SaveFormSettings()
        {
            Configuration.formLocation = Bounds;
            // In the short view the saved height is replaced with the full height, so the saved
            // bounds always describe the full layout.
            if (Configuration.formViewMode == FormViewMode.Short) Configuration.formLocation.Height = longFormHeight;
        }

        private void ConstructorEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveFormSettings();
            // Closing by any path other than OK leaves caption untouched and result false.
            result = false;
            if (DialogResult == DialogResult.OK)
            {
                result = CheckUpdateCaption(caption);
            }
        }

        private bool CheckUpdateCaption(MultiCaption caption)
        {
            // DefaultCaption and DefaultSubCaption are only displayed, so they are never written
            // back here.
            bool hasChanges = false;

            if (caption.UseIndividualCaption != checkIndividualCaption.Checked)
            {
                caption.UseIndividualCaption = checkIndividualCaption.Checked;
                hasChanges = true;
            }
            if (headerDesignMode && caption.UseDefaultSubCaption != checkUseCaptionForSubs.Checked)
            {
                caption.UseDefaultSubCaption = checkUseCaptionForSubs.Checked;
                hasChanges = true;
            }
            if (caption.IndividualCaption != textBoxIndividualCaption.Text)
            {
                caption.IndividualCaption = textBoxIndividualCaption.Text;
                hasChanges = true;
            }

            // Rows with blank codes are skipped, and a later row with the same code replaces an
            // earlier one; the table stays null when no row is left, so a caption that had no
            // table and still has no rows counts as unchanged.
            SortedDictionary<string, string> newTranslateTable = null;
            foreach (LngItem item in languagesList)
            {
                if (string.IsNullOrWhiteSpace(item.LanguageCode))
                {
                    continue;
                }
                if (newTranslateTable == null)
                {
                    newTranslateTable = new SortedDictionary<string, string>();
                }
                newTranslateTable[item.LanguageCode] = item.Name;
            }

            bool diffTable = false;

            // Tables are compared pair by pair in enumeration order. For example, old {de:A, en:B}
            // and new {de:A, en:C} differ at index 1, while a count of 2 against 1 counts as a
            // change without comparing any pairs.
            int n1 = caption.TranslateTable == null ? 0 : caption.TranslateTable.Count;
            int n2 = newTranslateTable == null ? 0 : newTranslateTable.Count;
            if (n1 == n2)
            {
                for (int i = 0; i < n2; ++i)
                {
                    var p1 = caption.TranslateTable.ElementAt(i);
                    var p2 = newTranslateTable.ElementAt(i);

                    if (!string.Equals(p1.Key, p2.Key) || !string.Equals(p1.Value, p2.Value))
                    {
                        diffTable = true;
                        break;
                    }
                }
            }
            else
            {
                diffTable = true;
            }

            if (diffTable)
            {
                caption.TranslateTable = newTranslateTable;
                hasChanges = true;
            }
            return hasChanges;
        }

        private void _keyDownEvent(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Insert:
                    gridView1.AddNewRow();
                    // Moves focus to the handle for list index languagesList.Count, the position
                    // just past the rows that existed before the insert.
                    gridView1.FocusedRowHandle = gridView1.GetRowHandle(languagesList.Count);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // The open editor is closed first so that a pending value is saved before rows
                    // are removed.
                    gridView1.CloseEditor();
                    int cr = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);
                    int[] ra = gridView1.GetSelectedRows();
                    // Deletes from the last selected row back to the first so the handles still to
                    // be deleted stay valid. cr follows the focused item: with five rows, focus on
                    // 3 and rows 1 and 3 selected, cr stays 3 and then drops to 2, which is where
                    // the former row 4 now sits.
                    for (int i = ra.Length - 1; i >= 0; --i)
                    {
                        int r = ra[i];
                        if (gridView1.GetDataSourceRowIndex(r) < cr)
                        {
                            --cr;
                        }
                        gridView1.DeleteRow(r);
                    }

                    // Clamps focus to the last remaining row; if the list is now empty, cr becomes
                    // -1.
                    if (cr >= languagesList.Count) cr = languagesList.Count - 1;
                    gridView1.FocusedRowHandle = gridView1.GetRowHandle(cr);
                    gridView1.SelectRow(gridView1.FocusedRowHandle);

                    gridView1.RefreshData();
                    e.Handled = true;
                    break;
            }
        }

        private void repositoryItemLookUpEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GridView view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
            // Passes the kind of the pressed lookup button, Combo or Plus, to
            // GridViewHelper.DeleteRow, together with the focused view of the grid that hosts the
            // editor.
            GridViewHelper.DeleteRow(view, e.Button.Kind, null);
        }

        private void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            BindingSource b = ((GridView)sender).GridControl.DataSource as BindingSource;
            if (b == null)
            {
                return;
            }

            LngItem[] colors = repositoryItemLookUpEdit1.DataSource as LngItem[];
            List<LngItem> b2 = b.List as List<LngItem>;
            // Hides the new item row once there are as many rows as lookup languages; for example,
            // with 3 languages and 3 rows no new row can be added.
            gridView1.OptionsView.NewItemRowPosition = b2.Count < colors.Length ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
        }
    }
}

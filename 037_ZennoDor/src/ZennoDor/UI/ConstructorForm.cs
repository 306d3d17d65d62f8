/*
 * Handles the constructor window's events: it paints the module tree's cells, opens the tree's
 * context menu, validates and filters the installed-module grid, and writes edits into the current
 * scheme. Most edit handlers write into globalSettings.CurrentScheme and then call
 * AppBootstrap.ApplySchemeChanges, so each change takes effect at once. The caption text box and
 * the caption dialog both work on the scheme's Caption. The scheme lookup is rebound only when
 * isDirty is set, and the flag is cleared afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        #region Methods

        /// <summary>
        /// Nodes without a Tag are left alone. An unselected node whose ImageIndex is 2 gets
        /// controlBackColor. In decoratedColumn, non-empty text is wrapped between two resource
        /// strings, and empty text stays as it is.
        /// </summary>
        private void DecorateTreeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var f = e.Node;
            var nodeTag = f == null ? null : f.Tag;
            if (nodeTag is null)
                return;
            if (e.Node.ImageIndex == 2 && !e.Node.Selected)
                e.Appearance.BackColor = controlBackColor;
            if (e.Column == decoratedColumn)
            {
                if (!string.IsNullOrEmpty(e.CellText))
                    e.CellText = ResourceStrings.Decrypt("", 59913) + e.CellText + ResourceStrings.Decrypt("", 62695);
            }
        }

        /// <summary>
        /// Draws a rounded, tinted highlight behind non-empty text and sets Handled so the default
        /// painting is skipped. Empty cells fall back to the default drawing.
        /// </summary>
        private void PaintNodeCellBackground(CustomDrawNodeCellEventArgs e)
        {
            if (string.IsNullOrEmpty(e.CellText))
                return;
            e.Handled = true;
            var r = e.Bounds;
            // Insets the highlight by 2 px on the left, top and bottom and by 4 px on the right.
            // For example, bounds at X=0 with width 100 give X=2 and width 94, so the right edge
            // sits at 96.
            r.X += 2;
            r.Width -= 6;
            r.Y += 2;
            r.Height -= 4;
            // The highlight color comes from a skin color passed through GetAverageColor with the
            // cell's fore color and a factor of 0.7.
            var color = CommonSkins.GetSkin(moduleTree.LookAndFeel).Colors[ResourceStrings.Decrypt("", 62978)].GetAverageColor(e.Appearance.GetForeColor(), 0.7f);
            var g = e.EditViewInfo.ContentRect;
            g.Width -= 1;
            GraphicsPath graphicsPath = r.GetRoundedRectangle(100f);
            try
            {
                var cache = e.Cache;
                cache.SmoothingMode = SmoothingMode.HighQuality;
                // The whole cell is filled with the back brush first so nothing shows around the
                // rounded corners; the highlight and then the text are drawn on top.
                cache.FillRectangle(e.Appearance.GetBackBrush(cache, e.Bounds), e.Bounds);
                cache.FillPath(new SolidBrush(color), graphicsPath);
                cache.DrawString(e.CellText, e.Appearance.Font, e.Appearance.GetForeBrush(cache), g, e.Appearance.GetStringFormat());
            }
            finally
            {
                // The path is disposed in finally, so it is released even if drawing throws.
                if (graphicsPath != null)
                    ((IDisposable)graphicsPath).Dispose();
            }
        }

        /// <summary>
        /// Reacts only to right clicks while the tree is in the Regular state. The menu opens only
        /// for four hit-test kinds, and any other hit is ignored.
        /// </summary>
        private void ShowTreeContextMenu(object sender, MouseEventArgs e)
        {
            var moduleTree = (TreeList)sender;
            if (e.Button != MouseButtons.Right || moduleTree.State != TreeListState.Regular)
                return;
            var hitInfo = moduleTree.CalcHitInfo(e.Location);
            switch (hitInfo.HitInfoType)
            {
                case (HitInfoType)1:
                case (HitInfoType)12:
                case (HitInfoType)13:
                case (HitInfoType)15:
                    // ShowPopup is given screen coordinates, so the click point is converted from
                    // tree coordinates.
                    contextMenu.ShowPopup(moduleTree.PointToScreen(e.Location));
                    break;
            }
        }

        /// <summary>
        /// Every activation opens the options for ElementType.Scheme unless isEditingLocked is set.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            if (isEditingLocked)
                return;
            OpenOptionsForm(ElementType.Scheme);
        }

        private void OnFocusedModuleChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SelectFocusedModule(false);
        }

        /// <summary>
        /// Checks only edits in nameColumn2. The format check runs first, so an invalid name
        /// reports that error rather than the duplicate error. A null value is passed on as a null
        /// name.
        /// </summary>
        private void ValidateModuleName(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var modules = (GridView)sender;
            if (modules.FocusedColumn != nameColumn2)
                return;
            var module = (InstalledModule)modules.GetRow(modules.FocusedRowHandle);
            string name = e.Value != null ? e.Value.ToString() : null;
            if (!globalSettings.IsModuleNameCorrect(name))
            {
                e.Valid = false;
                e.ErrorText = str_InvalidModuleNameError;
                return;
            }
            // The focused row's module is passed along with the name to the uniqueness check.
            if (!globalSettings.IsModuleNameUnique(name, module))
            {
                e.Valid = false;
                e.ErrorText = str_SameModuleNameError;
            }
        }

        /// <summary>
        /// e.ListSourceRow indexes installedModules directly, so the grid's rows must be in the
        /// same order as that list.
        /// </summary>
        private void FilterModuleRows(object sender, RowFilterEventArgs e)
        {
            var obj = globalSettings.installedModules[e.ListSourceRow];
            e.Visible = IsVisibleModule(obj);
            e.Handled = true;
        }

        /// <summary>
        /// Only modules of type None or DrawerAttached are shown.
        /// </summary>
        private bool IsVisibleModule(InstalledModule moduleInfo)
        {
            return moduleInfo.ModuleInfo.moduleType == ModuleType.None || moduleInfo.ModuleInfo.moduleType == ModuleType.DrawerAttached;
        }

        /// <summary>
        /// Sets the button editor's read-only state each time the event fires; it never cancels the
        /// event.
        /// </summary>
        private void UpdateReadOnlyState(object sender, CancelEventArgs e)
        {
            GridView moduleItemsGrid = (GridView)sender;
            moduleButtonEdit.ReadOnly = IsModuleReadOnly(moduleItemsGrid, moduleItemsGrid.FocusedRowHandle);
        }

        private void EditFocusedModule(object sender, ButtonPressedEventArgs e)
        {
            ModulePanelProps moduleProps = (ModulePanelProps)moduleGrid2.GetFocusedRow();
            if (moduleProps != null)
                EditCaption(moduleProps);
        }

        /// <summary>
        /// Enter opens the caption editor for the focused row. The key is marked handled even when
        /// no row is focused.
        /// </summary>
        private void OnModuleGridKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ModulePanelProps moduleAvailableModel = (ModulePanelProps)moduleGrid2.GetFocusedRow();
                    if (moduleAvailableModel != null)
                        EditCaption(moduleAvailableModel);
                    e.Handled = true;
                    break;
            }
        }

        private void OnCaptionTextChanged(object sender, EventArgs e)
        {
            // Comparing first means text equal to the current caption is neither written back nor
            // applied again.
            bool modifyingCaption = globalSettings.CurrentScheme.Caption != captionEdit.Text;
            if (!modifyingCaption)
                return;
            globalSettings.CurrentScheme.Caption = captionEdit.Text;
            AppBootstrap.ApplySchemeChanges();
        }

        /// <summary>
        /// The dialog edits the current scheme directly through multiCaption, and the form reacts
        /// only if the dialog reports it was modified.
        /// </summary>
        private void EditSchemeCaption(object sender, ButtonPressedEventArgs e)
        {
            var childForm2 = new ConstructorEditCaptionForm
            {
                RightToLeft = this.RightToLeft
            };
            childForm2.TranslateForm();
            childForm2.multiCaption = globalSettings.CurrentScheme;
            childForm2.ShowDialog(this);
            if (!childForm2.modified)
                return;
            // The handler is detached so that setting Text does not run OnCaptionTextChanged; the
            // changes are applied once, explicitly, below.
            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = globalSettings.CurrentScheme.Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;
            AppBootstrap.ApplySchemeChanges();
        }

        private void RefreshSchemeLookUp(object sender, CancelEventArgs e)
        {
            if (!isDirty)
                return;
            schemeLookUp.Properties.BeginUpdate();
            // Clearing DataSource first forces a rebind even when the same list object is assigned
            // again.
            schemeLookUp.Properties.DataSource = null;
            schemeLookUp.Properties.DataSource = globalSettings.includedSchemes;
            schemeLookUp.Properties.EndUpdate();
            isDirty = false;
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            ApplySettingsAsync();
        }

        private void ExportModulesToHtml(object sender, ItemClickEventArgs e)
        {
            // The path is built from the temporary folder, two resource strings and the
            // lower-cased language, so each export overwrites the file for that language.
            string fileName = ZennoDor.Classes.GlobalSettings.temporaryFolder + ResourceStrings.Decrypt("", 59737) + globalSettings.Lang.ToLower() + ResourceStrings.Decrypt("", 62218);
            // The flag is true when the main window is not right-to-left. Write errors are outside
            // the try below, so they propagate.
            File.WriteAllText(fileName, ToHtmlExtenders.ToHtmlTable(GlobalSettingsConstructor.availableModules, AppBootstrap.MainWindow.RightToLeft == System.Windows.Forms.RightToLeft.No, arr_AvModulesHeaders, str_BuiltInModules));
            try
            {
                // Opens the file with its associated application; any failure is logged and not
                // rethrown.
                Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                ZennoDor.Classes.GlobalSettings.LogError(ex.Message);
            }
        }

        private void OnForceUpdateToggled(object sender, EventArgs e)
        {
            // Assumes the sender is a CheckEdit and copies its checked state into the scheme.
            globalSettings.CurrentScheme.ForceUpdate = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
            AppBootstrap.ApplySchemeChanges();
        }

        #endregion
    }
}

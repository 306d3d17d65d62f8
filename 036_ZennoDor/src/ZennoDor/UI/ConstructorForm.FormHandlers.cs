/*
 * Handles the constructor form's life cycle and the events of its module tree and grids. On load
 * it builds module entries, loads icon sets that match the current skin, restores the saved window
 * layout, turns on each installed module's controls and binds the grids, with the module row
 * selected last. When the skin or style changes, the icons are rebuilt and the links redrawn.
 * Selecting a tree node fills the detail fields and enables the action button, which a click or
 * Enter then runs. On close, the modules' controls are turned off and the tree nodes are detached
 * from the shared module list.
 */
using GlobalSettingsConstructor = ZennoDor.UI.Classes.GlobalSettingsConstructor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Classes;
using ZennoDor.Controls;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace ZennoDor.UI;
// the program's modules here are 036's (the core InstalledModule of the enclosing namespace would win over a file-level alias)
using InstalledModule = ZennoDor.UI.Classes.InstalledModule;

/// <inheritdoc />
public partial class ConstructorForm : XtraForm
{
    /// <summary>
    /// Builds a lookup editor for a linked property that stores an item's Id and shows its Name,
    /// with two popup columns that show the Name and Display fields. The editor's Name joins
    /// "luci", the property name and a string from ResourceStrings.
    /// </summary>
    private static RepositoryItemLookUpEdit CreatePropertyLookUpEdit(PropertyLinkInfo e)
    {
        RepositoryItemLookUpEdit repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();

        RepositoryItemLookUpEdit repositoryItemLookUpEdit = repositoryItemLookUpEdit1;

        ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit).BeginInit();
        repositoryItemLookUpEdit.ValueMember = "Id";
        repositoryItemLookUpEdit.AutoHeight = false;
        repositoryItemLookUpEdit.Name = "luci" + e.Property.Name + ResourceStrings.DecryptString("", 62376);
        repositoryItemLookUpEdit.DisplayMember = "Name";
        repositoryItemLookUpEdit.PopupSizeable = false;
        repositoryItemLookUpEdit.PopupFormMinSize = new Size(200, 10);
        repositoryItemLookUpEdit.ShowFooter = false;
        repositoryItemLookUpEdit.SuppressMouseEventOnOuterMouseClick = false;
        repositoryItemLookUpEdit.NullText = string.Empty;
        repositoryItemLookUpEdit.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
        // Each column is constructed with "Id", but the initializer runs after the constructor, so
        // FieldName ends up as Name for the first column and Display for the second.
        repositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[]
            { new LookUpColumnInfo("Id", "Код|enId") { FieldName = "Name" }, new LookUpColumnInfo("Id", "Наименование|enCaption") { FieldName = "Display" } });
        ((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit).EndInit();

        return repositoryItemLookUpEdit;
    }

    private void HandleFormLoad(object sender, EventArgs e)
    {
        // Module entries are built before anything else, because the module tree and the grids
        // read them later in this handler.
        BuildModuleEntries();

        // The icon sets are derived from the skin's Window color, so they must exist before the
        // grids and links that use them are bound.
        AppBootstrap.LoadColorIconSets(
            CommonSkins.GetSkin(installedModulesGrid.LookAndFeel).Colors[CommonColors.Window],
            out linkedByIconsPrimary,
            out linkedByIconsSecondary,
            out groupIconsLarge,
            out groupIconsSmall,
            out linkIconsLarge,
            out linkIconsSmall,
            out linkToSecondaryIcons,
            out linkToStateIcons
        );

        // The saved bounds and window state are applied only when bounds were stored. An empty
        // rectangle leaves the form's default placement.
        if (!ConstructorSettings.Bounds.IsEmpty)
        {
            Bounds = ConstructorSettings.Bounds;
            WindowState = (System.Windows.Forms.FormWindowState)ConstructorSettings.WindowState;
        }
        propertiesTabs.SelectedTabPageIndex = ConstructorSettings.ModulePropertiesTabIndex;

        foreach (InstalledModule installedModule in globalSettings.installedModules)
        {
            // Passing true turns each installed module's controls on. HandleFormClosed calls the
            // same method with false.
            AppBootstrap.UpdateModuleControls(installedModule, true);
        }

        UpdateOverlayColor(classTree.LookAndFeel);

        // Only classTree's style change is wired here. That handler casts its sender to
        // UserLookAndFeel, so it must only be attached to a look-and-feel object.
        classTree.LookAndFeel.StyleChanged += HandleStyleChanged;
        PopulateModuleTree();
        // The data sources are set after the tree is populated. SelectModuleRow runs last so that
        // it finds rows in the bound grid.
        installedModulesGrid.DataSource = globalSettings.installedModules;
        moduleLinksGrid.DataSource = moduleLinks;
        modulePanelPropsGrid.DataSource = modulePanelProps;
        SelectModuleRow();
    }

    /// <summary>
    /// Keeps the focused module row inside the visible part of the grid.
    /// </summary>
    private void ScrollToFocusedRow(object sender, EventArgs e)
    {
        modulesGridView.MakeRowVisible(modulesGridView.FocusedRowHandle);
    }

    /// <summary>
    /// Same icon reload as HandleStyleChanged, but without the overlay update. UpdateModuleLinks
    /// then redraws the links with the new icons.
    /// </summary>
    private void HandleSkinRefresh(object sender, EventArgs e)
    {
        AppBootstrap.LoadColorIconSets(
            CommonSkins.GetSkin(installedModulesGrid.LookAndFeel).Colors[CommonColors.Window],
            out linkedByIconsPrimary,
            out linkedByIconsSecondary,
            out groupIconsLarge,
            out groupIconsSmall,
            out linkIconsLarge,
            out linkIconsSmall,
            out linkToSecondaryIcons,
            out linkToStateIcons
        );

        UpdateModuleLinks();
    }

    private void HandleStyleChanged(object sender, EventArgs e)
    {
        AppBootstrap.LoadColorIconSets(
            CommonSkins.GetSkin(installedModulesGrid.LookAndFeel).Colors[CommonColors.Window],
            out linkedByIconsPrimary,
            out linkedByIconsSecondary,
            out groupIconsLarge,
            out groupIconsSmall,
            out linkIconsLarge,
            out linkIconsSmall,
            out linkToSecondaryIcons,
            out linkToStateIcons
        );

        UpdateModuleLinks();
        UpdateOverlayColor((UserLookAndFeel)sender);
    }

    private void HandleFormKeyDown(object sender, KeyEventArgs e)
    {
        // The handler detaches itself while it works and reattaches at the end. KeyDown events
        // raised during that time, for example while an options form is open, are not handled
        // again by this method.
        KeyDown -= HandleFormKeyDown;
        switch (e.KeyData)
        {
            case Keys.Control | Keys.O:
                OpenOptionsForm(ElementType.ThisElement);
                e.Handled = true;
                break;
            case Keys.Control | Keys.D:
                OpenOptionsForm(ElementType.BrotherElement);
                e.Handled = true;
                break;
            case Keys.Control | Keys.G:
                OpenOptionsForm(ElementType.ChildrenElement);
                e.Handled = true;
                break;
            case Keys.Control | Keys.R:
                OpenOptionsForm(ElementType.ParentElement);
                e.Handled = true;
                break;
            case Keys.Control | Keys.I:
                OpenOptionsForm(ElementType.InfoElement);
                e.Handled = true;
                break;
            case Keys.Control | Keys.S:
                // Saving happens only when the current scheme was modified. Either way, Ctrl+S
                // counts as handled.
                if (globalSettings.CurrentScheme.WasModified)
                {
                    globalSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Saving;
                    AppBootstrap.SaveCurrentScheme(globalSettings, SchemeSaveMode.Normal);
                    // After the save, the progress bar's Max is reset to 0 and its text set back
                    // to the ready string.
                    globalSettings.progressBar.Max = 0;
                    globalSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;
                }
                e.Handled = true;
                break;
            case Keys.Control | Keys.W:
                Close();
                e.Handled = true;
                break;
        }
        KeyDown += HandleFormKeyDown;
    }

    private void HandleFormClosed(object sender, FormClosedEventArgs e)
    {
        // The form's parameters are stored first, before the modules' controls are turned off.
        setParametersBeforeClosing();
        foreach (InstalledModule installedModule in globalSettings.installedModules)
        {
            AppBootstrap.UpdateModuleControls(installedModule, false);
        }

        // availableModules is static and outlives the form. Clearing each node's Tag and the
        // item's node reference stops them from pointing at this closed form's tree.
        foreach (var item in GlobalSettingsConstructor.availableModules.Where(f => f.node != null))
        {
            ((TreeListNode)item.node).Tag = null;
            item.node = null;
        }
    }

    private void HandleFocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
        object tag = e.Node.Tag;
        // A node without a Tag carries no ModuleClassInfo, so the fields are cleared and the
        // action is disabled.
        if (tag == null)
        {
            descriptionMemo.Text = string.Empty;
            assemblyLocationEdit.Text = string.Empty;
            nameEdit.Text = string.Empty;
            interfacesEdit.Text = string.Empty;
            buttonWasEnabled = false;
        }
        else
        {
            ModuleClassInfo moduleClassInfo = (ModuleClassInfo)tag;
            descriptionMemo.Text = moduleClassInfo.Description;
            assemblyLocationEdit.Text = moduleClassInfo.Assembly.Location;
            // The caret is moved to the end and scrolled into view, so the end of a long assembly
            // path or type name is what shows.
            assemblyLocationEdit.SelectionStart = assemblyLocationEdit.Text.Length;
            assemblyLocationEdit.ScrollToCaret();
            nameEdit.Text = moduleClassInfo.TypeFullName;
            nameEdit.SelectionStart = nameEdit.Text.Length;
            nameEdit.ScrollToCaret();
            interfacesEdit.Text = moduleClassInfo.Type.getInterfacesList();

            buttonWasEnabled = true;
        }

        // buttonWasEnabled keeps the node's own eligibility, so the button can be re-enabled once
        // isBusy clears.
        actionButton.Enabled = buttonWasEnabled && !isBusy;
    }

    private void HandleSelectionButtonClick(object sender, EventArgs e)
    {
        // The guard is checked again here because the Enter key in HandleKeyPress reaches the same
        // action without the button.
        bool AllowUpdateDetailFields2 = buttonWasEnabled;
        if (!AllowUpdateDetailFields2 || isBusy)
        {
            return;
        }

        RunVoidAsyncAction();
    }

    private void HandleKeyPress(object sender, KeyPressEventArgs e)
    {
        bool AllowUpdateDetailFields2 = buttonWasEnabled;
        if (!AllowUpdateDetailFields2 || isBusy)
        {
            return;
        }

        // Only Enter ('\r') runs the action. It is marked handled so the key has no further
        // effect.
        if (e.KeyChar == '\r')
        {
            RunVoidAsyncAction();
            e.Handled = true;
        }
    }

    private void HandleCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
    {
        TreeListNode node = e.Node;

        if (node != null)
        {
            // Nodes without a Tag keep their default drawing.
            if (node.Tag == null)
            {
                return;
            }

            // Nodes whose ImageIndex is 2 get highlightColor as background, but only while not
            // selected, so the selection color still shows.
            if (node.ImageIndex == 2)
            {
                if (!e.Node.Selected)
                {
                    e.Appearance.BackColor = highlightColor;
                }
            }

            if (e.Column == nameColumn2)
            {
                if (!string.IsNullOrEmpty(e.CellText))
                {
                    // In the nameColumn2 column, non-empty text is wrapped as "|en" + text + "|".
                    // Empty text is left unchanged.
                    e.CellText = "|en" + e.CellText + "|";
                }
            }
        }
    }

    private void PaintNodeCell(DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
    {
        // Empty text returns early without setting Handled, so the default cell drawing stays.
        if (string.IsNullOrEmpty(e.CellText))
        {
            return;
        }

        // Setting Handled replaces the default drawing with the steps below.
        e.Handled = true;

        Rectangle ClientRectangle = e.Bounds;

        // The rounded shape is inset from the cell. For example, 100×20 bounds give a 94×16 shape
        // starting 2 pixels right and 2 pixels down.
        ClientRectangle.X += 2;
        ClientRectangle.Width -= 6;
        ClientRectangle.Y += 2;
        ClientRectangle.Height -= 4;
        // The fill color is computed by mixedColor from the skin's Window color, the cell's
        // foreground color and a weight of 30.
        Color Activecolor = CommonSkins.GetSkin(classTree.LookAndFeel).Colors[CommonColors.Window].mixedColor(e.Appearance.GetForeColor(), 30);

        Rectangle stringNode = e.EditViewInfo.ContentRect;
        stringNode.Width -= 1;

        using (GraphicsPath path = GarraTix.UI.Extenders.GraphicsExtenders.GetRoundedRectangle(ClientRectangle, 100))
        {
            GraphicsCache g = e.Cache;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The drawing order matters: first the full cell background, then the rounded fill,
            // then the text on top in the content rectangle narrowed by one pixel.
            g.FillRectangle(e.Appearance.GetBackBrush(g, e.Bounds), e.Bounds);
            g.FillPath(new SolidBrush(Activecolor), path);
            g.DrawString(e.CellText, e.Appearance.Font, e.Appearance.GetForeBrush(g),
                stringNode,
                e.Appearance.GetStringFormat());
        }
    }
}

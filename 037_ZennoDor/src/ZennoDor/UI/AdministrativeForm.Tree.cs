/*
 * Drives the permission tree of the administrative form: it finishes background loads, shows the
 * selected module's control or an error panel, paints grouped permission cells by security level
 * and picks toolbar icons to match the skin. Module display is debounced. UpdateRefreshTimer
 * restarts a 300 ms timer, and its tick shows CurrentModule and records it as LastModule. Cell
 * painting reads FocusedRowPens, RowPens and RowBackColors by the SecurityLevel value, and
 * ApplyColorScheme recolors the focused pens when the skin changes.
 */
namespace ZennoDor.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Extenders;
using Timer = System.Windows.Forms.Timer;

public partial class AdministrativeForm
    : CustomSetupForm
{
    /// <summary>
    /// After a load, ApplySecurityLevelsAndSave runs once; if it returns true the rest is skipped.
    /// Otherwise every role's IsModified flag is cleared, the progress bar is reset, and the form
    /// closes if CanClose allows it.
    /// </summary>
    private void OnBackgroundWorkCompleted(object? sender, RunWorkerCompletedEventArgs? e)
    {
        if (this.IsLoading)
        {
            this.IsLoading = false;
            if (this.ApplySecurityLevelsAndSave())
                return;
        }

        SortedSet<RoleDefinition> roles = (SortedSet<RoleDefinition>) this.lookUpEdit.DataSource;
        // The data source is detached before the flags are cleared and reattached afterwards, so
        // the lookup binds again to the updated roles.
        this.lookUpEdit.DataSource = null;
        foreach (RoleDefinition role in roles)
            role.IsModified = false;
        this.lookUpEdit.DataSource = roles;
        AppBootstrap.Settings.progressBar.Max = 0;
        AppBootstrap.Settings.progressBar.Text = CommonFields.str_Ready;
        if (this.CanClose)
            this.Close();
    }

    private void OnFocusedNodeChanged(object? sender, FocusedNodeChangedEventArgs? e)
    {
        this.UpdateCommandState();
    }

    private void OnFocusedColumnChanged(object? sender, FocusedColumnChangedEventArgs? e)
    {
        this.UpdateCommandState();
    }

    /// <summary>
    /// Debounce: the first call creates and starts the timer, and later calls restart it. Calls at
    /// 0 ms and 200 ms therefore give a single tick at about 500 ms.
    /// </summary>
    private void UpdateRefreshTimer()
    {
        if (this.refreshTimer == null)
        {
            this.refreshTimer = new Timer();
            this.refreshTimer.Interval = 300;
            this.refreshTimer.Tick += this.OnRefreshTick;
            this.refreshTimer.Start();
            return;
        }

        this.refreshTimer.Stop();
        this.refreshTimer.Start();
    }

    /// <summary>
    /// Clearing the field makes the next UpdateRefreshTimer build a new timer.
    /// </summary>
    private void DisposeRefreshTimer()
    {
        if (this.refreshTimer == null)
            return;
        this.refreshTimer.Stop();
        this.refreshTimer.Tick -= this.OnRefreshTick;
        this.refreshTimer = null;
    }

    private void OnRefreshTick(object? sender, EventArgs? e)
    {
        // Dropping the timer first makes each tick one-shot.
        this.DisposeRefreshTimer();
        this.ShowModule(this.CurrentModule);
        this.LastModule = this.CurrentModule;
        this.progressPanel.Visible = false;
    }

    /// <summary>
    /// A null result shows the message label and hides an emptied panel. Otherwise the panel is
    /// cleared and filled with either the module's control or an error view built from its stored
    /// error text.
    /// </summary>
    private void ShowModule(ModuleLoadResult? module)
    {
        if (module == null)
        {
            this.messageLabel.Visible = true;
            this.bottomPanel.Visible = false;
            this.bottomPanel.Controls.Clear();
            return;
        }

        this.bottomPanel.Controls.Clear();
        ModuleControl moduleControl = module.Control;
        try
        {
            if (moduleControl != null)
            {
                this.bottomPanel.Controls.Add(moduleControl);
            }
            else
            {
                this.ShowException(module.ErrorMessage, module.ErrorStackTrace);
            }
        }
        catch (Exception ex)
        {
            moduleControl.Dispose();
            module.Control = null;
            this.bottomPanel.Controls.Remove(moduleControl);
            this.ShowException(ex.Message, ex.StackTrace);
            module.ErrorMessage = ex.Message;
            module.ErrorStackTrace = ex.StackTrace;
        }

        this.bottomPanel.Visible = true;
        this.messageLabel.Visible = false;
    }

    private void ShowException(string? message, string? details)
    {
        // Translated error view that fills the panel and follows the form's right-to-left setting.
        ExceptionControl ex = new ExceptionControl();
        TranslateExtendersUi.TranslateForm(ex);
        ex.MessageMemo.Text = message;
        ex.DetailsMemo.Text = details;
        ex.Dock = DockStyle.Fill;
        ex.RightToLeft = this.RightToLeft;
        this.bottomPanel.Controls.Add(ex);
    }

    private void OnCustomDrawNodeCell(object? sender, CustomDrawNodeCellEventArgs arg)
    {
        if (arg.CellValue == null)
            return;
        if (arg.Column == this.nameColumn)
            return;
        if (arg.Column == this.levelColumn)
            return;

        Rectangle lCellBounds = arg.Bounds;
        if (lCellBounds.IsEmpty ||
            arg.Graphics == null)
            return;

        TreeList treeList = (TreeList) sender;
        // Columns after the first two form groups of three, and the third column of each group
        // holds the SecurityLevel. For example, column 6 is in group 1 and reads its level from
        // column 2+3+2=7.
        int pCellGroup = (arg.Column.AbsoluteIndex - 2) / 3;
        object lType = arg.Node.GetValue(treeList.Columns[2 + pCellGroup * 3 + 2]);
        if (!(lType is SecurityLevel level))
            return;
        int levelIndex = (int) level;

        // The focused pen is used only when the node is focused and the focused column lies in the
        // same group.
        int zFocusedCellGroup = treeList.FocusedColumn != null
            ? (treeList.FocusedColumn.AbsoluteIndex - 2) / 3
            : -1;
        Pen lPen = arg.Node.Focused &&
                   pCellGroup == zFocusedCellGroup
            ? this.FocusedRowPens[levelIndex]
            : this.RowPens[levelIndex];

        // The -1 keeps the right and bottom lines inside the cell bounds.
        int lRight = arg.Bounds.Right - 1;
        int lBottom = arg.Bounds.Bottom - 1;
        // Position 0 gets a left edge, position 2 a right edge and position 1 only top and bottom
        // lines. Together the three cells look like one framed box. Column 6 gives (6-2)%3=1, a
        // middle cell.
        int cellColumn = (arg.Column.AbsoluteIndex - 2) % 3;
        if (cellColumn == 0)
        {
            arg.Graphics.DrawLine(lPen, arg.Bounds.Left, arg.Bounds.Top, arg.Bounds.Left, lBottom);
        }
        else if (cellColumn == 2)
        {
            arg.Graphics.DrawLine(lPen, lRight, arg.Bounds.Top, lRight, lBottom);
        }

        arg.Graphics.DrawLine(lPen, arg.Bounds.Left, arg.Bounds.Top, lRight, arg.Bounds.Top);
        arg.Graphics.DrawLine(lPen, arg.Bounds.Left, lBottom, lRight, lBottom);
        arg.Appearance.BackColor = this.RowBackColors[levelIndex];
    }

    private void ApplyColorScheme(UserLookAndFeel l)
    {
        // Grid row colors are used as they are only when the row text is white; otherwise the
        // common window colors are used.
        Skin skin = GridSkins.GetSkin(l);
        Color winTextColor = skin[GridSkins.SkinGridRow].Color.ForeColor;
        Color winColor = skin[GridSkins.SkinGridRow].Color.BackColor;
        if (winTextColor != Color.White)
        {
            Skin commonSkin = CommonSkins.GetSkin(l);
            winTextColor = commonSkin.Colors[CommonColors.WindowText];
            winColor = commonSkin.Colors[CommonColors.Window];
        }

        // A light background, with every channel at 128 or more, gives offset 0, and anything
        // darker gives 2. Window (240,240,240) gives saveItem index 6, while (30,30,30) gives 8.
        int lMode = winColor.R >= 128 &&
                    winColor.G >= 128 &&
                    winColor.B >= 128
            ? 0
            : 2;

        this.saveItem2.ImageIndex = 6 + lMode;
        this.refreshItem.ImageIndex = 10 + lMode;
        this.deleteItem.ImageIndex = 14 + lMode;
        this.exportItem.ImageIndex = 18 + lMode;
        this.importItem.ImageIndex = 22 + lMode;
        this.printItem.ImageIndex = 26 + lMode;

        // Each toolbar base index takes two consecutive indicator items, and both shift by the
        // same offset.
        this.indicatorEditor.Items[0].ImageIndex = 6 + lMode;
        this.indicatorEditor.Items[1].ImageIndex = 7 + lMode;
        this.indicatorEditor.Items[2].ImageIndex = 10 + lMode;
        this.indicatorEditor.Items[3].ImageIndex = 11 + lMode;
        this.indicatorEditor.Items[4].ImageIndex = 14 + lMode;
        this.indicatorEditor.Items[5].ImageIndex = 15 + lMode;
        this.indicatorEditor.Items[6].ImageIndex = 18 + lMode;
        this.indicatorEditor.Items[7].ImageIndex = 19 + lMode;
        this.indicatorEditor.Items[8].ImageIndex = 22 + lMode;
        this.indicatorEditor.Items[9].ImageIndex = 23 + lMode;
        this.indicatorEditor.Items[10].ImageIndex = 26 + lMode;
        this.indicatorEditor.Items[11].ImageIndex = 27 + lMode;

        // Only the focused pens for levels 0 to 2 are recolored, each an even mix of the text
        // color with red, orange or lime.
        this.FocusedRowPens[0].Color = ColorExtenders.mixedColor(winTextColor, Color.Red, 50);
        this.FocusedRowPens[1].Color = ColorExtenders.mixedColor(winTextColor, Color.Orange, 50);
        this.FocusedRowPens[2].Color = ColorExtenders.mixedColor(winTextColor, Color.Lime, 50);
    }

    private void OnFocusedNodeValidating(object? l, CancelEventArgs arg)
    {
        // Cancels the event when there is no focused node or column, or when the focused cell
        // holds null.
        TreeListNode lTmpTreeListNode = this.permissionTree.FocusedNode;
        if (lTmpTreeListNode != null &&
            this.permissionTree.FocusedColumn != null &&
            lTmpTreeListNode
                   .GetValue(this.permissionTree.FocusedColumn) != null)
            return;
        arg.Cancel = true;
    }

    private void OnTreeMouseMove(object? l, MouseEventArgs arg)
    {
        // Shows a hand cursor only over non-empty cells edited by imageEditor or levelEditor;
        // everywhere else the default cursor is restored.
        TreeListHitInfo lTmpTreeListHitInfo =
            this.permissionTree.CalcHitInfo(arg.Location);
        if (lTmpTreeListHitInfo != null &&
            lTmpTreeListHitInfo.Node != null &&
            lTmpTreeListHitInfo.Column != null &&
            (lTmpTreeListHitInfo.Column.ColumnEdit == this.imageEditor ||
             lTmpTreeListHitInfo.Column.ColumnEdit == this.levelEditor) &&
            lTmpTreeListHitInfo.Node.GetValue(lTmpTreeListHitInfo.Column) != null)
        {
            this.permissionTree.Cursor = Cursors.Hand;
            return;
        }

        this.permissionTree.Cursor = Cursors.Default;
    }
}

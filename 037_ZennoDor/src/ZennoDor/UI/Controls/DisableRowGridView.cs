/*
 * Extends a DevExpress grid view so that subscribers of CheckRowEnabled can mark rows as disabled.
 * The editor, row style and cell style handlers each build a RowEnabledEventArgs for a row and
 * raise the event. A disabled result cancels editing or recolors the row's text. The color comes
 * from the skin, and UpdateStyle refreshes it whenever the attached grid control loads or changes
 * style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZennoDor.UI.Controls;

public class DisableRowGridView : GridView
{
    /// <summary>
    /// Text color for disabled rows; it stays black until UpdateStyle reads the skin color.
    /// </summary>
    private Color _defaultForeColor = Color.Black;
    /// <summary>
    /// Handlers set Enabled to false to disable a row; with no subscriber every row stays enabled.
    /// </summary>
    public event EventHandler<RowEnabledEventArgs> CheckRowEnabled;

    public DisableRowGridView()
    {
        // In design mode no handlers are attached, so the view acts as a plain GridView.
        if (base.DesignMode)
        {
            return;
        }
        base.ShowingEditor += OnShowingEditor;
        base.RowStyle += OnRowStyle;
        base.RowCellStyle += OnRowCellStyle;
    }

    protected override void OnGridControlChanged(GridControl prevControl)
    {
        if (!base.DesignMode)
        {
            // Unhooking the previous control stops it from refreshing this view's color.
            if (prevControl != null)
            {
                prevControl.Load -= OnAttachedControlLoad;
                prevControl.StyleChanged -= OnGridControlStyleChanged;
            }
            if (base.GridControl != null)
            {
                base.GridControl.Load += OnAttachedControlLoad;
                base.GridControl.StyleChanged += OnGridControlStyleChanged;
            }
            // Refreshes the color at once instead of waiting for Load or StyleChanged.
            UpdateStyle();
        }
        base.OnGridControlChanged(prevControl);
    }

    private void OnAttachedControlLoad(object sender, EventArgs e)
    {
        UpdateStyle();
    }

    private void OnGridControlStyleChanged(object sender, EventArgs e)
    {
        UpdateStyle();
    }

    private void UpdateStyle()
    {
        // Takes the color stored under the GridControl.Style key in this view's common skin.
        Skin skin = CommonSkins.GetSkin((ISkinProvider)(object)base.LookAndFeel);
        _defaultForeColor = skin.Colors["GridControl.Style"];
    }

    private void OnShowingEditor(object sender, CancelEventArgs e)
    {
        // The editor opens on the focused row, so that row is checked, and a disabled result
        // cancels the edit.
        RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(base.FocusedRowHandle);
        OnCheckRowEnabled(rowEnabledEventArgs);
        e.Cancel = !rowEnabledEventArgs.Enabled;
    }

    private void OnRowStyle(object sender, RowStyleEventArgs e)
    {
        RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(e.RowHandle);
        OnCheckRowEnabled(rowEnabledEventArgs);
        if (!rowEnabledEventArgs.Enabled)
        {
            // Only disabled rows are recolored; enabled rows keep their existing appearance.
            e.Appearance.ForeColor = _defaultForeColor;
        }
    }

    private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
    {
        RowEnabledEventArgs rowEnabledEventArgs = new RowEnabledEventArgs(e.RowHandle);
        OnCheckRowEnabled(rowEnabledEventArgs);
        if (!rowEnabledEventArgs.Enabled)
        {
            e.Appearance.ForeColor = _defaultForeColor;
        }
    }

    protected virtual void OnCheckRowEnabled(RowEnabledEventArgs e)
    {
        this.CheckRowEnabled?.Invoke(this, e);
    }
}

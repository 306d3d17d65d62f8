/*
 * Builds the element selector panel for one element type and keeps its drawing colors in step with
 * the current skin. The typed constructor chains to the parameterless one, sets the caption, moves
 * mode-menu links into the context menu for tracks and hides toolbar items for every other type.
 * ApplySkinColors derives text and status brushes and age thresholds from the skin and the module
 * settings; both the look-and-feel change handler and ApplyLookAndFeel call it. The remaining
 * members read grouping and selection state to answer filter and selection queries, or to reload
 * and refresh the tree.
 */
using System;
using System.Drawing;

using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;
using ZennoDor.Modules.ElementSelector;

using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;

#nullable enable

namespace ZennoDor.UI.Modules.ElementSelector;

public partial class ElementSelectorPanel : ModuleControl
{
    public ElementSelectorPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Chaining to this() runs InitializeComponent before any of the bar items below are touched.
    /// </summary>
    public ElementSelectorPanel(ElementType elementType) : this()
    {
        this.elementType = elementType;

        // Element types not listed in this switch keep whatever Text the panel already has.
        switch (elementType)
        {
            case ElementType.Track:
                this.Text = this.str_CaptionMonitoringObjects;
                // Links are inserted from position 5 of the context menu, so it must already hold
                // at least five links or Insert throws. With three mode links they land at 5, 6
                // and 7, and only the one at 5 starts a group separator.
                int startIndex = 5;
                int index = startIndex;
                foreach (DevExpress.XtraBars.LinkPersistInfo linkPersistInfo in this.ModeMenu.LinksPersistInfo)
                {
                    linkPersistInfo.BeginGroup = index == startIndex;
                    this.contextMenu.LinksPersistInfo.Insert(index++, linkPersistInfo);
                }

                break;
            
            case ElementType.GeoFence:
                this.Text = this.str_CaptionGeoFences;
                break;
            
            case ElementType.Driver:
                this.Text = this.str_CaptionDrivers;
                break;
            
            case ElementType.Implement:
                this.Text = this.str_CaptionImplements;
                break;
        }

        // Only tracks keep the grouping, filter, copy, view, edit-form and selection commands.
        // IsFilterActive and GetSelectedGuid still read GroupingItem.Checked while it is hidden.
        if (elementType != ElementType.Track)
        {
            this.GroupingItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.FilterMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.CopyButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ViewMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.EditFormToggle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SelectAllButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SelectNoneButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.InvertButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }
    }

    /// <summary>
    /// The sender is cast to UserLookAndFeel, so this handler must only be attached to
    /// look-and-feel change events.
    /// </summary>
    private void OnLookAndFeelChanged(object sender, EventArgs e)
    {
        ApplySkinColors((UserLookAndFeel)sender);
    }

    /// <summary>
    /// Uses the tree's look and feel as the skin source when no change event is involved.
    /// </summary>
    internal void ApplyLookAndFeel()
    {
        ApplySkinColors(this.elementTree.LookAndFeel);
    }
    
    /*
     * Set default colors from current skin
     */
    private void ApplySkinColors(UserLookAndFeel e)
    {
        // DisabledTextColor is set before the settings lookup, so it updates even when the method
        // returns early below.
        Skin skin = CommonSkins.GetSkin(e);
        this.DisabledTextColor = skin.Colors[CommonColors.DisabledText];
        // Takes the first inherited module settings entry for the schema with an empty Guid. If
        // that entry is not ModDevIndSettings, the method returns and all brushes and ages keep
        // their previous values.
        ModDevIndSettings? devIndSettings = ((GarraTix.IZennoDor) this.Shell).GetMySettings(SettingsType.Module, ElementType.Schema, Guid.Empty, InheritType.Inherited)[0] as ModDevIndSettings;
        if (devIndSettings == null)
            return;

        Skin gridSkin = GridSkins.GetSkin(e);
        Color foreColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
        Color backColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;
        // When the grid row fore color is not white, the general window text and window colors
        // replace both grid colors.
        if (foreColor != Color.White)
        {
            foreColor = skin.Colors[CommonColors.WindowText];
            backColor = skin.Colors[CommonColors.Window];
        }
        // The lower-luma color goes to LightBrush and the higher one to DarkBrush, so with black
        // text on a white window LightBrush paints black.
        if (GetLuma(foreColor) < GetLuma(backColor))
        {
            this.LightBrush = new SolidBrush(foreColor);
            this.DarkBrush = new SolidBrush(backColor);
        }
        else
        {
            this.LightBrush = new SolidBrush(backColor);
            this.DarkBrush = new SolidBrush(foreColor);
        }
        // Settings times are in minutes, so a stored 30 becomes a 30-minute coordinate age
        // threshold.
        this.CoordsAncientAge = TimeSpan.FromMinutes((double) devIndSettings.coordsActualityAncientTime);
        this.CoordsOutdatedAge = TimeSpan.FromMinutes((double) devIndSettings.coordsActualityOutdatedTime);
        // The old status brushes are disposed before they are replaced, releasing their GDI+
        // resources.
        if (this.BackgroundBrush != null)
            this.BackgroundBrush.Dispose();
        if (this.CoordsOutdatedBrush != null)
            this.CoordsOutdatedBrush.Dispose();
        if (this.CoordsNormalBrush != null)
            this.CoordsNormalBrush.Dispose();
        // Each coordinate status brush blends the window background with an ARGB color from the
        // settings through mixedColor, with 0 as the last argument.
        this.BackgroundBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.coordsActualityAncientColor), 0));
        this.CoordsOutdatedBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.coordsActualityOutdatedColor), 0));
        this.CoordsNormalBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.coordsActualityNormalColor), 0));
        // Data age thresholds use the same minute units as the coordinate ones above.
        this.DataAncientAge = TimeSpan.FromMinutes((double) devIndSettings.dataActualityAncientTime);
        this.DataOutdatedAge = TimeSpan.FromMinutes((double) devIndSettings.dataActualityOutdatedTime);
        if (this.BorderBrush != null)
            this.BorderBrush.Dispose();
        if (this.DataOutdatedBrush != null)
            this.DataOutdatedBrush.Dispose();
        if (this.AccentBrush != null)
            this.AccentBrush.Dispose();
        this.BorderBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.dataActualityAncientColor), 0));
        this.DataOutdatedBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.dataActualityOutdatedColor), 0));
        this.AccentBrush = new SolidBrush(ColorExtenders.mixedColor(backColor, Color.FromArgb(devIndSettings.dataActualityNormalColor), 0));
    }

    private void OnModeItemClick(object sender, ItemClickEventArgs e)
    {
        // The clicked item's caption becomes the menu caption before the tree is reloaded, so the
        // menu shows the chosen mode.
        this.ModeMenu.Caption = e.Item.Caption;
        this.ReloadTree(this.Shell);
    }

    /// <summary>
    /// True when grouping is checked or ActiveGuid2 holds any non-empty Guid.
    /// </summary>
    internal Boolean IsFilterActive => this.GroupingItem.Checked || ActiveGuid2 != Guid.Empty;

    internal Boolean IsChildrenShown => GroupingItem.Checked;

    private void OnRefreshItemClick(object sender, ItemClickEventArgs e)
    {
        this.RefreshElementTree(SettingsType.Module, ElementType.Schema, this.Shell, this.images, false, true, ((GarraTix.IZennoDor) this.Shell).Guid, false);
    }

    internal Guid GetSelectedGuid()
    {
        // Returns deviceGuid when it is set, or when grouping is unchecked and ActiveGuid2 is
        // empty; otherwise DefaultGuid. For example, with deviceGuid empty and grouping checked,
        // the result is DefaultGuid.
        if (this.deviceGuid != Guid.Empty || !this.GroupingItem.Checked && (!(this.ActiveGuid2 != Guid.Empty) || this.GroupingItem.Checked))
            return this.deviceGuid;
        return this.DefaultGuid;
    }
}

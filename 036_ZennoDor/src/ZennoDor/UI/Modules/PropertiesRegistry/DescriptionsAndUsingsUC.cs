/*
 * Shows and edits a grid of property registry entries, where each row has a localized name, a
 * multi-language description, and lists of element types and property types. When module settings
 * are shown, the registry settings are taken from the shared settings object or created, prefilled
 * from zennoDor and bound to the grid. When settings are saved, the same instance is written back,
 * so grid edits reach storage through that shared reference. The name and type columns are
 * unbound: CustomColumnData supplies their text, and CustomDrawCell paints the type columns as
 * icon-and-label runs.
 */
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.Localization;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.Dx;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Properties;
using DevExpress.Data;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    /// <summary>
    /// A user control to manage parameters related to device properties, 
    /// specifically focusing on name descriptions and usage attributes.
    /// </summary>
    public partial class DescriptionsAndUsingsUC : ModuleControl
    {
        /// <summary>
        /// Gap, in drawing units, between an icon and its label and between one label and the next
        /// icon in the custom-drawn type columns.
        /// </summary>
        private const int iconSpace = 3;
        /// <summary>
        /// The settings-shown handler sets this and the settings-saving handler reads it, so
        /// settings must be shown before they are saved or the save writes null.
        /// </summary>
        private PropertiesRegistrySettings RegistrySettings;
        /// <summary>
        /// Handed to PrefillProperties each time module settings are shown.
        /// </summary>
        internal IZennoDor zennoDor;
        /// <summary>
        /// Built once in the constructor from the grid's active look and feel; element-type icons
        /// are rendered with its Normal palette.
        /// </summary>
        private readonly SvgPalettes _palettes;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colActions;
        private DevExpress.XtraGrid.Columns.GridColumn colPropertyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPropertyType;
        private DevExpress.XtraGrid.Columns.GridColumn colElementType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemTparEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemTparSet;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        /// <summary>
        /// Resolves ILocale from the global container's current scope on every read, so the name
        /// column uses the locale that is active at that moment.
        /// </summary>
        private string CurrentCulture => DryIoc.Resolver.Resolve<ILocale>(DryIoc.ResolverContext.WithCurrentScope(GlobalSettings.Container, GlobalSettings.Container.CurrentScope)).Locale;

        /// <summary>
        /// Retrieves the SVG color palettes associated with the active DevExpress look and feel.
        /// </summary>
        protected SvgPalettes SvgPalettes => _palettes;

        /// <summary>
        /// The DescriptionsAndUsingsUC class is a user control used to manage aspects of device properties, 
        /// specifically focusing on the name and description along with any attached usage attributes. 
        /// It facilitates user interactions related to these properties, allowing customization 
        /// and management directly within the application interface.
        /// </summary>
        public DescriptionsAndUsingsUC()
        {
            InitializeComponent();
            // Reads gridControl1, so it has to run after InitializeComponent has created the
            // controls.
            _palettes = new SvgPalettes(gridControl1.LookAndFeel.ActiveLookAndFeel);
        }

        void DescriptionsAndUsingsUC_Load(object? sender, EventArgs e)
        {
            // Registers the SVG icons that GetImage(ElementType) looks up by key; this has to
            // happen before the element-type column is painted.
            svgImageCollection1.Add("info", Resources.info);
            svgImageCollection1.Add(ResourceStrings.DecryptString("", 61894), Resources.element_icon_1);
            svgImageCollection1.Add(ResourceStrings.DecryptString("", 59011), Resources.element_icon_2);
            svgImageCollection1.Add(ResourceStrings.DecryptString("", 59061), Resources.element_icon_3);
            svgImageCollection1.Add(ResourceStrings.DecryptString("", 60196), Resources.element_icon_4);
        }

        private void DescriptionsAndUsingsUC_ModuleControlSettingsSaving(object? sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored.
            if (e.SettingsObject is not ModComSettings data) return;
            data.PropertiesRegistrySettings = RegistrySettings;
        }

        private void DescriptionsAndUsingsUC_ModuleControlSettingsShown(object? sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModComSettings data) return;
            // A missing registry section is replaced by a fresh instance, which is kept in the
            // field and saved later.
            RegistrySettings = data.PropertiesRegistrySettings ?? new PropertiesRegistrySettings();
            RegistrySettings.PrefillProperties(zennoDor);
            // Binds the live list, so cell edits change RegistrySettings directly and nothing has
            // to be copied on save.
            gridControl1.DataSource = RegistrySettings.PropertiesSettings;
        }

        private void buttonEdit1_ButtonClick(object? sender, ButtonPressedEventArgs e)
        {
            // Nothing happens unless the focused row is a registry entry.
            if (gridView1.GetFocusedRow() is not PropertyRegistrySettings item) return;

            // Wraps the property name and the stored description in a multi-caption object for the
            // form to edit.
            var devCap = new DeviceMultiCaption(item.PropertyName);
            devCap.LoadMultiCaption(item.Description);
            var form = new ConstructorEditCaptionForm();
            // Gives the form this control's right-to-left setting and translates it before it is
            // shown.
            form.RightToLeft = RightToLeft;
            TranslateExtendersUi.TranslateForm(form);
            // The result is read from devCap after the dialog closes, so the form has to edit this
            // same instance.
            form.multiCaption = devCap;
            form.ShowDialog(this);

            // A dialog closed without changes leaves Description untouched.
            if (!form.modified) return;
            // Serializes the edited captions back into the row's Description.
            item.Description = devCap.CreateStore();

            // Redraws only the focused row so the new description appears.
            gridView1.RefreshRow(gridView1.FocusedRowHandle);
        }

        private void gridView1_CustomRowCellEdit(object? sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colActions) return;
            if (gridView1.GetRow(e.RowHandle) is not PropertyRegistrySettings row) return;
            // Rows with at least one element type get repositoryItemTparSet; rows with none get
            // repositoryItemTparEdit, whose button deletes the row.
            e.RepositoryItem = row.ElementTypes.Any() ? repositoryItemTparSet : repositoryItemTparEdit;
        }

        private void repositoryItemTparEdit_ButtonClick(object? sender, ButtonPressedEventArgs e)
        {
            // Acts on the focused row, not on a row taken from the event arguments.
            gridView1.DeleteRow(gridView1.FocusedRowHandle);
        }

        private void gridView1_CustomColumnData(object? sender, CustomColumnDataEventArgs e)
        {

            #region Property
            // Reads return the caption for the current locale, and edits are stored under that
            // same locale.
            if (e.Column == colPropertyName)
            {
                // Rows are taken to be PropertyRegistrySettings; the null-forgiving operators
                // below rely on that.
                var item = e.Row as PropertyRegistrySettings;

                if (e.IsGetData)
                {
                    e.Value = item!.GetCaption(CurrentCulture);
                }
                else if (e.IsSetData)
                {
                    item!.SetCaption(e.Value as string, CurrentCulture);
                }
            }
            #endregion

            #region ElementTypes
            // Read-only text: each element type becomes its localized label, and the labels are
            // joined with Constants.Comma; writes are ignored.
            if (e.Column == colElementType)
            {
                var CommonSettings = GlobalSettings.CommonFields;

                if (e.IsGetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                        e.Value = string.Join(Constants.Comma, item.ElementTypes.Select(type => OutText(CommonSettings, type)));
                }
            }
            #endregion

            #region PropertyTypes
            // Read-only text built the same way, with each property type's name taken from the
            // repository display items.
            if (e.Column == colPropertyType)
            {
                var CommonSettings = GlobalSettings.CommonFields;

                if (e.IsGetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                        e.Value = string.Join(Constants.Comma, item.PropertyTypes.Select(type => OutText(CommonSettings, type)));
                }
            }
            #endregion
        }

        /// <summary>
        /// Maps element types to the shared localized labels; Rule uses the implements label, and
        /// unlisted types give an empty string.
        /// </summary>
        private string OutText(CommonFields CommonSettings, ElementType type)
        {
            switch (type)
            {
                case ElementType.MonitoringObject:
                    return CommonSettings.str_MonitoringObjects;
                case ElementType.Zone:
                    return CommonSettings.str_GeoFences;
                case ElementType.Driver:
                    return CommonSettings.str_Drivers;
                case ElementType.Rule:
                    return CommonSettings.str_Implements;
                case ElementType.Task:
                    return CommonSettings.str_Tasks;
                default:
                    return string.Empty;
            }
        }

        private string OutText(CommonFields CommonSettings, PropType propType)
        {
            var PropertyTypes = CommonSettings.RepositoryTypeGridColumnItems;
            // Takes the first item whose Value casts to the requested PropType, so the list needs
            // an entry for every type that is shown.
            return PropertyTypes.FirstOrDefault(item => (PropType)item.Value == propType).Display;
        }

        private void gridView1_CustomDrawCell(object? sender, RowCellCustomDrawEventArgs e)
        {
            #region ElementTypes
            // Paints the cell itself: the background, an optional focus frame, then one icon and
            // one label per type, laid out left to right.
            if (e.Column == colElementType)
            {
                var CommonSettings = GlobalSettings.CommonFields;

                if (e.Cell is not GridCellInfo cell) return;
                Rectangle r = cell.Bounds;
                e.Appearance.DrawBackground(e.Cache, r);
                // Default painting is suppressed below, so the focus frame is drawn here, and only
                // in cell-focus mode for the focused cell.
                if (gridView1.FocusRectStyle == DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus && gridView1.FocusedRowHandle == e.RowHandle && gridView1.FocusedColumn == e.Column)
                {
                    e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, r, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
                }

                // The types come from the row's key object, so the drawing matches the row data
                // rather than the joined text value.
                var types = (cell.RowInfo!.RowKey as PropertyRegistrySettings)!.ElementTypes.ToArray();
                // An empty list leaves only the background and focus frame; Handled still stops
                // the default text from being drawn.
                if (types == null || (!types.Any()))
                {
                    e.Handled = true;
                    return;
                }
                // Icons are square, sized to the cell height.
                int h = e.Bounds.Height;
                int w = e.Bounds.Height;
                int left = 0;
                for (int i = 0; i < types.Length; i++)
                {
                    var type = types[i];

                    e.Graphics.DrawImage(GetImage(type), left + e.Bounds.X, e.Bounds.Y, h, w);
                    // Every label except the last ends with Constants.Comma.
                    string text = OutText(CommonSettings, type) + (i == types.Length - 1 ? string.Empty : Constants.Comma);
                    // Example: in a 20-high cell, the first icon spans X to X+20 and its text
                    // starts at X+23.
                    int itemLeft = left + h + iconSpace;
                    Rectangle textBounds = new Rectangle(e.Bounds.X + itemLeft, e.Bounds.Y, e.Bounds.Width - itemLeft, e.Bounds.Height);

                    SizeF textSize = e.Graphics.MeasureString(text, cell.Appearance.Font);
                    // Each label is kept on one line and trimmed with an ellipsis if it overflows
                    // its rectangle.
                    e.Appearance.DrawString(e.Cache, text, textBounds, sf);
                    // Continuing the example, a label measured at 50 wide moves left to 20+50+3 =
                    // 73, so the next icon starts at X+73.
                    left = left + h + (int)textSize.Width + iconSpace;
                }
                // Marks the cell as drawn so the grid does not paint its default content over the
                // icons.
                e.Handled = true;
            }
            #endregion

            #region PropertyTypes
            // Same layout as the element-type column, but it uses PropType bitmaps and the
            // repository display names.
            if (e.Column == colPropertyType)
            {
                var CommonSettings = GlobalSettings.CommonFields;

                if (e.Cell is not GridCellInfo cell) return;
                Rectangle r = cell.Bounds;
                e.Appearance.DrawBackground(e.Cache, r);
                if (gridView1.FocusRectStyle == DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus && gridView1.FocusedRowHandle == e.RowHandle && gridView1.FocusedColumn == e.Column)
                {
                    e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, r, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
                }

                var types = (cell.RowInfo!.RowKey as PropertyRegistrySettings)!.PropertyTypes.ToArray();
                if (types == null || (!types.Any()))
                {
                    e.Handled = true;
                    return;
                }
                int h = e.Bounds.Height;
                int w = e.Bounds.Height;
                int left = 0;
                for (int i = 0; i < types.Length; i++)
                {
                    var type = types[i];

                    e.Graphics.DrawImage(GetImage(type), left + e.Bounds.X, e.Bounds.Y, h, w);
                    string text = OutText(CommonSettings, type) + (i == types.Length - 1 ? string.Empty : Constants.Comma);
                    int itemLeft = left + h + iconSpace;
                    Rectangle textBounds = new Rectangle(e.Bounds.X + itemLeft, e.Bounds.Y, e.Bounds.Width - itemLeft, e.Bounds.Height);

                    SizeF textSize = e.Graphics.MeasureString(text, cell.Appearance.Font);
                    e.Appearance.DrawString(e.Cache, text, textBounds, sf);
                    left = left + h + (int)textSize.Width + iconSpace;
                }
                e.Handled = true;
            }
            #endregion
        }

        /// <summary>
        /// Maps each PropType to a bundled bitmap; Polygon and MultiPolygon share one icon, and
        /// unlisted values give null.
        /// </summary>
        private Bitmap? GetImage(PropType type)
        {
            switch (type)
            {
                case PropType.Unknown:
                    return Resources.q_mark;
                case PropType.Byte:
                    return Resources.byte_;
                case PropType.Int16:
                    return Resources.int16;
                case PropType.UInt16:
                    return Resources.uint16;
                case PropType.Int32:
                    return Resources.integer;
                case PropType.UInt32:
                    return Resources.uinteger;
                case PropType.Int64:
                    return Resources.long_;
                case PropType.UInt64:
                    return Resources.ulong_;
                case PropType.Float:
                    return Resources.float_;

                case PropType.Decimal:
                    return Resources.decimal_;

                case PropType.Double:
                    return Resources.double_;
                case PropType.Boolean:
                    return Resources.bool_;
                case PropType.String:
                    return Resources.string_;
                case PropType.TimeSpan:
                    return Resources.time_;
                case PropType.DateTime:
                    return Resources.date_time;
                case PropType.Point:
                    return Resources.point;
                case PropType.Segment:
                    return Resources.segment;
                case PropType.Polyline:
                    return Resources.polyline;
                case PropType.Polygon:
                    return Resources.polygon_;
                case PropType.MultiPolygon:
                    return Resources.polygon_;
                default:
                    return null;
            }
        }

        private Image? GetImage(ElementType type)
        {
            // Looks the icon up by the enum member's name in the collection filled on load and
            // renders it with the Normal palette.
            return svgImageCollection1.GetImage(type.ToString(), SvgPalettes.Normal);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only on explicit disposal, then lets the
            // base class finish.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared by both custom-drawn columns: NoWrap keeps each label on one line, and
        /// EllipsisPath trims whatever does not fit.
        /// </summary>
        private static readonly StringFormat sf = new StringFormat { FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisPath };

    }
}

/*
 * Shows property registry entries in a DevExpress grid, where the user can edit each entry's
 * caption for the current locale, edit its multilingual description in a dialog, and delete some
 * rows. Settings arrive through GetControlSettings: the handler takes the registry settings from a
 * ModComSettings object, or creates new ones, prefills them from Shell and binds their
 * PropertiesSettings list to the grid. SetControlSettings hands the same _settings instance back,
 * so grid edits travel with that shared reference. The caption, element-type and property-type
 * columns are unbound and filled by CustomUnboundColumnData. Two CustomDrawCell handlers paint the
 * type columns as strips of icons and labels.
 */
using GarraTix;
using GarraTix.Entities.Other;
using GarraTix.UI;
using GarraTix.UI.Dx;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Helpers;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using GarraTix.Classes.Properties;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.Scenario;
using ZennoDor.UI.Properties;
using agui = ZennoDor.UI.Extenders.TranslateExtendersUi;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class DescriptionsAndUsingsUC : ModuleControl
    {
        /// <summary>
        /// Gap in pixels added after each measured caption before the next icon in the custom-drawn
        /// cells.
        /// </summary>
        private const int CaptionSpacing = 3;
        /// <summary>
        /// Null until OnGetControlSettings runs. After that, its PropertiesSettings list is the
        /// grid's data source, and OnSetControlSettings returns this same instance.
        /// </summary>
        private PropertiesRegistrySettings _settings;
        /// <summary>
        /// Passed to PrefillProperties when settings are loaded, so it needs to be assigned before
        /// GetControlSettings fires.
        /// </summary>
        internal IZennoDor Shell;
        private readonly SvgPalettes _svgPalettes;

        /// <summary>
        /// Resolves ILocale from the container's current scope on every read, so the caption column
        /// uses whatever locale is active at that moment. IfUnresolved.Throw makes a missing
        /// registration raise an exception instead of yielding null.
        /// </summary>
        private string _lang
        {
            get
            {
                IResolverContext container = (IResolverContext)GlobalSettings.Container;
                return container.WithCurrentScope(container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale;
            }
        }

        protected SvgPalettes SvgPalettes
        {
            get { return _svgPalettes; }
        }

        public DescriptionsAndUsingsUC()
        {
            InitializeComponent();
            // Built from the grid's active look and feel, so it has to come after
            // InitializeComponent, which creates gridControl.
            this._svgPalettes = new SvgPalettes(gridControl.LookAndFeel.ActiveLookAndFeel);
        }

        #region EVENTS
        /// <summary>
        /// Registers the five SVG images that GetBitmap(ElementType) looks up by the enum value's
        /// name. An element type's icon is found only if its key matches that name.
        /// </summary>
        private void DescriptionsAndUsingsUC_Load(object? sender, EventArgs e)
        {
            svgImageCollection.Add(ResourceStrings.Decrypt("",61487), ZennoDor.UI.Properties.Resources.wzd);
            svgImageCollection.Add(ResourceStrings.Decrypt("",59985), ZennoDor.UI.Properties.Resources.xax);
            svgImageCollection.Add(ResourceStrings.Decrypt("",59139), ZennoDor.UI.Properties.Resources.xan);
            svgImageCollection.Add(ResourceStrings.Decrypt("",58724), ZennoDor.UI.Properties.Resources.xjq);
            svgImageCollection.Add(ResourceStrings.Decrypt("",62638), ZennoDor.UI.Properties.Resources.wzi);
        }

        /// <summary>
        /// Writes the current _settings into the outgoing settings object. Any settings object of
        /// another type is ignored.
        /// </summary>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModComSettings settings)
                return;

            settings.PropertiesRegistrySettings = _settings;
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not ModComSettings settings)
                return;

            // A missing registry section becomes a fresh instance, so _settings is non-null once a
            // ModComSettings has been received.
            _settings = settings.PropertiesRegistrySettings ?? new PropertiesRegistrySettings();

            // Prefilling happens before binding, so the grid shows the prefilled rows from its
            // first paint.
            _settings.PrefillProperties(Shell);
            gridControl.DataSource = _settings.PropertiesSettings;
        }

        #region EVENTS GRID

        /// <summary>
        /// Builds a DeviceMultiCaption from the focused row's name and its stored description, then
        /// edits it in a modal dialog. The dialog works on this same object. Only when the dialog
        /// reports a change is the result serialized back into Description through CreateStore. If
        /// the dialog is closed without changes, the row is left untouched.
        /// </summary>
        private void RepositoryItemCaption_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            PropertyRegistrySettings item = gridView.GetFocusedRow() as PropertyRegistrySettings;

            if (item == null)
                return;

            DeviceMultiCaption multiCaption = new DeviceMultiCaption(item.PropertyName);
            multiCaption.LoadMultiCaption(item.Description);

            // Copying RightToLeft and translating the form before ShowDialog makes the dialog
            // match this control's direction and language.
            ConstructorEditCaptionForm ccm = new ConstructorEditCaptionForm()
            {
                RightToLeft = RightToLeft
            };
            agui.TranslateForm(ccm);

            ccm.multiCaption = multiCaption; //Передаем базовый метод редактирования мультиязычности
            ccm.ShowDialog(this);

            if (!ccm.modified)
                return;

            item.Description = multiCaption.CreateStore();

            //Updates data in the focused row
            gridView.RefreshRow(gridView.FocusedRowHandle);
        }        
        /// <summary>
        /// For the icon column, a row whose ElementTypes has any items gets
        /// repositoryDefaultTextEdit, which hides its text editor and has no buttons added. A row
        /// with an empty list gets the delete button. Only such rows can therefore be removed from
        /// the grid.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            GridColumn column = e.Column;
            if (column != gridColumn_Icon)
                return;

            if (!(gridView.GetRow(e.RowHandle) is PropertyRegistrySettings item))
                return;

            e.RepositoryItem = item.ElementTypes.Any() ? repositoryDefaultTextEdit : repositoryDeleteButton;
        }

        /// <summary>
        /// Removes the focused row, which is the row whose in-place delete button was clicked.
        /// </summary>
        private void RepositoryDeleteButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            gridView.DeleteRow(gridView.FocusedRowHandle);
        }

        /// <summary>
        /// The caption column reads and writes through GetCaption and SetCaption, passing the
        /// current locale from _lang. The two type columns only supply values on read, as labels
        /// joined with ", ", and writes to them are ignored.
        /// </summary>
        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            //Unbound колонка для вывода значения свойств
            if (e.Column == gridTeilColumn)
            {
                if (e.IsGetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                    {
                        e.Value = item.GetCaption(_lang);
                    }
                }
                else if (e.IsSetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                    {
                        // A non-string value becomes null through the as cast before it reaches
                        // SetCaption.
                        item.SetCaption(e.Value as string, _lang);
                    }
                }
                return;
            }

            // Unbound колонка для вывода допустимых обьетов
            if (e.Column == gridObjectsNameTypeColumn)
            {
                if (e.IsGetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                    {
                        string separator = ", ";
                        CommonFields loc = GlobalSettings.CommonFields;
                        // For example, ObjectLocaleKey followed by DriverLocaleKey yields
                        // loc.str_MonitoringObjects + ", " + loc.str_Drivers.
                        e.Value = string.Join(separator, item.ElementTypes.Select(x => msspObject(loc, x)));
                    }
                }
                return;
            }

            //Unbound колонка для типов свойств
            if (e.Column == gidTypeTypeColumn)
            {
                if (e.IsGetData)
                {
                    if (e.Row is PropertyRegistrySettings item)
                    {
                        CommonFields loc = GlobalSettings.CommonFields;
                        string separator = ", ";

                        e.Value = String.Join(separator, item.PropertyTypes.Select(x => msspType(loc, x)));
                    }
                }
            }
        }

        /// <summary>
        /// Maps an element type to its localized label from CommonFields. A value not listed here
        /// yields an empty string.
        /// </summary>
        private string msspObject(CommonFields loc, ElementType z)
        {
            switch (z)
            {
                case ElementType.ObjectLocaleKey:
                    return loc.str_MonitoringObjects;
                case ElementType.GeoZoneLocaleKey:
                    return loc.str_GeoFences;
                case ElementType.DriverLocaleKey:
                    return loc.str_Drivers;
                case ElementType.ImplementLocaleKey:
                    return loc.str_Implements;
                case ElementType.TaskLocaleKey:
                    return loc.str_Tasks;
            }

            return string.Empty;
        }

        /// <summary>
        /// Static, so one format instance is shared by every painted cell. Labels stay on one line,
        /// and an overlong label is cut with an ellipsis instead of wrapping.
        /// </summary>
        private static readonly StringFormat sf = new StringFormat(StringFormatFlags.NoWrap)
        {
            Trimming = StringTrimming.EllipsisPath
        };

        /// <summary>
        /// Returns the Display text of the first RepositoryTypeGridColumnItems entry whose Value,
        /// cast to PropType, equals z.
        /// </summary>
        private string msspType(CommonFields loc, PropType z)
        {
            return loc.RepositoryTypeGridColumnItems.FirstOrDefault(x => (PropType)x.Value == z).Display;
        }

        /// <summary>
        /// Paints the object-type column by hand: first the background and an optional focus
        /// rectangle, then each element type as an icon followed by its label, with ";" after every
        /// label but the last. Setting Handled stops the grid from also drawing the joined unbound
        /// text. The designer sets FocusRectStyle to RowFocus, so the cell focus rectangle appears
        /// only if that style is changed to CellFocus.
        /// </summary>
        private void gridView_RowCellDrawGrid(object sender, RowCellCustomDrawEventArgs e)
        {
            GridColumn col = e.Column;
            // Выход в случае, если текущая колонка не является той, что нам нужна.
            if (col != gridObjectsNameTypeColumn)
                return;

            if (e.Cell is not GridCellInfo cellInfo)
                return;

            Rectangle bounds = cellInfo.Bounds;
            e.Appearance.DrawBackground(e.Cache, bounds);

            if (gridView.FocusRectStyle == DrawFocusRectStyle.CellFocus &&
                gridView.FocusedRowHandle == e.RowHandle &&
                gridView.FocusedColumn == e.Column)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, bounds,
                    e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
            }

            // The row object is taken from the cell's RowKey, not from the data source index.
            ElementType[] items = (cellInfo.RowInfo.RowKey as PropertyRegistrySettings).ElementTypes.ToArray();
            if (items == null || !items.Any())
            {
                // With no element types, only the background is painted, and Handled hides the
                // default empty text.
                e.Handled = true;
                return;
            }

            // Icons are square, with each side equal to the cell height.
            int pictureWidth = e.Bounds.Height, pictureHeight = e.Bounds.Height;
            int pictureXPos = 0;

            for (int index = 0; index < items.Length; index++)
            {

                ElementType prop = items[index];

                e.Graphics.DrawImage(GetBitmap(prop), pictureXPos + e.Bounds.X, e.Bounds.Y, pictureWidth, pictureHeight);

                var loc = GlobalSettings.CommonFields;
                // Worked example with a cell height of 20 and a first label measuring 50.7 pixels:
                // the icon is drawn at X+0 and the label at X+23. The next icon then starts at 0 +
                // 20 + 50 + 3 = 73.
                int captionPositionX = pictureXPos + pictureWidth + 3;
                string textCaption = msspObject(loc, prop) + ((index == items.Length - 1) ? "" : ";");

                //Вывод названия и получение его ширины

                Rectangle drawingBounds =
                    new Rectangle(e.Bounds.X + captionPositionX, e.Bounds.Y,
                        e.Bounds.Width - captionPositionX, e.Bounds.Height);

                e.Appearance.DrawString(e.Cache, textCaption, drawingBounds, sf);
                // The width is measured with the cell's font and truncated to an int before it
                // moves the next start position.
                SizeF sizeString = e.Graphics.MeasureString(textCaption, cellInfo.Appearance.Font);

                //Увеличивает начальную позицию вывода новоиз элементов
                pictureXPos = pictureXPos + pictureWidth + (int)sizeString.Width + CaptionSpacing;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Same layout as gridView_RowCellDrawGrid, but for the property-type column, using bitmap
        /// resources and the labels from msspType. Both handlers are attached to CustomDrawCell and
        /// return early for other columns, so they do not interfere.
        /// </summary>
        private void gridTypeView_RowCellDrawGrid(object sender, RowCellCustomDrawEventArgs e)
        {
            GridColumn col = e.Column;
            // Выход в случае, если текущая колонка не является той, что нам нужна.
            if (col != gidTypeTypeColumn)
                return;

            if (e.Cell is not GridCellInfo cellInfo)
                return;

            Rectangle bounds = cellInfo.Bounds;
            e.Appearance.DrawBackground(e.Cache, bounds);

            if (gridView.FocusRectStyle == DrawFocusRectStyle.CellFocus &&
                gridView.FocusedRowHandle == e.RowHandle &&
                gridView.FocusedColumn == e.Column)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, bounds,
                    e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
            }

            PropType[] items = (cellInfo.RowInfo.RowKey as PropertyRegistrySettings).PropertyTypes.ToArray();
            if (items == null || !items.Any())
            {
                e.Handled = true;
                return;
            }
            int pictureWidth = e.Bounds.Height, pictureHeight = e.Bounds.Height;
            int pictureXPos = 0;
            for (int index = 0; index < items.Length; index++)
            {
                PropType prop = items[index];
                Graphics draw = e.Graphics;
                draw.DrawImage((Image)GetBitmap(prop), pictureXPos + e.Bounds.X, e.Bounds.Y, pictureWidth, pictureHeight);

                CommonFields loc = GlobalSettings.CommonFields;

                int captionPositionX = pictureXPos + pictureHeight + 3;
                string textCaption = msspType(loc, prop) + ((index == items.Length - 1) ? "" : ";");

                //Вывод названия и получение его ширины

                Rectangle drawingBounds =
                    new Rectangle(e.Bounds.X + captionPositionX, e.Bounds.Y,
                        e.Bounds.Width - captionPositionX, e.Bounds.Height);

                e.Appearance.DrawString(e.Cache, textCaption, drawingBounds, sf);
                SizeF sizeString = e.Graphics.MeasureString(textCaption, cellInfo.Appearance.Font);

                //Увеличивает начальную позицию вывода новоиз элементов
                pictureXPos = pictureXPos + pictureWidth + (int)sizeString.Width + CaptionSpacing;
            }
            e.Handled = true;
        }

        #endregion //EVENTS GRID

        #endregion //EVENTS

        /// <summary>
        /// Maps each listed PropType to a bitmap resource. Spoller and Table share the same image,
        /// and any value not listed returns null.
        /// </summary>
        private Bitmap GetBitmap(PropType type)
        {
            switch (type)
            {
                case PropType.Menu: return Resources.xkl;
                case PropType.Button: return Resources.xkh;
                case PropType.Hotkey: return Resources.xka;
                case PropType.Lable: return Resources.xkm;
                case PropType.Geofence: return Resources.xko;
                case PropType.Driver: return Resources.xkg;
                case PropType.Implement: return Resources.xjy;
                case PropType.Task: return Resources.xjx;
                case PropType.List: return Resources.xkk;
                case PropType.Icons: return Resources.xki;
                case PropType.Numeric: return Resources.wzr;
                case PropType.Measurement: return Resources.xkj;
                case PropType.Text: return Resources.xjz;
                case PropType.Link: return Resources.xkf;
                case PropType.Phone: return Resources.wzc;
                case PropType.Email: return Resources.xkd;
                case PropType.Date: return Resources.xkb;
                case PropType.Group: return Resources.xke;
                case PropType.Spoller: return Resources.xkn;
                case PropType.Table: return Resources.xkn;
            }
            return null;
        }
        /// <summary>
        /// Renders the SVG registered under the enum value's name with the Normal palette, passing
        /// default size and options.
        /// </summary>
        private Image GetBitmap(ElementType type)
        {
            return svgImageCollection.GetImage(type.ToString(), SvgPalettes.Normal, default, default);
        }

        #region Dispose

        /// <summary>
        /// svgImageCollection is created with components as its container, so disposing components
        /// also releases the SVG images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion //Dispose

        /// <summary>
        /// Builds the grid, its five columns and its repository editors. It sorts the rows
        /// ascending by the icon column and disables adding rows, grouping, column moving and the
        /// column menus. It also wires the grid and lifecycle events, so the Load, settings and
        /// drawing handlers take effect only after it runs.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_Icon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridTeilColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemCaption = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumn_GeneralData = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gidTypeTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridObjectsNameTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryDeleteButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryDefaultTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            svgImageCollection = new SvgImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDeleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDefaultTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollection)).BeginInit();
            this.SuspendLayout();
            //
            // gridControl
            //
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.Decrypt("",60644);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemCaption,
            this.repositoryCheckEdit,
            this.repositoryDeleteButton,
            this.repositoryDefaultTextEdit});
            this.gridControl.Size = new System.Drawing.Size(729, 417);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            //
            // gridView
            //
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_Icon,
            this.gridTeilColumn,
            this.gridColumn_GeneralData,
            this.gidTypeTypeColumn,
            this.gridObjectsNameTypeColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.Decrypt("",61697);
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn_Icon, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_RowCellDrawGrid);
            this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GridView_CustomUnboundColumnData);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridTypeView_RowCellDrawGrid);
            //
            // gridColumn_Icon
            //
            this.gridColumn_Icon.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn_Icon.AppearanceHeader.TextOptions.HAlignment =  DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn_Icon.Caption = ResourceStrings.Decrypt("",61048);
            this.gridColumn_Icon.FieldName = ResourceStrings.Decrypt("",59014);
            this.gridColumn_Icon.Name = ResourceStrings.Decrypt("",61805);
            this.gridColumn_Icon.OptionsColumn.AllowMove = false;
            this.gridColumn_Icon.OptionsColumn.ReadOnly = true;
            this.gridColumn_Icon.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.gridColumn_Icon.Visible = true;
            this.gridColumn_Icon.VisibleIndex = 0;
            //
            // gridTeilColumn
            //
            this.gridTeilColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.gridTeilColumn.AppearanceHeader.TextOptions.HAlignment =  DevExpress.Utils.HorzAlignment.Center;
            this.gridTeilColumn.Caption = ResourceStrings.Decrypt("",62846);
            this.gridTeilColumn.ColumnEdit = this.RepositoryItemCaption;
            this.gridTeilColumn.FieldName = ResourceStrings.Decrypt("",59033);
            this.gridTeilColumn.Name = ResourceStrings.Decrypt("",59033);
            this.gridTeilColumn.OptionsColumn.AllowMove = false;
            this.gridTeilColumn.UnboundDataType = typeof(string);
            this.gridTeilColumn.Visible = true;
            this.gridTeilColumn.VisibleIndex = 1;
            //
            // RepositoryItemCaption
            //
            this.RepositoryItemCaption.AutoHeight = false;
            this.RepositoryItemCaption.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RepositoryItemCaption.Name = ResourceStrings.Decrypt("",57533);
            this.RepositoryItemCaption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemCaption_ButtonClick);
            //
            // gridColumn_GeneralData
            //
            this.gridColumn_GeneralData.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn_GeneralData.AppearanceHeader.TextOptions.HAlignment =  DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn_GeneralData.Caption = ResourceStrings.Decrypt("",60314);
            this.gridColumn_GeneralData.ColumnEdit = this.repositoryCheckEdit;
            this.gridColumn_GeneralData.FieldName = ResourceStrings.Decrypt("",62567);
            this.gridColumn_GeneralData.Name = ResourceStrings.Decrypt("",58722);
            this.gridColumn_GeneralData.OptionsColumn.AllowMove = false;
            this.gridColumn_GeneralData.Visible = true;
            this.gridColumn_GeneralData.VisibleIndex = 2;
            //
            // repositoryCheckEdit
            //
            this.repositoryCheckEdit.AutoHeight = false;
            this.repositoryCheckEdit.Name = ResourceStrings.Decrypt("",59103);
            //
            // gidTypeTypeColumn
            //
            this.gidTypeTypeColumn.Caption = ResourceStrings.Decrypt("",57756);
            this.gidTypeTypeColumn.FieldName = ResourceStrings.Decrypt("",57643);
            this.gidTypeTypeColumn.Name = ResourceStrings.Decrypt("",57643);
            this.gidTypeTypeColumn.OptionsColumn.AllowEdit = false;
            this.gidTypeTypeColumn.OptionsColumn.AllowFocus = false;
            this.gidTypeTypeColumn.OptionsColumn.AllowMove = false;
            this.gidTypeTypeColumn.OptionsColumn.ReadOnly = true;
            this.gidTypeTypeColumn.UnboundDataType = typeof(object);
            this.gidTypeTypeColumn.Visible = true;
            this.gidTypeTypeColumn.VisibleIndex = 3;
            //
            // gridObjectsNameTypeColumn
            //
            this.gridObjectsNameTypeColumn.Caption = ResourceStrings.Decrypt("",58800);
            this.gridObjectsNameTypeColumn.FieldName = ResourceStrings.Decrypt("",59481);
            this.gridObjectsNameTypeColumn.Name = ResourceStrings.Decrypt("",59481);
            this.gridObjectsNameTypeColumn.OptionsColumn.AllowEdit = false;
            this.gridObjectsNameTypeColumn.OptionsColumn.AllowFocus = false;
            this.gridObjectsNameTypeColumn.OptionsColumn.AllowMove = false;
            this.gridObjectsNameTypeColumn.OptionsColumn.ReadOnly = true;
            this.gridObjectsNameTypeColumn.UnboundDataType = typeof(object);
            this.gridObjectsNameTypeColumn.Visible = true;
            this.gridObjectsNameTypeColumn.VisibleIndex = 4;
            //
            // repositoryDeleteButton
            //
            this.repositoryDeleteButton.AutoHeight = false;
            this.repositoryDeleteButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryDeleteButton.Name = ResourceStrings.Decrypt("",59236);
            this.repositoryDeleteButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryDeleteButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryDeleteButton_ButtonClick);
            //
            // repositoryDefaultTextEdit
            //
            this.repositoryDefaultTextEdit.AutoHeight = false;
            this.repositoryDefaultTextEdit.Name = ResourceStrings.Decrypt("",60401);
            this.repositoryDefaultTextEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            //
            // DescriptionsAndUsingsUC
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl);
            this.Name = ResourceStrings.Decrypt("",63400);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(729, 417);
            this.Text = ResourceStrings.Decrypt("",62458);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new System.EventHandler(this.DescriptionsAndUsingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDeleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDefaultTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// A bound, read-only column that sorts the grid. Its editor is chosen per row in
        /// GridView_CustomRowCellEdit.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Icon;
        private DevExpress.XtraGrid.Columns.GridColumn gridTeilColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_GeneralData;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepositoryItemCaption;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEdit;
        /// <summary>
        /// An unbound, non-editable and non-focusable column whose text comes from msspType and
        /// whose cells are painted by gridTypeView_RowCellDrawGrid.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gidTypeTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridObjectsNameTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryDeleteButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryDefaultTextEdit;
        /// <summary>
        /// Owned by components, and filled with images in DescriptionsAndUsingsUC_Load.
        /// </summary>
        private DevExpress.Utils.SvgImageCollection svgImageCollection;
    }
}

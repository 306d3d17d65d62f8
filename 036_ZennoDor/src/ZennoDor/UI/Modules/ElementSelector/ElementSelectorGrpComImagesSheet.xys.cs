/*
 * Edits two lists of image rows for a settings object, one for background and one for foreground
 * images, each shown in its own grid. GetControlSettings appends the stored arrays to the private
 * lists and fills both "parameter" drop-downs with device parameters of numeric, boolean, date or
 * time type. Load binds the same two list instances to the grids' binding sources, so grid edits
 * change those lists directly. SetControlSettings copies the lists back as arrays. The remaining
 * handlers delete rows, set defaults for new rows, clear a chosen parameter and format its
 * displayed text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;

using ZennoDor.Modules.ElementSelector;

using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorGrpComOptImagesSheet : ModuleControl
    {
        [Translatable]
        public string str_none = "";
        [Translatable]
        public string str_background = "";

        /// <summary>
        /// Pairs each Operator value with the caption offered for it.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Equal_To, "равно"),
            new LookUpEditItem(Operator.More_Than, "больше"),
            new LookUpEditItem(Operator.More_Or_Equal, "больше или равно"),
            new LookUpEditItem(Operator.Less_Than, "меньше"),
            new LookUpEditItem(Operator.Less_Or_Equal, "меньше или равно"),
            new LookUpEditItem(Operator.Contains_Id, "определён идентификатор")
        };

        /// <summary>
        /// Holds the rows behind the background grid. Get fills it, Load binds it and Set reads it,
        /// so it must stay the same instance for the life of the sheet.
        /// </summary>
        private List<ElementImageProps> backgroundImagesList = new List<ElementImageProps>();
        private List<ElementImageProps> foregroundImagesList = new List<ElementImageProps>();

        public ElementSelectorGrpComOptImagesSheet()
        {
            InitializeComponent();
        }

        private void ElementSelectorGrpComOptImagesSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            BackForeImagesSettings ci = e.SettingsObject as BackForeImagesSettings;

            if (ci == null)
                return;

            // An empty list is stored as null, not as an empty array. For example, zero rows gives
            // null, and three rows give a new three-element array holding the same row objects.
            ci.backgroundImages = backgroundImagesList.Count > 0 ?
                backgroundImagesList.ToArray() : null;

            ci.foregroundImages = foregroundImagesList.Count > 0 ?
                foregroundImagesList.ToArray() : null;
        }

        private void ElementSelectorGrpComOptImagesSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            BackForeImagesSettings gi = e.SettingsObject as BackForeImagesSettings;

            if (gi == null)
                return;

            // Requests parameter info for this element's Guid, keyed by module. If the result is
            // null, the parameter drop-downs keep whatever data source they had.
            Dictionary<ModuleInfo, DevPrmsGroupInfo[]> allDevPrms = ((IZennoDor)e.ShellProvider).GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.Load, ImagesSize.Thumb);

            if (allDevPrms != null)
            {
                // Keyed by parameter name, so a name that appears in several modules or groups
                // keeps only the caption seen last.
                Dictionary<string, string> valueText = new Dictionary<string, string>();

                foreach (var kp in allDevPrms)
                {
                    DevPrmsGroupInfo[] devPrms = kp.Value;

                    for (int i = 0; i < devPrms.Length; i++)
                    {
                        DevPrmsGroupInfo devPrmsGroupInfo = devPrms[i];
                        
                        // Each entry is either a single parameter or a group whose devPrmInfoArray
                        // is filtered by the same return-type test.
                        if (devPrmsGroupInfo is DevPrmInfo)
                        {
                            DevPrmInfo devPrmInfo = (DevPrmInfo)devPrmsGroupInfo;

                            if (devPrmInfo.returnType == ReturnType.Integer ||
                                    devPrmInfo.returnType == ReturnType.LargeInteger ||
                                    devPrmInfo.returnType == ReturnType.DoubleInteger ||
                                    devPrmInfo.returnType == ReturnType.Double ||
                                    devPrmInfo.returnType == ReturnType.Boolean ||
                                    devPrmInfo.returnType == ReturnType.FullDate ||
                                    devPrmInfo.returnType == ReturnType.ShortDate ||
                                    devPrmInfo.returnType == ReturnType.Time)
                            {
                                // Display text is the caption followed by the quoted name. For
                                // example, caption Temp and name t1 give Temp 't1'.
                                valueText[devPrmInfo.name] = devPrmInfo.caption + " \'" + devPrmInfo.name + "\'";
                            }
                        }
                        else
                        {
                            foreach (DevPrmInfo devPrmInfo in devPrmsGroupInfo.devPrmInfoArray.Where(e => 
                            e.returnType == ReturnType.Integer || 
                            e.returnType == ReturnType.LargeInteger || 
                            e.returnType == ReturnType.DoubleInteger || 
                            e.returnType == ReturnType.Double ||
                            e.returnType == ReturnType.Boolean ||
                            e.returnType == ReturnType.FullDate ||
                            e.returnType == ReturnType.ShortDate ||
                            e.returnType == ReturnType.Time))
                            {
                                valueText[devPrmInfo.name] = devPrmInfo.caption + " \'" + devPrmInfo.name + "\'";
                            }
                        }
                    }
                }

                // Each item pairs a parameter name with its display text.
                var items = valueText.Select(e => new LookUpEditItem(e.Key, e.Value)).ToArray();

                // Caps the visible drop-down height at 20 rows. For example, 7 items show 7 rows,
                // and 35 items show 20 rows with scrolling.
                int dropDownCount = items.Length < 20 ? items.Length : 20;
                
                // Выпадающие списки в таблицах.
                repositoryItemLookUpEditImageGTBackgroundColor.DataSource = items;
                // Both grids share one items array.
                repositoryItemLookUpEditImageGTForegroundColor.DataSource = items;

                repositoryItemLookUpEditImageGTBackgroundColor.DropDownRows = dropDownCount;
                repositoryItemLookUpEditImageGTForegroundColor.DropDownRows = dropDownCount;
            }

            // A null or empty array leaves the list unchanged. Otherwise the rows are appended
            // after any rows the list already holds.
            if (gi.backgroundImages != null && gi.backgroundImages.Length > 0)
            {
                backgroundImagesList.AddRange(gi.backgroundImages);
            }

            if (gi.foregroundImages != null && gi.foregroundImages.Length > 0)
            {
                foregroundImagesList.AddRange(gi.foregroundImages);
            }
        }

        private void ElementSelectorGrpComOptImagesSheet_Load(object sender, EventArgs e)
        {
            // Фоновое изображение.

            bindingSourceBackgroundImages.DataSource = backgroundImagesList;

            gridViewBackgroundImages.ViewCaption = "Фоновые изображения";

            gridViewBackgroundImages.SetLayoutBasic();

            // Основное изображение.

            bindingSourceForegroundImages.DataSource = foregroundImagesList;

            gridViewForegroundImages.ViewCaption = "Основные и активные изображения";

            gridViewForegroundImages.SetLayoutBasic();
        }

        /// <summary>
        /// Serves both grids. It looks up the list through the grid's BindingSource, so the Delete
        /// key removes rows from whichever list that grid shows. It does nothing if the grid's
        /// DataSource is not a BindingSource.
        /// </summary>
        private void gridViewImages_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gridView = (GridView)sender;

            BindingSource bs = gridView.GridControl.DataSource as BindingSource;

            if (bs == null)
                return;

            GridViewExtenders.HandleDeleteKey(gridView, bs.DataSource as List<ElementImageProps>, e, null);
        }

        private void gridViewBackgroundImages_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView gridView = (GridView)sender;

            ElementImageProps element = (ElementImageProps)gridView.GetRow(e.RowHandle);

            // New background rows start with a placeholder image text and an opacity of 100, the
            // top of the opacity spin editor's range.
            element.image = "(фоновое изображение)";
            element.opaque = 100;
        }

        private void gridViewForegroundImages_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView gridView = (GridView)sender;
            ElementImageProps element = (ElementImageProps)gridView.GetRow(e.RowHandle);

            // New foreground rows start with an empty image and full opacity.
            element.image = string.Empty;
            element.opaque = 100;
        }

        private void btn_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The casts assume the image editor is hosted directly by a GridControl. The pressed
            // button kind (Combo or Close) goes to processDeleteButton, together with the grid's
            // focused view.
            GridViewExtenders.processDeleteButton((GridView)((GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
        }

        private void ElementSelectorGrpComOptImagesSheet_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            LookUpEdit edit = sender as LookUpEdit;

            if (edit == null)
                return;

            // Only the Delete button clears the value. A null value is accepted because the
            // parameter editors allow null input, and it is shown as blank text.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                edit.EditValue = null;
            }

            return;
        }

        private void repositoryItemLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Used by the parameter lookups in both grids.
            GridLayoutExtenders.LookUpDisplayText(sender, e);
        }
    }
}

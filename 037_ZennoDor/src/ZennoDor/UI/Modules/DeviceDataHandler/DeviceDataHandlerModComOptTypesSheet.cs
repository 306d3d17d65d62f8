/*
 * Edits a list of GFTypeDescription entries in a grid and exchanges it with a ModComSettings
 * object, with elementType choosing which of its three arrays (types, routeTypes, implementTypes)
 * is used. GetControlSettings appends the stored array to the shared list and sets the ID spin
 * editor's minimum, Load fills the image combo and binds the list to the grid through
 * bsEngineTypes, and SetControlSettings writes the list back sorted by id. The grid handlers give
 * new rows a free id, reject duplicate ids, hide the new-item row past 255 entries and open a
 * caption dialog for descriptions.
 */
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptTypesSheet : ModuleControl
    {
        /// <summary>
        /// Taken from the shell provider on each settings exchange.
        /// </summary>
        string shellFolder;

        [Translatable]
        public String str_DuplicatedIdError = Properties.Resources.str_DuplicatedIdValue;

        /// <summary>
        /// Both settings handlers switch on this, so it must be set before they run; any other
        /// value leaves the settings and the list untouched.
        /// </summary>
        internal ElementType elementType;

        /// <summary>
        /// The one list the grid edits through bsEngineTypes; id allocation, duplicate checks and
        /// the settings write-back all read it directly.
        /// </summary>
        List<GFTypeDescription> types = new List<GFTypeDescription>();

        public DeviceDataHandlerModComOptTypesSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerModComOptTypesSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored.
            if (!(e.SettingsObject is ModComSettings moduleSettings)) return;
            shellFolder = e.ShellProvider.ShellFolder;

            switch (elementType)
            {
                case ElementType.Engine:
                    // OrderBy builds a new sorted array, so the grid's row order does not matter:
                    // ids entered as 3, 1, 2 are stored as 1, 2, 3.
                    moduleSettings.types = types.OrderBy(i => i.id).ToArray();
                    break;

                case ElementType.Route:
                    moduleSettings.routeTypes = types.OrderBy(i => i.id).ToArray();
                    break;

                case ElementType.LoadCell:
                    moduleSettings.implementTypes = types.OrderBy(i => i.id).ToArray();
                    break;
            }
        }

        private void DeviceDataHandlerModComOptTypesSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModComSettings moduleSettings)) return;
            shellFolder = e.ShellProvider.ShellFolder;
            switch (elementType)
            {
                case ElementType.Engine:
                    // Engine and load cell ids start at 1; routes allow 0.
                    sPINEditModuleCapacity.MinValue = 1;
                    // A null or empty stored array adds nothing; otherwise its entries are
                    // appended to whatever the list already holds.
                    if (moduleSettings.types != null && moduleSettings.types.Length > 0)
                        types.AddRange(moduleSettings.types);
                    break;
                case ElementType.Route:
                    sPINEditModuleCapacity.MinValue = 0;
                    if (moduleSettings.routeTypes != null && moduleSettings.routeTypes.Length > 0)
                        types.AddRange(moduleSettings.routeTypes);
                    break;
                case ElementType.LoadCell:
                    sPINEditModuleCapacity.MinValue = 1;

                    if (moduleSettings.implementTypes != null && moduleSettings.implementTypes.Length > 0)
                        types.AddRange(moduleSettings.implementTypes);
                    break;
            }
        }

        private void DeviceDataHandlerModComOptTypesSheet_Load(object sender, EventArgs e)
        {
            // The combo is filled only when the image store exists; its first item, with image
            // index -1, is the empty choice.
            if (AppBootstrap.DisplaySettings2.ImgStore16 != null)
            {
                riicImage.LargeImages = AppBootstrap.DisplaySettings2.ImgStore16;
                riicImage.Items.Add(new ImageComboBoxItem(string.Empty, -1));
                for (int i = 0; i < AppBootstrap.DisplaySettings2.ImgStore16.Images.Count; i++)
                {
                    // Each item shows the key without its extension, keeps the full key as its
                    // value and uses position i as its image, so a key "a.png" appears as "a".
                    riicImage.Items.Add(new ImageComboBoxItem(Path.ChangeExtension(AppBootstrap.DisplaySettings2.ImgStore16.Images.Keys[i], null), AppBootstrap.DisplaySettings2.ImgStore16.Images.Keys[i], i));
                }
            }
            // The grid shows whatever the list holds at this point and edits it in place.
            bsEngineTypes.DataSource = types;
        }
        private void gvEngines_RowCountChanged(object sender, EventArgs e)
        {
            if (!(gvEngines.GridControl.DataSource is BindingSource typesBindingSource)) return;
            if (typesBindingSource.DataSource is not List<GFTypeDescription> typesList) return;
            // Adding rows stays possible up to 255 entries; the 256th hides the new-item row,
            // matching the spin editor's maximum of 255.
            gvEngines.OptionsView.NewItemRowPosition = (typesList.Count <= 255) ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
        }

        private void gvEngines_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;
            // A row started from the ID cell gets its id from the user; any other start gets the
            // lowest free id.
            if (view.FocusedColumn == gridColumnID) return;
            ((GFTypeDescription)view.GetRow(e.RowHandle)).id = ModuleAvailableInternalID();
        }

        /// <summary>
        /// Returns the smallest id from 1 to 999 not in the list, e.g. 3 for ids {1, 2, 4}, and 0
        /// when all of them are taken.
        /// </summary>
        private int ModuleAvailableInternalID()
        {
            for (int i = 1; i < 1000; i++)
            {
                if (types.Any(e => e.id == i)) continue;
                return i;
            }
            return 0;
        }

        private void gvEngines_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = (GridView)sender;
            if (!(view.GridControl.DataSource is BindingSource types_List)) return;

            GridViewExtenders.HandleDeleteKey<GFTypeDescription>(view, types_List.DataSource as List<GFTypeDescription>, e, null);
        }

        private void ebDeleteModuleDefinition_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The spin editor's Delete button is passed to the shared delete helper for the grid's
            // focused view.
            GridViewExtenders.processDeleteButton(((GridControl)((ButtonEdit)sender).Parent).FocusedView as GridView, e.Button.Kind, null);
        }

        private void ebModuleDescription_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            DeviceMultiCaption multiEditText;
            switch (e.Button.Kind)
            {
                // Only the ellipsis button acts; other buttons fall through.
                case ButtonPredefines.Ellipsis:
                    GridView view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
                    GFTypeDescription ctn = (GFTypeDescription)view.GetFocusedRow();

                    if (ctn is null) break;

                    // The pending cell edit is committed and the editor closed before the
                    // description is replaced from the dialog.
                    view.PostEditor();

                    view.HideEditor();

                    multiEditText = new DeviceMultiCaption(string.Empty);
                    multiEditText.LoadMultiCaption(ctn.description);

                    using (ConstructorEditCaptionForm frm = new() { RightToLeft = RightToLeft })
                    {
                        frm.TranslateForm();
                        frm.multiCaption = multiEditText;
                        frm.ShowDialog(this);
                        // Leaving here disposes the form and keeps the old description when
                        // nothing changed in the dialog.
                        if (!frm.modified) break;
                    }

                    ctn.description = multiEditText.CreateStore();

                    break;
            }
        }

        private void gvEngines_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView view = (GridView)sender;
            if (view.FocusedColumn != gridColumnID) return;

            bool valueFound = false;
            // A null value is checked as id 0.
            int valueExisting = e.Value != null ? Convert.ToInt32(e.Value) : 0;
            // The grid row handle is mapped to the list index so the edited row is not compared
            // with itself, since sorting by ID makes the two differ.
            int focusedIndex = view.GetDataSourceRowIndex(view.FocusedRowHandle);

            for (int i = 0; i < types.Count; i++)
            {
                if (i == focusedIndex) continue;

                // E.g. typing 2 while another row already has id 2 marks the value invalid and
                // shows the duplicate-id message.
                if (types[i].id != valueExisting) continue;
                valueFound = true;
                break;
            }

            if (!valueFound) return;
            e.Valid = false;
            e.ErrorText = str_DuplicatedIdError;
        }

        private void gvEngines_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            // The image column opens its editor in the default way; all other columns only on a
            // mouse press in the focused cell.
            gvEngines.OptionsBehavior.EditorShowMode = e.FocusedColumn == gridColumnImage ? EditorShowMode.Default : EditorShowMode.MouseDownFocused;
        }
    }
}

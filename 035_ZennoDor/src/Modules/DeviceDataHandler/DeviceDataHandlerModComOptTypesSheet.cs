/*
 * Edits a list of GFTypeDescription rows (id, colour, icon, caption) in a grid for one element
 * type, TT or RE, picked by elementType; for any other value the load and save switches do
 * nothing. ControlShown appends the matching ModComSettings collection to typeList and sets the id
 * editor's lower bound, Load fills the icon combo from DeviceSupportedDataModule and binds
 * typeList, and ControlSettingsChanging writes typeList back sorted by Id. Grid handlers give new
 * rows a free id, reject ids used by another row, add or remove rows through GridHelper and open a
 * dialog for captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptTypesSheet : ModuleControl
    {
        #region Поля
        /// <summary>
        /// Shared by every handler: bound to the grid in Load, searched by generateId and the id
        /// validator, and saved in ControlSettingsChanging.
        /// </summary>
        List<GFTypeDescription> typeList = new List<GFTypeDescription>();

        private string devUID;

        /// <summary>
        /// Set from outside the sheet; chooses whether the TT or RE collection of ModComSettings is
        /// loaded and saved.
        /// </summary>
        internal ElementType elementType;

        /// <summary>
        /// Shown as the cell error when the id validator finds the same id on another row.
        /// </summary>
        [Translatable]
        public string str_DuplicatedIdError = "";
        #endregion

        #region Конструкторы
        public DeviceDataHandlerModComOptTypesSheet()
        {
            InitializeComponent();   
        }
        #endregion

        #region Инструментарий

        #region Передача параметров формы
        private void DeviceDataHandlerModComOptTypesSheet_ControlSettingsChanging(object a, ControlSettingsEventArgs e)
        {
            ModComSettings dams = e.ControlSettings as ModComSettings;

            if (dams == null)
                return;

            IStreamDevice iStreamDevice = e.BaggageObject as IStreamDevice;

            devUID = iStreamDevice.DevUID;

            switch (elementType)
            {
                case ElementType.TT:
                    // OrderBy creates a new array sorted by Id, so rows with ids 3, 1, 2 are saved
                    // as 1, 2, 3 whatever their order in the grid.
                    dams.TTOptTypesSheetCollection = typeList.OrderBy(t => t.Id).ToArray();
                    break;
                case ElementType.RE:
                    dams.REOptTypesSheetCollection = typeList.OrderBy(t => t.Id).ToArray();
                    break;
            }
        }
        #endregion

        #region Настройка формы
        private void DeviceDataHandlerModComOptTypesSheet_ControlShown(object a, ControlSettingsEventArgs e)
        {
            ModComSettings dams = e.ControlSettings as ModComSettings;

            if (dams == null)
                return;

            IStreamDevice iStreamDevice = e.BaggageObject as IStreamDevice;

            devUID = iStreamDevice.DevUID;

            switch (elementType)
            {
                case ElementType.RE:
                    // RE pelrimex start at 1 and TT pelrimex at 0. The designer caps both at 255.
                    idSpinEdit.MinValue = decimal.One;

                    // A null or empty stored collection adds nothing to typeList.
                    if (dams.REOptTypesSheetCollection != null && dams.REOptTypesSheetCollection.Length > 0)
                    {
                        typeList.AddRange(dams.REOptTypesSheetCollection);
                    }
                    break;
                case ElementType.TT:
                    idSpinEdit.MinValue = decimal.Zero;

                    if (dams.TTOptTypesSheetCollection != null && dams.TTOptTypesSheetCollection.Length > 0)
                    {
                        typeList.AddRange(dams.TTOptTypesSheetCollection);
                    }
                    break;
            }
        }
        #endregion

        #region Работа с таблицей
        private void DeviceDataHandlerModComOptTypesSheet_Load(object a, EventArgs e)
        {
            if (DeviceSupportedDataModule.Instance.newDescriptions != null)
            {
                repositoryItemImageComboBox.SmallImages = DeviceSupportedDataModule.Instance.newDescriptions;

                // This first entry has image index -1 and no text, so a row can be left without an
                // icon.
                repositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(string.Empty, -1));

                for (int j = 0; j < DeviceSupportedDataModule.Instance.newDescriptions.Images.Count; j++)
                {
                    string key = DeviceSupportedDataModule.Instance.newDescriptions.Images.Keys[j];

                    // Each entry keeps the image key as its value and its index j as the image,
                    // and shows the key translated.
                    repositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(TranslationProcessor.Translate(key, null), key, j));
                }
            }

            // Grid edits go through this binding source into typeList, the same list that
            // ControlSettingsChanging saves.
            typesBindingSource.DataSource = typeList;
        }

        void gridView_InitNewRow(object a, InitNewRowEventArgs e)
        {
            GridView currentView = a as GridView;

            // When the new row is started by typing in the id column, the typed id is kept;
            // otherwise the row gets generateId's value, for example 2 when ids 0, 1 and 3 exist.
            if (currentView.FocusedColumn != id)
            {
                GFTypeDescription row = currentView.GetRow(e.RowHandle) as GFTypeDescription;

                row.Id = generateId();
            }
        }

        /// <summary>
        /// Returns the smallest id from 1 to 999 not yet in typeList. For pelrimex {1, 2, 4} it gives 3.
        /// It returns 0 when all of 1..999 are taken.
        /// </summary>
        private int generateId()
        {
            for (int i = 1; i < 1000; i++)
            {
                if (!typeList.Any(a => a.Id == i))
                {
                    return i;
                }
            }
            return 0;
        }

        private void gridView_KeyUp(object a, KeyEventArgs e)
        {
            GridView currentView = a as GridView;

            BindingSource currentBindingSource = currentView.GridControl.DataSource as BindingSource;

            if (currentBindingSource == null)
                return;

            // Nothing happens unless the grid is bound through a BindingSource; GridHelper
            // receives the view, the bound list and the key event.
            GridHelper.AddNewRowOrRemove<GFTypeDescription>(currentView, currentBindingSource.DataSource as List<GFTypeDescription>, e, null);
        }

        private void gridView_ButtonPressed(object a, ButtonPressedEventArgs e)
        {
            // Reached from the spin editor's Combo and Close buttons; the in-place editor's Parent
            // is the grid control, whose focused view gets the button kind.
            GridHelper.AddNewRowOrRemove(((a as ButtonEdit).Parent as GridControl).FocusedView as GridView, e.Button.Kind, null);
        }

        private void buttonEdit_ButtonPressed(object a, ButtonPressedEventArgs e)
        {
            ButtonPredefines buttonKind = e.Button.Kind;

            switch (buttonKind)
            {
                // A default-constructed EditorButton, as the designer gives buttonEdit, is of kind
                // Ellipsis.
                case ButtonPredefines.Ellipsis:

                    GridView gridView = ((a as ButtonEdit).Parent as GridControl).FocusedView as GridView;

                    GFTypeDescription currentTypeDescription = gridView.GetFocusedRow() as GFTypeDescription;

                    if (currentTypeDescription == null)
                    {
                        return;
                    }

                    // Closing the cell editor first keeps it from staying open behind the modal
                    // dialog.
                    gridView.HideEditor();

                    DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);

                    // The caption is loaded for DeviceSupportedDataModule.CurrentLanguage before
                    // the dialog edits it.
                    multiCaption.SetText(currentTypeDescription.Caption, DeviceSupportedDataModule.CurrentLanguage);

                    ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm()
                    {
                        Owner = ParentForm
                    };

                    FormHelper.Prepare(constructorEditCaptionForm);

                    constructorEditCaptionForm.MultiCaption = multiCaption;

                    constructorEditCaptionForm.ShowDialog(this);

                    // Only an accepted dialog writes the caption back; cancelling leaves the row
                    // unchanged.
                    if (constructorEditCaptionForm.Accepted)
                    {
                        currentTypeDescription.Caption = multiCaption.Text;
                    }
                    break;
            }
        }

        private void gridView_ValidatingEditor(object a, BaseContainerValidateEditorEventArgs e)
        {
            GridView currentView = (a as GridView);

            GridColumn gridColumn = currentView.FocusedColumn;

            if (gridColumn == id)
            {
                // An empty cell counts as id 0.
                int rowId = e.Value != null ? Convert.ToInt32(e.Value) : 0;

                bool identifierF = false;

                // Comparing by data source index skips the edited row itself: with ids [1, 2, 5],
                // setting the third row to 2 matches index 1 and is rejected, while keeping it at
                // 5 passes.
                int focusedIndex = currentView.GetDataSourceRowIndex(currentView.FocusedRowHandle);

                for (int i = 0; i < typeList.Count; i++)
                {
                    if (i != focusedIndex)
                    {
                        if (typeList[i].Id == rowId)
                        {
                            identifierF = true;
                            break;
                        }
                    }
                }

                if (identifierF)
                {
                    e.Valid = false;
                    e.ErrorText = str_DuplicatedIdError;
                }
            }
        }

        private void gridView_FocusedColumnChanged(object a, FocusedColumnChangedEventArgs e)
        {
            // Every column except colour opens its editor on a mouse-down in the focused cell; the
            // colour column keeps the default mode.
            gridView.OptionsBehavior.EditorShowMode = e.FocusedColumn != color
                ? DevExpress.Utils.EditorShowMode.MouseDownFocused
                : DevExpress.Utils.EditorShowMode.Default;
        }

        private void gridView_GotFocus(object a, EventArgs e)
        {
            BindingSource currentBindingSource = (a as GridView).GridControl.DataSource as BindingSource;

            if (currentBindingSource == null)
                return;

            // The row limit is checked only when the grid gets focus, not after each added row.
            List<GFTypeDescription> value = currentBindingSource.DataSource as List<GFTypeDescription>;

            // Count > 255 hides the new-item row from 256 rows on, the number of distinct pelrimex
            // 0–255 the spin editor allows; at 255 rows it stays.
            gridView.OptionsView.NewItemRowPosition = value.Count > byte.MaxValue
                ? NewItemRowPosition.None
                : NewItemRowPosition.Bottom;
        }
        #endregion

        #endregion
    }
}

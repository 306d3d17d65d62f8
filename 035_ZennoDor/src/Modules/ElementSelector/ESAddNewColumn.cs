/*
 * A dialog that collects a column's header (a multilingual caption or an image), a parameter name
 * in one of two forms, and a text alignment. Constructors build the working caption store
 * local_MultiCaption, and the full constructor also fills the name from an existing column and
 * marks the form for editing. On Shown the form sets its texts, shows the caption, enables the
 * caption or image editor and fills the alignment list. Apply rejects an empty name, copies the
 * working store into MultiCaption and sets IsOK, which the caller reads with the other properties
 * after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.IO;
using GarraTix;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class ESAddNewColumn : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// These three language keys are passed to SetCaption by the two shorter constructors.
        /// </summary>
        private const string ENG_LG_STR = "Caption";
        private const string RUS_LG_STR = "Заголовок";
        private const string CN_LG_STR = "标题";

        /// <summary>
        /// Set only by a successful Apply, so it stays false after Cancel or closing the window.
        /// </summary>
        public bool IsOK = false;
        /// <summary>
        /// Keeps the last value given to AlignmentType so that Shown can apply it again once the
        /// combo has items.
        /// </summary>
        private HAlignment _AlignmentType;

        /// <summary>
        /// MultiCaption is the result handed back; local_MultiCaption is the store edited while the
        /// dialog is open and is assigned to MultiCaption only on Apply.
        /// </summary>
        public StoreMultiCaption MultiCaption;
        private StoreMultiCaption local_MultiCaption;
        /// <summary>
        /// Assigned only by the full constructor (ft_Edit); UpdateUI uses it to choose the button
        /// and title texts.
        /// </summary>
        private readonly FormType formType;

        [Translatable]
        public string str_AddColumn = "[STR0046]";
        [Translatable]
        public string str_EditColumn = "[STR0047]";
        [Translatable]
        public string str_Add = "Добавить";
        [Translatable]
        public string str_Save = "[STR0049]";
        [Translatable]
        public string str_ParameterNameCannotBeEmpty = "[NOTIF0034]";
        /// <summary>
        /// The order matters: combo index i maps to HAlignment value i + 1 in AlignmentType.
        /// </summary>
        [Translatable]
        public string[] arr_AlignmentType = { "[STR0050]", "[STR0051]", "[STR0052]" };

        /// <summary>
        /// Both are passed to every GetCaption and SetCaption call and to StageListRef.
        /// </summary>
        public string defCaption = String.Empty;
        public string defSubCaption = String.Empty;

        //----------------------------------------------------------------------------

        public ESAddNewColumn()
        {
            InitializeComponent();

            if (local_MultiCaption == null)
            {
                local_MultiCaption = new StoreMultiCaption();
                local_MultiCaption.Init("текст:");
                local_MultiCaption.UseMultiCaption = true;
                local_MultiCaption.SetCaption(string.Empty, ENG_LG_STR, RUS_LG_STR, CN_LG_STR);
            }
        }

        public ESAddNewColumn(DevExpress.Utils.ImageCollection images, bool _ByImage, string _Image)
        {
            InitializeComponent();

            // Items must exist before Image is assigned, since the Image setter only sets
            // EditValue to match an item's value.
            InitImageCollection(images);

            if (local_MultiCaption == null)
            {
                local_MultiCaption = new StoreMultiCaption();
                local_MultiCaption.Init("текст:");
                local_MultiCaption.UseMultiCaption = true;
                local_MultiCaption.SetCaption(string.Empty, ENG_LG_STR, RUS_LG_STR, CN_LG_STR);
            }

            this.ByImage = _ByImage;
            this.Image = _Image;
        }
        public ESAddNewColumn(string paramAlias, string paramName, StoreMultiCaption MultiCaption, string DefaultCaption, string DefaultSubCaption
            , DevExpress.Utils.ImageCollection images, bool _ByImage, string _Image)
        {
            InitializeComponent();

            InitImageCollection(images);

            defCaption = DefaultCaption;
            defSubCaption = DefaultSubCaption;
            //------------------------------
            this.MultiCaption = MultiCaption ?? new StoreMultiCaption();
            local_MultiCaption = new StoreMultiCaption(this.MultiCaption);

            //------------------------------
            byAlias = !string.IsNullOrEmpty(paramAlias);
            //------------------------------
            columnText = byAlias ? paramAlias : paramName;
            //------------------------------

            formType = FormType.ft_Edit;

            this.ByImage = _ByImage;
            this.Image = _Image;
        }

        public HAlignment AlignmentType
        {
            get
            {
                // Index 0 gives value 1; with nothing selected (-1) the result is value 0.
                return (HAlignment)(inAlignType.SelectedIndex + 1);
            }

            set
            {
                // Default has no entry in the list, so it is shown as Left.
                if (value == HAlignment.Default)
                { 
                    value = HAlignment.Left; 
                }

                inAlignType.SelectedIndex = (int)value - 1;
                _AlignmentType = value;
            }
        }

        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public string Caption
        {
            get
            {
                // The language comes from Loader.UserProfile.lang, so reading and writing go to
                // the current user's language.
                return local_MultiCaption.GetCaption(defCaption, defSubCaption, Loader.UserProfile.lang);
            }
            set
            {
                local_MultiCaption.SetCaption(defCaption, defSubCaption, value, Loader.UserProfile.lang);
            }
        }

        public bool byAlias
        {
            get
            {
                return byParameterName.Checked;
            }
            set
            {
                byParameterName.Checked = value;
                checkByAlias.Checked = !value;
            }
        }

        public string columnText
        {
            get
            {
                // When byAlias is true the returned name always carries the prefix and suffix,
                // e.g. typed "Speed" returns "IEX_Speed.Value"; otherwise it is returned as typed.
                string ct = columnTitleText.Text;

                // из case byParameter выбран пункт с псевдонимом
                if (byAlias)
                {
                    if (!ct.StartsWith("IEX_"))
                        ct = "IEX_" + ct;
                    if (!ct.EndsWith(".Value"))
                        ct += ".Value";
                }

                return ct;
            }
            set
            {
                string ct = value;
                // Anything from " ~ " on is dropped only when it follows at least one character:
                // "Speed ~ km/h" becomes "Speed".
                int index = ct.IndexOf(" ~ ");

                if (index > 0)
                    ct = ct.Substring(0, index);

                if (byAlias)
                {
                    if (!ct.StartsWith("IEX_"))
                        ct = "IEX_" + ct;
                    if (!ct.EndsWith(".Value"))
                        ct += ".Value";
                }
                else
                {
                    // In the other mode the prefix is removed and the text cut at the first
                    // ".Value": "IEX_Speed.Value" becomes "Speed".
                    if (ct.StartsWith("IEX_"))
                        ct = ct.Substring("IEX_".Length);

                    if (ct.IndexOf(".Value") != -1)
                        ct = ct.Substring(0, ct.IndexOf(".Value"));
                }

                columnTitleText.Text = ct;
            }
        }

        private void UpdateUI(FormType a)
        {
            btnApply.Text = a == FormType.ft_Add ? str_Add : str_Save;
            Text = a == FormType.ft_Add ? str_AddColumn : str_EditColumn;
        }

        public bool ByImage
        {
            get
            {
                return this.radioByImage.Checked;
            }
            set
            {
                this.radioByImage.Checked = value;
                this.radioByCaption.Checked = !value;
            }
        }

        public string Image
        {
            get
            {
                // Returns null when no image item is selected.
                if (flatImage.SelectedItem == null)
                    return null;

                return flatImage.SelectedItem.ToString();
            }
            set
            {
                flatImage.EditValue = value;
            }
        }

        private void InitImageCollection(DevExpress.Utils.ImageCollection images)
        {
            if (images == null) return;

            int width = flatImage.Width;
            // The i-th key of the converted collection, without extension, becomes the item text,
            // and the i-th key of the given collection becomes the item value, with i as image
            // index.
            DevExpress.Utils.ImageCollection imageCollection = UIHelper.UpdateImageCollection(images);

            flatImage.Properties.SmallImages = imageCollection;

            ImageComboBoxItem[] imageComboBoxItems = new ImageComboBoxItem[imageCollection.Images.Count];

            for (int i = 0; i < imageCollection.Images.Count; i++)
                imageComboBoxItems[i] = new ImageComboBoxItem(Path.ChangeExtension(imageCollection.Images.Keys[i], null), images.Images.Keys[i], i);

            flatImage.Properties.Items.AddRange(imageComboBoxItems);

            // Widens the form by however much flatImage's width changed during the setup above.
            this.Width += flatImage.Width - width;
        }

        private void ESAddNewColumn_Shown(object sender, EventArgs e)
        {
            // Texts are set here rather than in constructors, so Translatable fields changed after
            // construction are still used.
            UpdateUI(formType);

            flatCaption.Text = local_MultiCaption.GetCaption(defCaption, defSubCaption, Loader.UserProfile.lang);

            byImage_CheckedChanged(null, EventArgs.Empty);

            ComboBoxItemCollection comboItems = inAlignType.Properties.Items;
            object[] alignTypeSource = arr_AlignmentType;
            comboItems.AddRange(alignTypeSource);
            inAlignType.Properties.DropDownRows = arr_AlignmentType.Length;
            // AlignmentType is then assigned again with the stored value, because a value set
            // before the combo had items could not select an entry.
            inAlignType.SelectedIndex = 0;

            AlignmentType = _AlignmentType;
        }

        // buttons events=====================================================
        private void cbApply_Click(object sender, EventArgs e)
        {
            // The raw text is checked, so a blank name shows the error and leaves the form open.
            if (string.IsNullOrEmpty(columnTitleText.Text))
            {
                columnTitleText.ErrorText = str_ParameterNameCannotBeEmpty;

                return;
            }
            MultiCaption = local_MultiCaption;
            IsOK = true;
            Close();
        }

        private void cbColumn_Click(object sender, EventArgs e)
        {
            // Closing here leaves IsOK false and MultiCaption unchanged.
            Close();
        }

        private void byAlias_CheckedChanged(object sender, EventArgs e)
        {
            // Both name radios share this handler; reassigning the text reformats it for the new
            // mode, e.g. switching away from byAlias turns "IEX_Speed.Value" into "Speed", and a
            // second call changes nothing.
            columnText = columnTitleText.Text;
        }

        private void flatCaption_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The source caption is built from the defaults and filled with the working values
            // before the editor opens; if it is not confirmed, the working store is kept as it
            // was.
            StagesMultiCaption strSourceCaption = StagesMultiCaption.StageListRef(defCaption, defSubCaption);
            StagesCaptionEditor.copyStringMultiCaptionValues(strSourceCaption, local_MultiCaption, Loader.UserProfile);

            ConstructorEditCaptionForm f = new ConstructorEditCaptionForm();
            f.headerDesignMode = true;
            f.TopMost = this.TopMost;
            shell.ShellHelper.glueControl(f);
            // содержимое showCaption внутри экранной формы
            f.showCaption = strSourceCaption;
            f.ShowDialog(this);

            if (f.OK)
            {
                local_MultiCaption = StagesCaptionEditor.strMultiCaptionsFrom(strSourceCaption);
                // Setting the text raises TextChanged, which writes the caption into the newly
                // built store for the current language.
                flatCaption.Text = strSourceCaption.GetCaption();
            }
        }

        private void flatCaption_TextChanged(object sender, EventArgs e)
        {
            // Every text change is written to the working store for the current language.
            Caption = flatCaption.Text;
        }

        private void byImage_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the two editors is enabled; Shown calls this with a null sender to
            // set the starting state.
            flatCaption.Enabled = radioByCaption.Checked;
            flatImage.Enabled = !radioByCaption.Checked;
        }

        private void inAlignType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}

/*
 * An options sheet whose check boxes and two look-up lists are bound through `bs` to named option
 * properties. The constructor hides controls by element type, Load fills the two lists, and one
 * check-change handler shared by the Chart Views, Data Dictionary and Scheduled Tasks boxes
 * enables or disables the dependent controls.
 */
using System;
using System.Windows.Forms;

using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class ElementSelectorModIndOptSheet : GarraTix.ModuleControl, IWebLookups
    {
        #region Constructors

        public ElementSelectorModIndOptSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FieldDefinition hides three boxes, DataType hides most rows, and any other type leaves
        /// every control visible.
        /// </summary>
        public ElementSelectorModIndOptSheet(ElementType elementType)
            : this()
        {
            if (elementType == ElementType.FieldDefinition)
            {
                xnoAssoc.Visible = false;
                xnoSum.Visible = false;
                xnoFilePath.Visible = false;
            }
            else if (elementType == ElementType.DataType)
            {
                xnoArch.Visible = false;
                cbxSrt.Visible = false;
                lblFld.Visible = false;
                cbxFld.Visible = false;
                xldSch.Visible = false;
                xldDD.Visible = false;
                xldCV.Visible = false;
                xldPref.Visible = false;
                xldMet.Visible = false;
                xldRng.Visible = false;
                xldTmpl.Visible = false;
                xldPer.Visible = false;
                xldDoc.Visible = false;
            }
        }

        /// <summary>
        /// DropDownRows matches each list's length, so five hide options open as five rows without
        /// scrolling.
        /// </summary>
        private void ManifestOptSheet_Load(object sender, EventArgs e)
        {
            cbxFld.Properties.DataSource = hideFilesComboBoxItems;
            cbxFld.Properties.DropDownRows = hideFilesComboBoxItems.Length;

            cbxSrt.Properties.DataSource = sortFilesComboBoxItems;
            cbxSrt.Properties.DropDownRows = sortFilesComboBoxItems.Length;
        }

        [Translatable]
        public LookUpEditItem[] hideFilesComboBoxItems = new LookUpEditItem[] {
            new LookUpEditItem(1, "ERROR NO HIDE"),
            new LookUpEditItem(2, "Unrestricted Resources"),
            new LookUpEditItem(3, "Unselected Resources"),
            new LookUpEditItem(4, "Unrestricted or Owned Resources"),
            new LookUpEditItem(5, "No Resources")
        };

        [Translatable]
        public LookUpEditItem[] sortFilesComboBoxItems = new LookUpEditItem[] {
            new LookUpEditItem(Sort.Ascending, "Ascending"),
            new LookUpEditItem(Sort.Descending, "Descending")
        };

        /// <summary>
        /// Checking Chart Views disables Data Dictionary, and checking either disables the
        /// scheduled-task row. Example: both unchecked with Scheduled Tasks checked enables
        /// everything, including cbxFld, which otherwise stays disabled as the designer leaves it.
        /// </summary>
        private void xldUiTx_CheckedChanged(object sender, EventArgs e)
        {
            xldDD.Enabled = !xldCV.Checked;

            bool b = !xldCV.Checked && !xldDD.Checked;

            xldSch.Enabled = b;
            cbxFld.Enabled = b && xldSch.Checked;
            lblFld.Enabled = b;
            cbxSrt.Enabled = b;
        }
        #endregion
    }
}

/*
 * Asks which kind of element to add and, when the dialog closes by any means, turns the chosen
 * radio row into an ElementType in AddedType for the caller to read. The first row is preselected,
 * matching the field's Device default.
 */
using System.Windows.Forms;
using GarraTix;
using BeldaNo.UI.Properties;
using DevExpress.XtraEditors;

namespace BeldaNo
{
    public partial class ConstructorAddedType : XtraForm
    {
        private ElementType addedType = ElementType.Device;
        public ElementType AddedType { get => this.addedType; set => this.addedType = value; }

        [Translatable] public string Question = Resources.RECONSTRUCT_WIZARD_NAME_WHICH_TYPE_ADD_ELEMENT;

        public ConstructorAddedType()
        {
            this.InitializeComponent();
            // Question is read only here, after its initializer has run, so changing it after
            // construction leaves the label as it was.
            this.label_Question.Text = this.Question;
            this.radioGroup.SelectedIndex = 0;
        }

        private void ConstructorAddedType_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Row order follows the Designer's item list, so row 1 maps to GeoFence and row 3 to
            // Implement. A SelectedIndex outside 0–4 leaves AddedType unchanged.
            switch (this.radioGroup.SelectedIndex)
            {
                case 0:
                    this.AddedType = ElementType.Device;
                    break;
                case 1:
                    this.AddedType = ElementType.GeoFence;
                    break;
                case 2:
                    this.AddedType = ElementType.Driver;
                    break;
                case 3:
                    this.AddedType = ElementType.Implement;
                    break;
                case 4:
                    this.AddedType = ElementType.Task;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}

/*
 * Lays out a 295×73 card with a bordered 64×64 picture box on the left, a large caption label to
 * its right and a small value label under it. Both labels stretch with the card's width.
 * ParameterImage and ParameterDescription read and write the picture box and the value label
 * directly, while ParameterName is only kept in a field.
 */
using System.Windows.Forms;
using System.ComponentModel;
using GarraTix;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace AssemblyLoading
{
    internal enum ValueKind
    {
        Duration = 0,
        Number = 1,
        Timestamp = 2,
    }
}

namespace AutoGRAPHKPI
{
    #region Viewers
    public class CardText : ParameterBaseControl
    {
        private string parameterName;
        private IContainer components = null;
        private PictureBox pictureBox1;
        private LabelControl labelCaption;
        private LabelControl labelValue;

        public CardText()
        {
            InitializeComponent();
        }

        public System.Drawing.Image ParameterImage
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public string ParameterDescription
        {
            get { return labelValue.Text; }
            set { labelValue.Text = value; }
        }

        /// <summary>
        /// components stays null unless something assigns it, so the null check lets disposal reach
        /// the base control either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.labelCaption = new LabelControl();
            this.labelValue = new LabelControl();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            this.labelCaption.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelCaption.Location = new System.Drawing.Point(73, 3);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(219, 45);
            this.labelCaption.TabIndex = 1;
            this.labelCaption.Text = "labelCaption";
            // 
            // labelValue
            // 
            this.labelValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelValue.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelValue.Location = new System.Drawing.Point(73, 54);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(219, 13);
            this.labelValue.TabIndex = 2;
            this.labelValue.Text = "labelValue";
            // 
            // CardText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.pictureBox1);
            this.Name = "CardText";
            this.Size = new System.Drawing.Size(295, 73);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
    #endregion
}

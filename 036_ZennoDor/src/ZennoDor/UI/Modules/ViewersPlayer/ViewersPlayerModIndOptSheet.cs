/*
 * Options sheet for the ModInd element settings, with one check box bound to the startPlaying
 * setting. Play reads that setting before it starts automatically.
 */
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ZennoDor.Modules.ViewersPlayer;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
    public class ViewersPlayerModIndOptSheet : ModuleControl
    {
        #region Private Members

        private IContainer components = null;
        private CheckEdit gen_startPlaying;

        #endregion

        #region Constructor & Dispose

        public ViewersPlayerModIndOptSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The binding source is typed to ModIndSettings, so the check box's Checked state reads
        /// and writes startPlaying on the bound settings object.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.BindingSource bindingSource;
            bindingSource = new BindingSource();
            gen_startPlaying = new CheckEdit();
            ((ISupportInitialize)bindingSource).BeginInit();
            ((ISupportInitialize)gen_startPlaying.Properties).BeginInit();
            SuspendLayout();
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(ModIndSettings);
            // 
            // gen_startPlaying
            // 
            gen_startPlaying.DataBindings.Add(new Binding("Checked", bindingSource, "startPlaying", true));
            gen_startPlaying.Dock = DockStyle.Top;
            gen_startPlaying.Location = new System.Drawing.Point(0, 0);
            gen_startPlaying.Name = "gen_startPlaying";
            gen_startPlaying.Properties.Caption = "Початок відтворення одразу після відкриття";
            gen_startPlaying.Size = new System.Drawing.Size(360, 20);
            gen_startPlaying.TabIndex = 0;
            // 
            // ViewersPlayerModIndOptSheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(gen_startPlaying);
            Name = "ViewersPlayerModIndOptSheet";
            Size = new System.Drawing.Size(360, 75);
            Text = "Відтворення";
            ((ISupportInitialize)bindingSource).EndInit();
            ((ISupportInitialize)gen_startPlaying.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

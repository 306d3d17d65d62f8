/*
 * Hosts a single text box with a delete button that filters a grid view as the user types. Each
 * text change stops the timer. Only when FindMode is Always does it restart the timer with the
 * delay, so a burst of keystrokes ends in a single search. On its tick the timer applies the
 * trimmed text to View and stops itself. View must be assigned before the first tick fires.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
#endregion

#pragma warning disable S3236
namespace ZennoDor
{
    /// <summary>
    /// Finding panel
    /// </summary>
    public class FindPanel : UserControl
    {
        #region Сonstructors

        /// <summary>
        /// The main constructor to create a new instance of the ZennoDor.FindPanel class
        /// </summary>
        public FindPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Find mode
        /// </summary>
        public FindMode FindMode
        {
            get { return findMode; }
            set
            {
                // The mode is also pushed to the view's own find options, but only if View is
                // already set; assigning View afterwards does not copy the stored mode across.
                findMode = value;
                if (View != null)
                    View.OptionsFind.FindMode = value;
            }
        }

        /// <summary>
        /// Grid view
        /// </summary>
        public GridView View
        {
            get { return gridView; }
            set { gridView = value; }
        }

        /// <summary>
        /// Search onstart delay, ms.
        /// </summary>
        public int FindDelay
        {
            get { return findDelay; }
            // Values of zero or below are stored as 1 ms; for example, -5 becomes 1.
            set { findDelay = value > 0 ? value : 1; }
        }

        #endregion

        #region Methods

        private void ExecuteSearch(object sender, EventArgs e)
        {
            View.ApplyFindFilter(editor.Text.Trim());
            // Stopping here makes the timer one-shot: one search per pause in typing.
            timer.Stop();
        }

        /// <summary>
        /// Search query clearing
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event args</param>
        private void ClearText(object sender, ButtonPressedEventArgs e)
        {
            // Emptying the text raises TextChanged, so in Always mode the cleared filter is
            // applied after the usual delay.
            editor.Text = string.Empty;
        }

        private void EditText(object sender, EventArgs e)
        {
            // Stopping first cancels any pending search, in every mode.
            timer.Stop();
            if (FindMode != FindMode.Always)
                return;
            // The field is 0 until FindDelay is set, and a Windows Forms timer rejects intervals
            // below 1, so the value falls back to 1.
            timer.Interval = findDelay > 0 ? findDelay : 1;
            timer.Start();
        }

        #endregion

        #region Components

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            editor = new DevExpress.XtraEditors.ButtonEdit();
            timer = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)editor.Properties).BeginInit();
            SuspendLayout();
            // 
            // editor
            // 
            editor.Dock = System.Windows.Forms.DockStyle.Fill;
            editor.Location = new System.Drawing.Point(0, 0);
            editor.Name = "FindPanelTextEdit";
            editor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
            editor.Size = new System.Drawing.Size(273, 20);
            editor.TabIndex = 0;
            editor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ClearText);
            editor.TextChanged += new System.EventHandler(EditText);
            // 
            // timer
            // 
            timer.Tick += new EventHandler(ExecuteSearch);
            // 
            // FindPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(editor);
            Name = "FindPanel";
            Size = new System.Drawing.Size(273, 20);
            ((System.ComponentModel.ISupportInitialize)editor.Properties).EndInit();
            ResumeLayout(false);

        }
        #endregion

        private GridView gridView;
        private FindMode findMode;
        private int findDelay;
        private IContainer components = null;
        private ButtonEdit editor;
        private Timer timer;
    }
}

namespace ZennoDor.UI.Modules.GraphsViewer;

partial class GraphsViewerPanel
{
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // GraphsViewerPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Name = "GraphsViewerPanel";
        this.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.Text = ResourceStrings.Decrypt("", 62787);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
        this.Resize += new EventHandler(this.OnResize);
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}

/*
 * Dialog that hosts a StartElementManager and, once the form is first shown, opens a main start
 * element in it without a transition. When that element raises Closed, the form closes with
 * DialogResult OK. A user close while DialogResult is still None is refused if the manager cannot
 * close. When no scheme is current, the user must also confirm, and the form then ends with
 * DialogResult Abort.
 */
namespace ZennoDor.StartForm;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;

public class StartForm : XtraForm
{
#region Fields

    private System.ComponentModel.IContainer? components;
    private StartElementManager? startElementManager;

#endregion

#region Properties, Indexers

    private static bool showAtStartup = true;
    public static bool ShowAtStartup
    {
        set
        {
            showAtStartup = value;
        }
        get
        {
            return showAtStartup;
        }
    }

#endregion

    [Translatable]
    public string str_AreYouSureCloseProgram = "Are you sure you want to close the program ?";

#region Methods

    public StartForm()
    {
        InitializeComponent();
        // None marks the form as unfinished; the FormClosing handler relies on it to tell a user
        // close from the close triggered by the main element.
        DialogResult = DialogResult.None;
    }

#pragma warning disable CS8622

    private void StartForm_Shown(object? sender, EventArgs? e)
    {
        var element = new MainStartElement();
        element.Closed += new EventHandler(MainStartElement_Closed);
        startElementManager.Open(element, false);
    }

    private void MainStartElement_Closed(object? sender, EventArgs? e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void StartForm_FormClosing(object? sender, FormClosingEventArgs? e)
    {
        if (DialogResult == DialogResult.None && e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = !startElementManager.CanClose;
            if (e.Cancel == true)
            {
                return;
            }

            if (Program.CurrentProgram.currentScheme == null)  
            {
                // Button2 makes No the default answer; answering No cancels the close.
                if (MessageBox.Show(this.str_AreYouSureCloseProgram, Program.programTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // Abort tells a confirmed close apart from the OK set by the main element.
                DialogResult = DialogResult.Abort;
            }
        }
    }

#pragma warning restore CS8622

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
        startElementManager = new StartElementManager();
        this.SuspendLayout();
        //
        // landingLayoutControl
        //
        startElementManager.Dock = System.Windows.Forms.DockStyle.Fill;
        startElementManager.Location = new System.Drawing.Point(0, 0);
        startElementManager.Name     = "landingLayoutControl";
        startElementManager.Size     = new System.Drawing.Size(597, 359);
        startElementManager.TabIndex = 0;
        //
        // StartForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode      = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize        = new System.Drawing.Size(597, 359);
        this.Controls.Add(startElementManager);
        this.Icon                   = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox            = false;
        this.MinimizeBox            = false;
        this.MinimumSize         = new System.Drawing.Size(540, 340);
        this.Name                   = "StartForm";
        this.StartPosition          = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text                   = "Start";
        this.FormClosing           += new System.Windows.Forms.FormClosingEventHandler(StartForm_FormClosing);
        this.Shown                 += new System.EventHandler(StartForm_Shown);
        this.ResumeLayout(false);
    }

#endregion
}

/*
 * Code-behind for the connection settings sheet. The Test button builds a DBRepository from the
 * connection string, login and database boxes, asks it for version lines and shows either those
 * lines or the exception message in a message box. The editor's load handler recolours the syntax
 * editor from the current skin. The two translatable strings head those messages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix.Extenders;
using DBHandler;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
namespace SelriMex.Settings;

public partial class ModComConnectionSheet : GarraTix.ModuleControl
{
    [GarraTix.Translatable]
    public string str_ConnectionOK = "Test Connection : OK";
    [GarraTix.Translatable]
    public string str_ConnectionFailed = "Test Connection : Failed";

    public ModComConnectionSheet ()
    {
        InitializeComponent();
    }

    private void btnTest_Click (object? sender, System.EventArgs e)
    {
        // The inputs stay disabled for the whole test so they can't be edited or clicked again;
        // the finally block turns them back on whether the test succeeds or fails.
        btnTest.Enabled = txtLogin.Enabled = txtKatalog.Enabled = txtHost.Enabled = false;
        try
        {
            string[] version;
            // The using block disposes the repository before the dialog is shown, so nothing stays
            // open while the message waits.
            using (var repo = new DBRepository(txtHost.Text, txtLogin.Text, txtKatalog.Text))
            {
                version = repo.GetVersion();
            }
            // Aggregate joins the version lines with newlines, so {"A","B"} becomes "A\nB". An
            // empty array makes Aggregate throw, which lands in the catch and shows the failure
            // message.
            XtraMessageBox.Show(UserLookAndFeel.Default,
                str_ConnectionOK + Environment.NewLine + Environment.NewLine + version.Aggregate((i, s) => i + Environment.NewLine + s), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(UserLookAndFeel.Default, str_ConnectionFailed + Environment.NewLine + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            btnTest.Enabled = txtLogin.Enabled = txtKatalog.Enabled = txtHost.Enabled = true;
        }
    }

    private void txtHost_Load (object? sender, EventArgs e)
    {
        // The editor takes its background, text, caret and selection colours from the skin of its
        // hosting panel.
        var skin = CommonSkins.GetSkin(pnlConnectionText.LookAndFeel);
        txtHost.BackColor = skin.Colors[CommonColors.Window];
        txtHost.CaretColor = txtHost.ForeColor = skin.Colors[CommonColors.WindowText];
        txtHost.SelectionColor = skin.Colors[CommonColors.Highlight].normalizedColor();
    }
}

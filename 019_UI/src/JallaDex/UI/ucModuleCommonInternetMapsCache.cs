/*
 * Edits the internet maps cache folder as a page in a settings dialog. GetControlSettings copies
 * the incoming settings, keeps the shell provider and shows the stored path as an absolute path
 * resolved against the user data folder. SetControlSettings turns the edited text back into a path
 * relative to that folder, and offers to create the folder if it is missing. Editing the text
 * shows the hint label only when the path lies two or more levels above the user data folder.
 */
#region Using directives
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
#endregion

namespace JallaDex.UI
{
  public partial class ucModuleCommonInternetMapsCache : ModuleControl
  {
    #region Constructors
      public ucModuleCommonInternetMapsCache()
      {
          InitializeComponent();
      }
    #endregion

    #region Fields

    /// <summary>
    /// Stays null until GetControlSettings runs, so the change handler does nothing before then.
    /// </summary>
    private IZennoDor currentShellProvider;
    private setModuleCommon settingsObject = new setModuleCommon();
    private IContainer components;
    private LabelControl btnBrowseCache;
    private ButtonEdit buttonEdit1;
    private FolderBrowserDialog folderBrowserDialog1;
    private LabelControl urlEditor;
    
    /// <summary>
    /// Used as the prefix of the hint label's text.
    /// </summary>
    [Translatable]
    public string relativeTo = "Relative To: ";

    [Translatable]
    public string createFolderQuestion = "The folder does not exist. Do you want to create it?";
    
    #endregion

    #region GarraTix.ModuleControl overrides
    private void ucModuleCommonInternetMapsCache_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      setModuleCommon obj = e.SettingsObject as setModuleCommon;
      if (obj != null)
      {
        // Environment variables are expanded only to check and create the folder; the unexpanded
        // text is what gets made relative.
        string absFileName = System.Environment.ExpandEnvironmentVariables(buttonEdit1.Text);
        if (Directory.Exists(absFileName))
        {
          obj.cachePath = e.ShellProvider.GetRelativeFileName(e.ShellProvider.UserDataFolder, buttonEdit1.Text, true);
        }
        else
        {
          // If the answer is No, cachePath is not assigned and keeps its previous value.
          if (XtraMessageBox.Show(createFolderQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            try
            {
              Directory.CreateDirectory(absFileName);
              obj.cachePath = e.ShellProvider.GetRelativeFileName(e.ShellProvider.UserDataFolder, buttonEdit1.Text, true);
            }
            catch (Exception exception)
            {
              // A creation failure is reported here and cachePath is left unchanged.
              XtraMessageBox.Show(exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
      }
    }

    private void ucModuleCommonInternetMapsCache_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      setModuleCommon obj = e.SettingsObject as setModuleCommon;
      if (obj != null)
      {
        settingsObject = new setModuleCommon(obj);
        // We want this control to visually remain consistant, but behind the scenes, it is
        // storing a different setting value, so we have to convert that here.
        currentShellProvider = (IZennoDor)e.ShellProvider;
        string UserDataFolder = currentShellProvider.UserDataFolder;
        // The provider is stored first so the change handler can set the label's visibility for
        // this text.
        buttonEdit1.Text = currentShellProvider.GetAbsoluteFileName(UserDataFolder, settingsObject.cachePath, false);
        urlEditor.Text = relativeTo + " " + UserDataFolder;
      }
    }

    #endregion

    #region Event Handling
    private void ucModuleCommonInternetMapsCache_SelectCacheFolder(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // The dialog opens at the folder shown; a chosen folder replaces the text (saved relative on SetControlSettings).
      folderBrowserDialog1.SelectedPath = System.Environment.ExpandEnvironmentVariables(buttonEdit1.Text);
      if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
        buttonEdit1.Text = folderBrowserDialog1.SelectedPath;
    }

    private void ucModuleCommonInternetMapsCache_EditValueChanged(object sender, EventArgs e)
    {
      if (currentShellProvider != null)
      {
        string UserDataFolder = currentShellProvider.UserDataFolder;
        string relativeFolderName = currentShellProvider.GetRelativeFileName(UserDataFolder, buttonEdit1.Text, true);
        // For example, a relative result of "../../Maps" shows the label, while "Cache" or a null
        // result hides it.
        urlEditor.Visible = relativeFolderName is not null && relativeFolderName.StartsWith("../../");
      }
    }
    #endregion
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Wires the button, text-change and settings handlers, so none of them fire until the
    /// constructor has called this.
    /// </summary>
    private void InitializeComponent()
    {
      btnBrowseCache = new LabelControl();
      buttonEdit1 = new ButtonEdit();
      folderBrowserDialog1 = new FolderBrowserDialog();
      urlEditor = new LabelControl();
      ((ISupportInitialize)buttonEdit1.Properties).BeginInit();
      SuspendLayout();
      // 
      // btnBrowseCache
      // 
      btnBrowseCache.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      btnBrowseCache.Location = new System.Drawing.Point(0, 0);
      btnBrowseCache.Name = "btnBrowseCache";
      btnBrowseCache.Size = new System.Drawing.Size(683, 20);
      btnBrowseCache.TabIndex = 1;
      btnBrowseCache.Text = "Path to the internet maps cache folder:";
      // 
      // buttonEdit1
      // 
      buttonEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      buttonEdit1.Location = new System.Drawing.Point(0, 24);
      buttonEdit1.Name = "buttonEdit1";
      buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      buttonEdit1.Size = new System.Drawing.Size(683, 20);
      buttonEdit1.TabIndex = 2;
      buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(ucModuleCommonInternetMapsCache_SelectCacheFolder);
      buttonEdit1.EditValueChanged += new EventHandler(ucModuleCommonInternetMapsCache_EditValueChanged);
      // 
      // urlEditor
      // 
      urlEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      urlEditor.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      urlEditor.Appearance.Image = JallaDex.UI.Properties.Resources.ResourceBitmap17;
      urlEditor.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      urlEditor.Appearance.Options.UseFont = true;
      urlEditor.Appearance.Options.UseImage = true;
      urlEditor.Appearance.Options.UseImageAlign = true;
      urlEditor.AutoSizeMode = LabelAutoSizeMode.None;
      urlEditor.ImageAlignToText = ImageAlignToText.LeftCenter;
      urlEditor.Location = new System.Drawing.Point(0, 48);
      urlEditor.Name = "urlEditor";
      urlEditor.Size = new System.Drawing.Size(683, 20);
      urlEditor.TabIndex = 3;
      urlEditor.Visible = false;
      // 
      // ucModuleCommonInternetMapsCache
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      Controls.Add(urlEditor);
      Controls.Add(buttonEdit1);
      Controls.Add(btnBrowseCache);
      Name = "ucModuleCommonInternetMapsCache";
      SettingsGroupIndex = 3;
      Size = new System.Drawing.Size(683, 251);
      Text = "Calculation Options";
      SetControlSettings += new ControlSettingsEventHandler(ucModuleCommonInternetMapsCache_SetControlSettings);
      GetControlSettings += new ControlSettingsEventHandler(ucModuleCommonInternetMapsCache_GetControlSettings);
      ((ISupportInitialize)buttonEdit1.Properties).EndInit();
      ResumeLayout(false);
    }

  }
}

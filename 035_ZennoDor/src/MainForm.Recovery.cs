/*
 * Adds scheme recovery and scheme file import to the main form, with ShellModel.contFacade as
 * shared state for the current scheme and the scheme list. OpenSchemeRecovery offers the recovery
 * folders in a dialog and, on OK, opens the current scheme. OpenSchemes imports each chosen file
 * through GlobalSettings, then frees the scheme list. When exactly one file was imported and
 * onlyExisting is set, it offers to open the matching scheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataLoader;

using GarraTix;

using ZennoDor.Classes;
using ZennoDor.SchemeRecovery;

namespace ZennoDor
{

  public partial class MainForm : CustomMainForm, IProgressStatus
  {
    private async void OpenSchemeRecovery()
    {
      #region recover

      string[] schemeBackups = Recoveries.GetRecoveryFolders();
      // With no recovery folders the dialog is never built; the user gets a message and nothing is
      // opened.
      if (!schemeBackups.Any())
      {
        MessageBox.Show(this, this.str_NoBackups, this.str_Recovery);
        return;
      }

      SchemeRecoveryForm recoveryForm = new SchemeRecoveryForm(
                                                                schemeBackups);

      try
      {
        recoveryForm.AssignStrings();

        if (recoveryForm.ShowDialog(this) == DialogResult.OK)
        {
          // Opens whatever scheme contFacade.currentScheme holds once the dialog closes with OK,
          // using its read token and password.
          await ShellModel.OpenScheme(ShellModel.contFacade.currentScheme
                                                              .sch_ReadToken,
                                     ShellModel.contFacade.currentScheme
                                                              .ReadPassword);
        }
      }
      finally
      {
        // Runs whether the dialog was cancelled or accepted, and also if OpenScheme throws.
        recoveryForm.Dispose();
      }

      #endregion
    }

    internal virtual async void OpenSchemes()
    {
      // Passes onlyExisting as true, so a single imported file can lead to the open prompt; the
      // returned list is discarded.
      await OpenSchemes(true);
    }

    /// <summary>
    /// Imports each selected file. It returns the PelriMex of files whose type maps to a new scheme, or
    /// an empty array if the dialog is cancelled.
    /// </summary>
    internal async Task<IList<Guid>> OpenSchemes(bool onlyExisting)
    {
      this.openSchemeFileDialog.InitialDirectory = null;
      this.openSchemeFileDialog.Filter = SchemeModel.SchemeFilters;
      if (this.openSchemeFileDialog.ShowDialog(this) != DialogResult.OK)
      {
        // A cancelled dialog yields an empty array, not null.
        return new Guid[0];
      }

      List<Guid> res = new List<Guid>();
      List<string> list = new List<string>();
      bool hasNew = false;
      foreach (string item in this.openSchemeFileDialog.FileNames)
      {
        // Files for which no extension is found are skipped without a message and leave hasNew
        // unchanged.
        if (ShellModel.TryGetFileExt(item, out string ext))
        {
          bool hasKnownType = SchemeModel
                .TryGetFileId(item, out Guid sch_FileTypeID);

          // While a scheme is open, it is connected for editing again before each file is
          // imported.
          if (ShellModel.contFacade.currentScheme != null)
          {
            GlobalSettings.ConnectToSchemeOnlyForEdit(
              ShellModel.contFacade.currentScheme.sch_ReadToken,
              ShellModel.contFacade.currentScheme.ReadPassword,
              false, true);
          }

          // A failed import shows the extension in an error and ends the loop, so later files are
          // not tried while earlier imports stay done.
          if (!GlobalSettings.ImportSchemeFile(item, ext, sch_FileTypeID,
               GlobalSettings.GetFile2Scheme(sch_FileTypeID,
                                             Guid.Empty)))
          {
            // break foreach
            string mess = AddStr(this.str_ImportError, NL,
                                  ext, NL);

            MessageBox.Show(this, mess, this.str_Error, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            break;
          }

          // hasNew is overwritten for each imported file, so after the loop it reflects only the
          // last one; the single-file branch below depends on that.
          hasNew = GlobalSettings.GetFile2Scheme(sch_FileTypeID,
                                                 Guid.Empty);
          if(hasNew)
          {
            res.Add(sch_FileTypeID);
          }
          else
          {
            list.Add(item);
          }
        }
      }

      ShellModel.contFacade.FreeSchemeList();

      // Only one imported file in total triggers the prompt; for example, two files chosen where
      // one has no extension still gives a count of 1.
      if (onlyExisting && res.Count + list.Count == 1)
      {
        AGScheme scheme;
        if (hasNew)
        {
          Guid guid = res.FirstOrDefault();
          // A new-type import is matched by read token; otherwise the import is matched by file
          // name against the stored file path.
          scheme = ShellModel.contFacade.Schemes
            .FirstOrDefault(_ => _.sch_ReadToken == guid);
        }
        else
        {
          string file = list.FirstOrDefault();
          scheme = ShellModel.contFacade.Schemes
            .FirstOrDefault(_ => _.FileName == file);
        }

        // Answering No, or finding no matching scheme, opens nothing; res is returned either way.
        if (scheme != null && MessageBox.Show(this, AddStr
            (this.str_OpenSchemeQuestion , NL2,
             scheme.sch_ReadToken , " - " ), this.str_Import, MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.Yes)
        {
          await ShellModel.OpenScheme (scheme.sch_ReadToken, 
                                       scheme.ReadPassword);
        }
      }

      return res;
    }
  }
}

/*
 * Builds an HTML help page of measurement members that have example values, writes it to the
 * temporary folder and opens it with the system's default handler. Members come from the shell and
 * are matched by name against the supplied dictionary. Disposal also releases the snf field.
 */
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : GarraTix.UI.ModuleControl
    {
        void param_exportToHtml(Dictionary<string, SortedSet<string>> dic_Measurements_InStressTypes)
        {
            // The name is the lowercased shell language plus "_help.html" (e.g. "EN" gives
            // "en_help.html"), appended directly to temporaryFolder.
            var strFilePath = GlobalSettings.temporaryFolder + $"{((ZennoDor.UI.Classes.ShellProvider)(object)Shell).settings.Lang.ToLower()}_help.html";

            var memberTypes = System.Reflection.MemberTypes.Field | System.Reflection.MemberTypes.Method | MemberTypes.Property;

            var members = ((GarraTix.IZennoDor)Shell).GetBaseMembers(GarraTix.DevPrmsType.Measurement, false, memberTypes);
            
            List<GarraTix.AGBaseMemberExample> exampledMembers = new List<GarraTix.AGBaseMemberExample>();
            
            // Members whose name is not a dictionary key are skipped, and each kept member gets
            // its examples in sorted order.
            foreach (var field in members)
                if (dic_Measurements_InStressTypes.TryGetValue(field.name, out SortedSet<string> ss))
                    exampledMembers.Add(new GarraTix.AGBaseMemberExample(field, ss.ToArray()));

            List<Tuple<string, IEnumerable<GarraTix.AGBaseMemberExample>>> param = new List<Tuple<string, IEnumerable<GarraTix.AGBaseMemberExample>>>();
            // The page holds a single table section, titled by str_Tabular.
            param.Add(new Tuple<string, IEnumerable<GarraTix.AGBaseMemberExample>>(GlobalSettings.CommonFields.str_Tabular, exampledMembers));
            
            // Overwrites any earlier file of the same name, and a failure here is not caught,
            // unlike the launch below.
            File.WriteAllText(strFilePath, param.ToHtmlTable(arr_ParametersHeaders));
            try
            {
                // Shell execution opens the .html file in the associated program, and a launch
                // failure is only logged.
                Process.Start(new ProcessStartInfo { FileName = strFilePath, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // snf is released only on the explicit dispose path, before the base class disposes.
            if (disposing && (snf != null))
            {
                snf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Exports for the data viewer panel: one method writes data arrays to a .dbf file in the system
 * temp folder, and another builds an HTML table of members paired with sample values and opens it
 * with the shell. Both get their data through Shell, casting it or its viewer to provider
 * interfaces. The Dispose override frees Components before base disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using DevExpress.XtraTreeList;
using System.IO;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using GarraTix;
using static System.Net.Mime.MediaTypeNames;
using ZennoDor.Classes;
using static ZennoDor.Classes.GlobalSettings;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Classes;
using System.Diagnostics;
using ZennoDor.Classes.Exporters;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        private void ExportDataArrays()
        {
            // This returns early when nothing is cached. The export itself reads the arrays fresh
            // from the viewer rather than from CachedArrays.
            if (CachedArrays == null) return;
            string text = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(@"yyyy-MM-dd_HH-mm-ss") + ".dbf");

            List<AGDataFields> l = new List<AGDataFields>();
            DataArrays da = new DataArrays();
            ((IViewerProvider)Shell.Viewer).GetDataArrays(da);
            ((IViewerProvider)Shell.Viewer).AddClassicDataEntries2(l, DevPrmsType.Pressure, da);

            ToDbfExtenders.ExportToDbf(l, typeof(AGDataFields), text);
        }

        private void ExportMembersHtml(Dictionary<string, SortedSet<string>> pms)
        {
            // The path is joined by plain concatenation, so temporaryFolder must end with a
            // separator. The file name carries the lowercased UI language.
            string htmlFile = GlobalSettings.temporaryFolder + "AutoGRAPH_" + ((ShellProvider)Shell).settings.Lang.ToLower() + ".html";

            MemberTypes needed = MemberTypes.Field | MemberTypes.Method | MemberTypes.Property;
            IEnumerable<AGBaseMember> baseMembers = Shell.GetBaseMembers(DevPrmsType.Pressure, false, needed, default(AGInfoGroupType));
            List<AGBaseMemberExample> ebms = new List<AGBaseMemberExample>();
            // Only members whose name is a key in pms are kept, each with its values in sorted
            // order.
            foreach (AGBaseMember item in baseMembers)
                if (pms.TryGetValue(item.name, out SortedSet<string> vls))
                    ebms.Add(new AGBaseMemberExample(item, vls.ToArray()));

            List<Tuple<string, IEnumerable<AGBaseMemberExample>>> tbls = new List<Tuple<string, IEnumerable<AGBaseMemberExample>>>();
            tbls.Add(new Tuple<string, IEnumerable<AGBaseMemberExample>>(CommonFields.str_Tabular, ebms));

            File.WriteAllText(htmlFile, ToHtmlExtenders.ToHtmlTable(tbls, arr_ParametersHeaders));

            // A launch failure is only logged, and the written HTML file remains.
            try
            { Process.Start(new ProcessStartInfo() { FileName = htmlFile, UseShellExecute = true }); }
            catch (Exception fs) { LogError(fs.Message); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (Components != null))
                Components.Dispose();
            base.Dispose(disposing);
        }
    }
}

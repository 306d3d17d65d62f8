// Part 031: the report dialog in edit mode writes a changed extra setting into the report's template file (window under Xvfb).
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AutoGraphReports;
using Xunit;

namespace Tests.Part031
{
	public class ReportTemplateTests
	{
		[Fact]
		public void EditSavesAChangedOptimizationIntoTheTemplate()
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".frx");
			File.WriteAllText(path, "<Report ReportInfo.Name=\"Trips\"><Dictionary/></Report>");
			try
			{
				var item = new ReportItem("r1", null, "Trips", false, path, ReportType.userTemplate);
				var report = new FastReport.Report();
				report.Load(path);
				using (var dialog = new AutoGraphReports.UI.AddNewReport(item, report))
				{
					dialog.Show();
					((DevExpress.XtraEditors.CheckEdit)dialog.Controls.Find("CheckEditOptimization", true).Single()).Checked = false;
					((Button)dialog.Controls.Find("SBTN_Save", true).Single()).PerformClick();
				}

				var parameter = XDocument.Load(path).Descendants("Parameter")
					.Single(p => (string)p.Attribute("Name") == AdditionalReportSettings.OptimizationParameterName);
				Assert.Equal("false", (string)parameter.Attribute("Expression"));
				Assert.False(item.AdditionalReportSettings.Optimization);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}

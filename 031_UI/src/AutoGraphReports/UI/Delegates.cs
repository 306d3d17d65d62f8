using GarraTix;

namespace AutoGraphReports.UI
{
	/// <summary>The report panel's list of operative reports changed (a report checked, added or removed).</summary>
	public delegate void OperativeReportsListWasChangedDelegate();

	/// <summary>The template of the report <paramref name="reportFullName"/> was changed in <paramref name="sender"/>.</summary>
	public delegate void ReportTemplateWasChangedDelegate(ModuleControl sender, string reportFullName);

	public delegate void OnDeleteDelegate(UCStylePainter sender);

	public delegate void OnChangeSelectedDelegate(UCStylePainter sender);

	public delegate void OnCloneDelegate(AGStyleCollection styleCollection);
}

/*
 * Login response model for the mobile app. The full constructor fills it from the current user,
 * the active and allowed organisations, the enabled maps and the report factory. The message-only
 * constructor builds a failed result with ok left false. The parameterless constructor is marked
 * obsolete as an error, so only deserializers can use it. Report templates come out as ungrouped
 * entries merged with the predefined reports, followed by one parent entry per group that holds
 * that group's members, and each level is sorted by name.
 */
using System.Linq;
using System.Text;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Exporters;
using DBLayer;
using DBLayer.Interfaces;
using Shared;

namespace Map.Extensions.Models
{
	public sealed class MobileLoginResult
	{
		public bool ok { get; set; }
		public string msg { get; set; }
		public string token { get; set; }
		public int DefaultOrgID { get; set; }
		public string DefaultOrgName { get; set; }
		public int UserID { get; set; }
		public string UserName { get; set; }
		
		public MobileOrgItem[] Orgs { get; set; }
		public string[] Maps { get; set; }
		public MobileMapName[] MapNames { get; set; }

		public string Version { get; set; }
		public StageModuleInfo[] Stages { get; set; }
		public NameItem[] ReportFormats { get; set; }
		
		public MobileReportItem[] ReportTemplates { get; set; }
		/// <summary>
		/// Defaults to an empty array, and neither constructor assigns it, so it stays non-null
		/// unless a caller or deserializer sets it.
		/// </summary>
		public MobileVirtualTreeItem[] VirtualTrees { get; set; } = new MobileVirtualTreeItem[0];

		[System.Obsolete("ONLY FOR DESERIALIZE", true)]
		public MobileLoginResult() { }

		public MobileLoginResult(string msg) { this.msg = msg; }

		public MobileLoginResult(IUserInfo currentUser, AllowedOrgItem activeOrg, AllowedOrgItem[] allowedOrgs, NameItemString[] enabledMaps,
			string token, IReportFactory reportFactory, string locale)
		{
			ok = true;
			msg = "";
			this.token = token;
			UserID = currentUser.ID;
			// FIO is preferred, and Login is used only when FIO is null.
			UserName = currentUser.FIO ?? currentUser.Login;
			// Without an active org, the defaults are ID 0 and the name "-".
			DefaultOrgID = activeOrg?.ID ?? 0;
			DefaultOrgName = activeOrg?.Name ?? "-";
			// Organisations flagged HideInMobileApp are hidden from the mobile list.
			Orgs = allowedOrgs.Where(p => !p.Flags.HasFlag(BCFlags.HideInMobileApp)).Select(p => new MobileOrgItem(p)).OrderBy(p=>p.Name).ToArray();
			Maps = enabledMaps.Select(p => p.ID).ToArray();
			MapNames = enabledMaps.Select(p => new MobileMapName(p.ID, p.Name)).ToArray();
			Version = WebConsts.CurrentVersionText;
			ReportFormats = ReportExporterFactory.GetExporters();
			
			var reports = reportFactory.GetReports(locale); 
			// Reports that have a form are left out of the templates.
			var templates = reports.Where(p => !p.HasForm).ToArray();
			// отчеты, указанные вне группы
			var fileReports = WebConsts.PredefinedReports
				.Concat(templates.Where(p => string.IsNullOrEmpty(p.Group)))
				.Select(p => new MobileReportItem(p.ID, p.Name)).OrderBy(p => p.Name).ToArray();
			// отчеты, указанные с группой
			var fileReportsGroups = templates.Where(p => !string.IsNullOrEmpty(p.Group)).GroupBy(p => p.Group).Select(p=> new MobileReportItem(Encoding.UTF8.GetBytes(p.Key).ToHex(), p.Key)
				{ Childs = p.Select(c=>new MobileReportItem(c.ID, c.Name)).OrderBy(c=>c.Name).ToArray() }).OrderBy(p => p.Name).ToArray();
			// все готовые шаблоны следом за внутренними
			ReportTemplates = fileReports.Concat(fileReportsGroups).ToArray();
		}


	}
}

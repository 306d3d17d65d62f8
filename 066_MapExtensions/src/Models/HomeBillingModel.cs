/*
 * Builds the billing home page model on top of the base home model. It adds the organizations the
 * user may reach with subscriber rights, and it fills the root organization list from the current
 * organization the base model resolves.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Billing;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.MCM.Models;
using AutoGRAPH.Extensions.Notifications;
using AutoGRAPH.Extensions.Shell;
using AutoGRAPH.Extensions.Shell.Handlers;
using AutoGRAPH.Extensions.Shell.TreeView;
using AutoGRAPH.Extensions.Shell.ViewModels;
using AutoGRAPH.Providers;
using AutoGRAPH.Services;
using DBLayer;
using DBLayer.Formats;
using DBLayer.Interfaces;
using LZ4;
using Map.Extensions;
using Map.Extensions.Extenders;
using Map.Extensions.Providers;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using ProtocolCommon;
using Shared;
using System.Xml.Serialization;

namespace Map.Extensions.Models
{
	public class HomeBillingModel : HomeBaseModel
	{
		public AllowedOrgItem[] orgList { get; }


		public NameItem[] PaymentTypes { get; set; }

		public JTreeColumns TreeColumns { get; set; }

		public HomeBillingModel(IUserInfo currentUser, int orgId, DBStorage stg)
			: base(currentUser, orgId, stg)
		{
			orgList = currentUser.AllowedOrgs(RoleRights.Subscribers);
			// The array holds only the current organization's ID when currentOrg is not null, and
			// is empty otherwise, so a missing organization gives an empty array instead of an
			// exception.
			RootOrgPelriMex = currentOrg is object ? new[] { currentOrg.ID } : new int[0];
		}
	}
}

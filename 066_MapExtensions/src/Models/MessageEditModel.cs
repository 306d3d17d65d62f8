/*
 * Prepares an org message for editing, either an existing one found by ID or a new empty one valid
 * from now for a day, plus the orgs the user may post to.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
	public class MessageEditModel
	{
		public DBOrgMessage Item { get; set; }

		public NameItem[] _Orgs { get; set; }

		public MessageEditModel(DBStorage stg, 
			int? id, 
			int? idc, 
			IUserInfo CurrentUser,
			TimeSpan UTCOffset)
		{
			var message = stg.OrgMessages.Find(id ?? 0) ??
						new DBOrgMessage()
						{
							IDC = idc,
							Body = "",
							Created = DateTime.UtcNow,
							IDUSER = CurrentUser.ID,
							ValidFrom = DateTime.UtcNow,
							ValidTo = DateTime.UtcNow.AddDays(1)
						};

			Item = message;

			// The entry with ID -1 stands for all orgs and precedes the allowed orgs sorted by
			// name.
			_Orgs = new[] { new NameItem(-1, $"({Localizer.Common.All})") }
									.Concat(
										CurrentUser.AllowedOrgs(RoleRights.MessageChange)
													.OrderBy(p => p.Name)
													.ToNameItems()
									).ToArray();

			// The validity times are shifted from UTC by the offset on the item itself.
			Item.ValidFrom = Item.ValidFrom.Add(UTCOffset);
			Item.ValidTo = Item.ValidTo.Add(UTCOffset);

		}
	}
}

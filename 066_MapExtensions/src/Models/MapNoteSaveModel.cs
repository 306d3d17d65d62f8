/*
 * Writes a posted map note to storage, updating the note with this ID or creating one with a new
 * UID when none is found.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;

namespace Map.Extensions.Models
{
	public class MapNoteSaveModel
	{
		public int ID { get; set; }
		public int IDC { get; set; }
		public double Lat { get; set; }
		public double Lng { get; set; }
		public string Address { get; set; }
		public string Image { get; set; }
		public string Comment { get; set; }
		public bool IsPublic { get; set; }
		public string SD { get; set; }
		public string ED { get; set; }

		public bool Save(DBStorage stg, 
			IUserInfo CurrentUser, 
			TimeSpan UTCOffset)
		{
			var entity = stg.MapNotes.Find(ID) ??
				new DBMapNote {
					IDC = IDC,
					UID = Guid.NewGuid(),
				};

			entity.IDUSER = CurrentUser.ID;
			// Posted times are local, so the offset is subtracted to store them in UTC; an empty
			// ED stores no end.
			entity.SD = Parsers.parseDT(SD, DateTimeKind.Utc).Subtract(UTCOffset);
			entity.ED = !string.IsNullOrEmpty(ED) ?
				(DateTime?)Parsers.parseDT(ED, DateTimeKind.Utc).Subtract(UTCOffset) :
				null;
			
			entity.Lat = Lat;
			entity.Lng = Lng;
			entity.Address = Address;
			entity.Image = Image;
			entity.Comment = Comment;
			entity.IsPublic = IsPublic;

			if(entity.ED != null && entity.ED < entity.SD)
			{
				throw new WebAccessException(Localizer.Common.PeriodDatesIncorrect);
			}

			// isNew is taken before Save because a new entity has ID 0 until it is saved; the
			// stored ID is then copied back to the model.
			var isNew = entity.ID == 0;
			stg.Save(entity, true);
			ID = entity.ID;

			return isNew;
		}
	}
}

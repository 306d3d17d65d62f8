using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace DBLayer
{
	/// <summary>
	/// One item within a cached stage; the meaning of ID1 to ID4 and Caption depends on Status.
	/// </summary>
	[Table("CacheStageItem")]
	public class DBCacheStageItem : DBCacheBase
	{
		public int IDSTAGE { get; set; }
		
		public int Status { get; set; }//INTEGER NOT NULL,  -- STATUS

		public Guid? ID1 { get; set; } //INTEGER,					-- IDPB, если STATUS = 3; ID, если STATUS = 5; RN, если STATUS= 6
		
		public Guid? ID2 { get; set; } //INTEGER,					-- Номер дороги, если STATUS = 3; RFN, если STATUS= 6
		
		public Guid? ID3 { get; set; }
		
		public Guid? ID4 { get; set; }
		
		public string Caption { get; set; }//VARCHAR(128),   -- Название, Если STATUS = 5 или 6

		/// <summary>
		/// IDTRIP and IDCAR are not mapped to columns, so they are empty after a load until set in
		/// code.
		/// </summary>
		[NotMapped]
		public int IDTRIP { get; set; }

		[NotMapped]
		public int IDCAR { get; set; }

		[ForeignKey("IDSTAGE")]
		[JsonIgnore]
		[MessagePackIgnore]
		public DBCacheStage CacheStage { get; set; }


	}
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
	/// <summary>
	/// One row per trip and parameter pair, holding a cached duration and distance from SD.
	/// </summary>
	[Table("CacheDD")]
	public class DBCacheDD : BaseUIDEntity
	{
		public int IDTRIP { get; set; } //INTEGER NOT NULL,				-- IDT
		
		public int IDPARM { get; set; } //INTEGER NOT NULL,				-- IDP
		
		[ConvertKind(DateTimeKind.Utc)]
		public DateTime SD { get; set; } //DATETIME NOT NULL,				-- SD
		
		public int Duration { get; set; } //INTEGER NOT NULL,				-- T
		
		public int Distance { get; set; } //INTEGER,						-- D
		
		/// <summary>
		/// Status is a five-character code; INIT is the column default, and COMPL, SINGL and EMPTY
		/// mark how far the calculation got.
		/// </summary>
		public string Status { get; set; } //CHAR(5) NOT NULL default 'INIT',  -- STATUS:
								//	INIT	-- Создан
								//	COMPL	-- Рассчитано полностью
								//	SINGL	-- Присутствует единственное значение
								//	EMPTY	-- Нет данных (нет пробегов по дорогам)
	}
}

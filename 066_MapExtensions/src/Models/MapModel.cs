/*
 * Holds the map choice and the map list for a page, building the list once in the constructor.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Map.Extensions.Models
{
	public sealed class MapModel
	{
		public readonly string Map;
		public readonly NameItemString[] Maps;

		public readonly bool OmitLogo;
		public string CustomLogos;

		public bool DisableBreadcrumb;

		public readonly Dictionary<string, string> CustomUrls;
		public readonly string GeocodersUrl;
		public readonly string GeocodersKey;
		
		public MapModel(NameItemString[] mapEnabled,
						Dictionary<string, string> customUrls,
						bool omitLogo,
						string map = "",
						string geocodersUrl = null,
						string geocodersKey = null
		)
		{
			Map = map;
			OmitLogo = omitLogo;
			CustomUrls = customUrls;
			GeocodersUrl = geocodersUrl;
			GeocodersKey = geocodersKey ?? "";

			// Ordinary maps come first, named from WebConsts.MAP_NAMES or by their ID when absent.
			// Files ending in .agv, matched case-insensitively, follow them, named by the file
			// name without its extension cut to 26 characters plus three dots, so a 30-character
			// name shows its first 26 characters, then ..., then .agv.
			Maps = mapEnabled.Where(p => !p.Name.ToLower().EndsWith(".agv"))
						.Select(p => new NameItemString(
								p.ID, 
								WebConsts.MAP_NAMES.IfFound(p.ID, o => o, p.ID) 
						))
						.Concat(
							mapEnabled.Where(p => p.Name.ToLower().EndsWith(".agv"))
								.Select(p => {
									var text = Path.GetFileNameWithoutExtension(p.Name);
									if(text.Length > 26)
									{
										text = text.Substring(0, 26) + "...";
									}
									return new NameItemString(
										p.ID,
										text + ".agv"
								); })
						).ToArray();
		}
	}
}

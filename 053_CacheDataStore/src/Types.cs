/*
 * Types passed between the processor and the cache store. CacheStoreParams carries one car's
 * report data for a period and turns its trip stages into hourly-stamped stage items matched to
 * tabular parameters.
 */
using GarraTix;
using GarraTix.Extenders;
using DBLayer;
using System;
using System.Linq;

namespace CacheDataStore
{
	class TemporaryStageItem {
		internal readonly DateTime Hour;
		internal readonly string Name;
		internal readonly StageArrays Values;
		internal readonly DevPrmInfo Parm;
		internal TemporaryStageItem(DateTime dt, string stageName, StageArrays sa, DevPrmInfo[] parmsTabular) {
			// Truncates to the start of the hour, e.g. 14:37:12 becomes 14:00:00.
			Hour = dt.Date.AddHours(dt.Hour);
			Name = stageName;
			Values = sa;
            // The parameter is matched by name first, then by alias. Parm stays null when neither
            // matches.
            Parm = parmsTabular.FirstOrDefault(t => t.name == stageName) 
                ?? parmsTabular.FirstOrDefault(t => t.alias == stageName);
		}
	}

  	class TemporaryStatusItem {
		internal readonly int Value;
		internal readonly Guid ID;
    internal readonly string Name;
		internal TemporaryStatusItem(int status, Guid id, string name = null) {
			Value = status;
			ID = id;
      Name = name;
		}
	}


  	class SchemaDatabaseItem {
		public string name { get; set; }

		public override string ToString() => name;
	}

	class SchemaTableColumn {
		public string name { get; set; }
		public string type { get; set; }

		public override string ToString() => name + ": " + type;
	}
	
	public class CacheStoreParams {
		public readonly DataArrays Data;
		public readonly SimpleObjectItem Car;
		public readonly ReportTimeSpan Period;


		internal CacheStoreParams(DataArrays data, SimpleObjectItem car, ReportTimeSpan period)
			=> (Data, Car, Period) = (data, car, period);

		/// <summary>
		/// Returns null when there are no trip ranges. Only the first tripRanges entry is used, and
		/// each stage of each trip becomes one item stamped with the udt time at the trip's start
		/// position.
		/// </summary>
		internal TemporaryStageItem[] GetStageItems() {
			if(Data.tripRanges == null || Data.tripRanges.Length == 0)
				return null;
			var tr = Data.tripRanges[0].tripRanges;
			if(tr == null) return null;
			// A null flattened parameter list becomes an empty array, so stage items can still be
			// built with a null Parm.
			var parmsTabular = Data.tabularPrmsGroupInfoArray.Flatten() ?? new DevPrmInfo[] { };

            var res = tr.SelectMany(p => p.tripStages.Select(st => 
                new TemporaryStageItem(Data.udt[p.startPos], st.Key, st.Value, parmsTabular))
            ).ToArray();

            return res;
		}

		public override string ToString()
			=> Car?.ToString() + " [" + Period.ToString() + "]";
    }
}

using System.Collections.Generic;
using System.Linq;
using ZennoDor.Modules.DeviceDataHandler;

namespace GarraTix
{
	/// <summary>
	/// The positions, in the data arrays, of the values a compiled expression reads, by kind: the parameter values
	/// (u), their counts, counts over time, durations, distances, validity and level flags, the class values (spec)
	/// and the limits. A value list holds the positions of the value arrays, an update list those of their update flags.
	/// </summary>
	public class ValInfoLists
	{
		public List<int> u = new List<int>();
		public List<int> count = new List<int>();
		public List<int> tcount = new List<int>();
		public List<int> duration = new List<int>();
		public List<int> distance = new List<int>();
		public List<int> valid = new List<int>();
		public List<int> level = new List<int>();
		public List<int> spec = new List<int>();
		public List<int> limit = new List<int>();

		public ValInfoLists()
		{
		}

		/// <summary>A copy whose lists can grow apart from the source's.</summary>
		public ValInfoLists(ValInfoLists src)
		{
			if (src == null)
				return;
			u.AddRange(src.u);
			count.AddRange(src.count);
			tcount.AddRange(src.tcount);
			duration.AddRange(src.duration);
			distance.AddRange(src.distance);
			valid.AddRange(src.valid);
			level.AddRange(src.level);
			spec.AddRange(src.spec);
			limit.AddRange(src.limit);
		}

		/// <summary>Empties every list (the lists are filled again for the next range).</summary>
		public void Clear()
		{
			foreach (var list in lists)
				list.Clear();
		}

		private IEnumerable<List<int>> lists => new[] { u, count, tcount, duration, distance, valid, level, spec, limit };

		/// <summary>Every position the lists name, once each, in order.</summary>
		public IEnumerable<int> updIndices => lists.SelectMany(l => l).Distinct().OrderBy(i => i);

		/// <summary>
		/// The lists of one expression: of the source's positions (laid out by the used parameters, in order), those
		/// the expression refers to. The parameter values follow prmRefs, each other kind the class refs of its name.
		/// When the expression reads the source after other lists (prev, e.g. the tabular lists before the total
		/// ones), its references to these come after those to prev's.
		/// </summary>
		public static ValInfoLists create(ValInfoLists src, RefsMap prmRefs, HashSet<string> usedParams,
			Dictionary<string, RefsMap> classRefs, ValInfoLists prev)
		{
			var res = new ValInfoLists();
			if (src == null)
				return res;
			RefsMap classMap(string name) => classRefs != null && classRefs.TryGetValue(name, out var map) ? map : null;
			pick(src.u, prmRefs, usedParams, prev?.u, res.u);
			pick(src.count, classMap(nameof(count)), usedParams, prev?.count, res.count);
			pick(src.tcount, classMap(nameof(tcount)), usedParams, prev?.tcount, res.tcount);
			pick(src.duration, classMap(nameof(duration)), usedParams, prev?.duration, res.duration);
			pick(src.distance, classMap(nameof(distance)), usedParams, prev?.distance, res.distance);
			pick(src.valid, classMap(nameof(valid)), usedParams, prev?.valid, res.valid);
			pick(src.level, classMap(nameof(level)), usedParams, prev?.level, res.level);
			pick(src.spec, classMap(nameof(spec)), usedParams, prev?.spec, res.spec);
			pick(src.limit, classMap(nameof(limit)), usedParams, prev?.limit, res.limit);
			return res;
		}

		private static void pick(List<int> src, RefsMap refs, HashSet<string> usedParams, List<int> prev, List<int> res)
		{
			if (refs?.Refs == null)
				return;
			int skip = prev?.Count ?? 0, pos = 0;
			for (int i = 0; i < refs.Refs.Count; i++)
			{
				if (usedParams != null && refs.RefsName != null && i < refs.RefsName.Count && !usedParams.Contains(refs.RefsName[i]))
					continue;
				int at = pos++ - skip;
				if (refs.Refs[i] && at >= 0 && at < src.Count)
					res.Add(src[at]);
			}
		}
	}
}

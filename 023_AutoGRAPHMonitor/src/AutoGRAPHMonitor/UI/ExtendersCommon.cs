/*
 * Extension helpers that search a nested tree of parameter groups for a parameter by name or
 * alias, ignoring case, going depth-first into each entry's children before its next sibling.
 */
using System.Windows.Forms;
using GarraTix;
using AutoGRAPHMonitor;
using DevExpress.XtraLayout.Utils;
using TKHelpers;

namespace AutoGRAPHMonitor.UI {
	public static class ExtendersCommon {

		public static readonly char[] SEPARATORS = ",; ".ToCharArray();

		public static DevPrmInfo getByName (this DevPrmsGroupInfo[] parms, string name) {
			if (parms == null) return null;
			foreach (var parmsGroupInfo in parms) {
				var inf = parmsGroupInfo as DevPrmInfo;
				// Only DevPrmInfo entries can match; any entry with children, matching or not, is
				// still descended into.
				if (inf != null && string.Compare (inf.name, name, true) == 0) return inf;
				if (parmsGroupInfo.devPrmInfoArray == null) continue;
				// The first subtree hit wins, so an earlier branch shadows a same-named entry
				// later on.
				var info = getByName (parmsGroupInfo.devPrmInfoArray, name);
				if (info != null) return info;
			}

			return null;
		}

		public static DevPrmInfo getByAlias (this DevPrmsGroupInfo[] parms, string alias) {
			if (parms == null) return null;
			foreach (var parmsGroupInfo in parms) {
				var inf = parmsGroupInfo as DevPrmInfo;
				// Same walk as getByName, comparing alias instead.
				if (inf != null && string.Compare (inf.alias, alias, true) == 0) return inf;
				if (parmsGroupInfo.devPrmInfoArray == null) continue;
				var info = getByAlias (parmsGroupInfo.devPrmInfoArray, alias);
				if (info != null) return info;
			}

			return null;
		}
	}

}

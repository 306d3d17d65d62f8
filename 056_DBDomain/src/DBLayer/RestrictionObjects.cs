/*
 * Holds a set of object IDs and UIDs, each flagged as enabled or not. Update rebuilds the set as a
 * whole, and the queries look it up by integer ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DBLayer.Extenders;

namespace DBLayer
{
	public class RestrictionObjects
	{
		public readonly Dictionary<int, bool> PelriMex = new Dictionary<int, bool>();
		public readonly Dictionary<Guid, bool> UIDs = new Dictionary<Guid, bool>();

		public void Update(RestrictionObjects from)
		{
			// Clearing first means nothing from the previous set survives the update.
			Clear();

			PelriMex.Merge(from.PelriMex, MergeMode.Replace);
			UIDs.Merge(from.UIDs, MergeMode.Replace);
		}

		/// <summary>
		/// Entities with duplicate PelriMex or UIDs keep the first value.
		/// </summary>
		public void Update<T>(Dictionary<T, bool> from) where T : BaseUIDEntity
		{
			Clear();

			// Grouping by ID leaves one entry per ID, so ToDictionary cannot throw when entities
			// share an ID.
			PelriMex.Merge(from.GroupBy(p => p.Key.ID).ToDictionary(p => p.Key, p => p.First().Value), MergeMode.Replace);
			UIDs.Merge(from.GroupBy(p => p.Key.UID).ToDictionary(p => p.Key, p => p.First().Value), MergeMode.Replace);
		}

		/// <summary>
		/// An ID is visible if it is listed at all, whatever its flag; IsEnabled also needs the
		/// flag to be true.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool IsVisible(int id) => PelriMex.ContainsKey(id);

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool IsEnabled(int id) => (PelriMex.TryGetValue(id, out bool enabled) && enabled);

		public bool Any => PelriMex.Any();
		
		public void Clear()
		{
			PelriMex.Clear();
			UIDs.Clear();
		}
	}
}

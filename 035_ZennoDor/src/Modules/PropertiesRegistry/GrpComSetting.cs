/*
 * Three-way merges property-registry settings: Merge groups server, sync and local properties by
 * name into ckMerge entries, calculated resolves each entry to one property or drops it, and the
 * results come back sorted by name under this instance's Name.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.SchemesSynchronization;

namespace ZennoDor.Modules.PropertiesRegistry
{
	public sealed class GrpComSettings : IAutoGRAPHSettings, IMergeSettings
	{
		string[] IAutoGRAPHSettings.Descriptions => new string[]{
			"Properties|Properties registry|property"
		};

		public string Name { get; set; }

		public int DescChangeCount { get; set; }

		public RegistryProperty[] properties { get; set; }

		IAutoGRAPHSettings IMergeSettings.Merge(IAutoGRAPHSettings serverSettings, IAutoGRAPHSettings syncSettings, IAutoGRAPHSettings localSettings){
			var server = serverSettings as GrpComSettings;
			var sync = syncSettings as GrpComSettings;
			var local = localSettings as GrpComSettings;

			var info = new List<ckMerge>();
			if(server?.properties != null) foreach(var p in server.properties)
					info.Add(new ckMerge(p.name){ server = p });
			if(sync?.properties != null) foreach(var p in sync.properties){
					// Matching is by exact name, and the first entry found is used, so a later
					// duplicate name in one source overwrites that slot.
					var em = info.FirstOrDefault(m => m.name == p.name);
					if(em != null) em.sync = p; else info.Add(new ckMerge(p.name){ sync = p });
				}
			if(local?.properties != null) foreach(var p in local.properties){
					var em = info.FirstOrDefault(m => m.name == p.name);
					if(em != null) em.local = p; else info.Add(new ckMerge(p.name){ local = p });
				}

			var list = new List<RegistryProperty>();
			foreach(var p in info){
				var r = p.calculated(p.server, p.sync, p.local);
				if(r != null) list.Add(r);
			}
			return new GrpComSettings(){
				Name = this.Name,
				properties = list.OrderBy(p => p.name).ToArray()
			};
		}

		public GrpComSettings() { }
	}
}

class ckMerge{
	public string name;
	public RegistryProperty server;
	public RegistryProperty sync;
	public RegistryProperty local;

	public SyncType actionCode { get {
			var action = SyncType.None;
			if(server != null) action |= SyncType.OnServer;
			if(sync != null) action |= SyncType.OnSync;
			if(local != null) action |= SyncType.OnLocal;
			return action;
		} }

	public ckMerge(string a){ this.name = a; }

	/// <summary>
	/// Called with server, sync and local. Sync is the common base, and a side counts as changed
	/// when it differs from sync.
	/// </summary>
	public RegistryProperty calculated(RegistryProperty a, RegistryProperty b, RegistryProperty c){
		// Present in sync and local but gone from the server, so the property is dropped.
		if(actionCode == (SyncType.OnSync | SyncType.OnLocal)) return null;
		// Covers a server-only entry (sync and local both null), which keeps the server copy.
		if(b == c) return a;
		// Local-only or server-plus-local entries take the local copy.
		if(b == null || c == null) return c;

		// Here all three exist. Each field keeps the server value when local matches sync,
		// otherwise the local one; NodeType is always local.
		return new RegistryProperty(){
			name = c.name,
			type = b.type == c.type ? a.type : c.type,
			value = b.value.settingsEquals(c.value) ? a.value : c.value,
			comment = b.comment == c.comment ? a.comment : c.comment,
			IsReadOnly = b.IsReadOnly == c.IsReadOnly ? a.IsReadOnly : c.IsReadOnly,
			ID = b.ID == c.ID ? a.ID : c.ID,
			ParentID = b.ParentID == c.ParentID ? a.ParentID : c.ParentID,
			NodeType = c.NodeType
		};
	}
}

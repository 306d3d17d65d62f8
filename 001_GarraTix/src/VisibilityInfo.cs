namespace GarraTix
{
	/// <summary>
	/// Whether an item shown on the map (a layer, a track point) is shown; a viewer keeps a list of them in its settings.
	/// </summary>
	public class VisibilityInfo
	{
		public string name;
		public string description;
		/// <summary>The description under the name 019's map reads it by.</summary>
		public string desc => description;
		public bool check;
		public bool enabled = true;
		public bool begingroup;
		public string strGroupInfo;
		/// <summary>What the viewer shows for the item (not kept in the settings).</summary>
		[System.NonSerialized] public object Data;
		[System.NonSerialized] public object Tag;

		public VisibilityInfo()
		{
		}

		/// <summary>An item listed unchecked; <paramref name="begingroup"/> marks the first item of a group (or one standing alone).</summary>
		public VisibilityInfo(string description, string name, bool begingroup)
		{
			this.description = description;
			this.name = name;
			this.begingroup = begingroup;
		}
	}
}

namespace GarraTix
{
	public partial class PropertyTable
	{
		// the current and the last value as the registry's cell shows them (036 RegistryValuePersistentRepository sets
		// them when it draws the cell; fields, so the scheme's serializer does not store them)
		public string CurrValue;
		public string LastValue;

		/// <summary>The value of the table's last entry (null when the table is empty).</summary>
		public object GetLastValue()
		{
			return entries.Count == 0 ? null : entries[entries.Count - 1].value;
		}
	}
}

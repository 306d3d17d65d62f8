namespace GarraTix
{
	public partial class PropertyTableItem
	{
		// What 036's group editor records of a row it saves: the column (1-based) of the row's element among the table's
		// elements and the value's text. Fields, so neither the settings serializer nor CloneObject keeps them: nothing reads
		// them back.
		public int field;
		public string text;
	}
}

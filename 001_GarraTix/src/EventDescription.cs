namespace GarraTix
{
	/// <summary>
	/// An event's number and its description (a translatable list item; the translation finds it by its number).
	/// </summary>
	public class EventDescription
	{
		public int ID { get; set; }

		[Translatable]
		public string Desc { get; set; }
	}
}

namespace GarraTix
{
	public class AgContextBarMenu : AgContextBarItem
	{
		public AgContextBarItem[] Items { get; private set; }

		public AgContextBarMenu(string caption, bool beginGroup, AgContextBarItem[] items)
			: base(caption, beginGroup)
		{
			this.Items = items;
		}
	}
}

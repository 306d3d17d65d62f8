// Stand-in for DevExpress (not served by NuGet here): a popup editor takes the typed text as its value (019's address search asks it). Only the members the code calls.
namespace DevExpress.XtraEditors
{
	public partial class PopupBaseEdit
	{
		/// <summary>Takes the text being typed as the value: the stand-in's value follows its box at once, so nothing is left to take.</summary>
		public void RefreshEditValue()
		{
		}
	}
}

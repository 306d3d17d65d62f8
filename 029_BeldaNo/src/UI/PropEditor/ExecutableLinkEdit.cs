using DevExpress.XtraEditors;

namespace BeldaNo.UI.PropEditor
{
	/// <summary>
	/// The editor of a link to a program that the card starts (with the arguments kept beside the
	/// path); a hyperlink editor the card tells apart from a link to a stored file.
	/// </summary>
	public class ExecutableLinkEdit : HyperLinkEdit
	{
	}
}

// Stand-in for DevExpress (not served by NuGet here): whether an editor holds the focus (011's grid view asks it of
// the find panel's editor). Only the members the code calls.
namespace DevExpress.XtraEditors
{
	public abstract partial class BaseEdit
	{
		/// <summary>The editor or a control in it has the focus.</summary>
		public virtual bool EditorContainsFocus => ContainsFocus;
	}
}

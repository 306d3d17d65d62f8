using System;

namespace GarraTix
{
	/// <summary>
	/// An object shown as a node of a tree list that can be copied, pasted and moved between directories
	/// (036's TreeListCopyPasteHelper): its ID, the ID of the directory it is in, whether it is a directory and
	/// whether it may be changed.
	/// </summary>
	public interface ITreeDataObject
	{
		Guid ID { get; }
		Guid ParentID { get; set; }
		bool IsDirectory { get; }
		bool IsReadOnly { get; }
	}
}

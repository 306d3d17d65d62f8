using ServerProtocol;
using ServerProtocol.Universal.Requests;

namespace RennoNo.UI.Module.Form.ExplorerItems
{
	// What the servers' explorer reads of a file row and no file holds: the kind it is asked by, whether it is a record
	// (.bin) file, and the request for its missing tail (from the bytes the client holds).
	public partial class BinaryFileItem
	{
		public RequestFileType FileType => Type.ToRequestFileType();

		public bool IsBinFile => FileType == RequestFileType.Bin;

		public FileRequest FileRequest => new FileRequest(Date, SizeOnClient, SizeOnServer);
	}
}

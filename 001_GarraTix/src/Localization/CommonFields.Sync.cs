using System.Collections.Generic;

namespace GarraTix.Localization
{
	public partial class CommonFields
	{
		// the transfer's speed and time left, as 036's scheme sync and upload forms show them ({0}: kB/s, time left)
		public string str_KBSec = "";
		public string str_Remaining = "";
		// the server's error codes (054 ServerErrorCode as Value) with their texts, as the sync shows a failed download
		[Translatable]
		public List<LookUpEditItem> DataLoaderErrors = new List<LookUpEditItem>();
	}
}

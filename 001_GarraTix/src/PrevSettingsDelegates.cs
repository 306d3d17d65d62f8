namespace GarraTix
{
	/// <summary>
	/// What a module can read of the settings as they were before a change: the settings of a kind for an element
	/// (or for the module), the nodes under a node and a node's info. The shell fills them in.
	/// </summary>
	public class PrevSettingsDelegates
	{
		public GetModuleSettings getMyPrevSettings;

		public GetElementNodes getPrevElementNodes;

		public GetElementNodeInfo getPrevNodeInfo;
	}
}

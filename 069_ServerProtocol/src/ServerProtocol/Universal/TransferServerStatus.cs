/*
 * Lists a transfer server's states; without explicit numbers they run from Enabled 0 to ConfigFail
 * 3.
 */
using System.Runtime.Serialization;

namespace ServerProtocol.Universal
{
	public enum TransferServerStatus
	{
		[EnumMember(Value = "enabled")]
		Enabled,
		[EnumMember(Value = "disabled")]
		Disabled,
		[EnumMember(Value = "removed")]
		Removed,
		[EnumMember(Value = "config_fail")]
		ConfigFail,
	}
}

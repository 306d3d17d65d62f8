/*
 * Answers with a RightStateAdvanced flag value for each RightType asked of a scheme item.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
	public interface ISchemeItemRightsHolder
	{
		RightStateAdvanced May(RightType rightType);
	}
}

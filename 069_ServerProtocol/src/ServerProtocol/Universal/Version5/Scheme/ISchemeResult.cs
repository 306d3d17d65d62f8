/*
 * Carries a SchemeAccessResult under key result, serialized as strings such as ok.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
	public interface ISchemeResult
	{
		[JsonProperty("result")]
		SchemeAccessResult Result { get; set; }
	}
}

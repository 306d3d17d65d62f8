/*
 * Lets scheme item rights be changed by chained calls. Each setter returns an
 * ISchemeItemRightsAccessor, as in x.Allow(RightType.SchemeRead).Forbid(RightType.SchemeDelete).
 */
namespace ServerProtocol.Universal.Version5.SchemeItems
{
	public interface ISchemeItemRightsAccessor : ISchemeItemRightsHolderSerializable
	{
		ISchemeItemRightsAccessor SetRight(RightType rightType, RightStateAdvanced rightState);
		ISchemeItemRightsAccessor Allow(RightType rightType);
		ISchemeItemRightsAccessor Forbid(RightType rightType);
		ISchemeItemRightsAccessor Inherit(RightType rightType);
	}
}

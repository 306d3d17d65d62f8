using System;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using Xunit;
using ZennoDor.UI.SchemeUserRightsManager;

namespace Tests.Part036.Screens
{
	public class SchemeRightsTests
	{
		private static T Holder<T>(Func<MivotixObjectAdv, T> make, string name, ObjectType type, ContainerObject parent = null) where T : TreeMivotixObjectAdvBase
		{
			var holder = make(new MivotixObjectAdv { Name = name, Type = type, OwnerName = parent?.Name });
			holder.GlobalRights = new UserRightCollection();
			holder.Parent = parent;
			return holder;
		}

		// The rights manager's rule: a right forbidden to a group is forbidden to its members, whatever they hold
		// themselves (a member's cell changes only the member's own right); the cells of read-only holders and the
		// null rule change nothing.
		[Fact]
		public void GroupDenialStandsAndReadOnlyHoldersRefuse()
		{
			var service = new RightStateCalculator();
			var group = Holder(o => new ContainerObject(o), "drivers", ObjectType.Group);
			var user = Holder(o => new ConcreteLeafItem(o), "ivan", ObjectType.User, group);
			user.GlobalRights.Add(new UserRight(RightType.ReadConf, RightState.Allowed));
			Assert.Equal(RightStateAdvanced.Allowed, service.GetRightState(user, RightType.ReadConf));

			group.GlobalRights.Add(new UserRight(RightType.ReadConf, RightState.Forbidden));
			var cell = new GlobalRightsRule(service, user, RightType.ReadConf);
			Assert.Equal(RightStateAdvanced.Forbidden | RightStateAdvanced.Inherited, cell.GetEffectiveState());
			Assert.True(cell.TryApplyRight());
			Assert.Empty(user.GlobalRights);
			Assert.True(cell.TryApplyRight());
			Assert.Equal(RightState.Forbidden, Assert.Single(user.GlobalRights).RightState);

			// the group's own cell cycles its right: forbidden -> allowed, and the member follows
			Assert.True(new GlobalRightsRule(service, group, RightType.ReadConf).TryApplyRight());
			user.GlobalRights.Clear();
			Assert.Equal(RightStateAdvanced.Allowed | RightStateAdvanced.Inherited, service.GetRightState(user, RightType.ReadConf));

			Assert.False(new NullRightsRule(service, user, RightType.ReadConf).TryApplyRight());
			var locked = Holder(o => new ReadOnlyContainer(o), "admins", ObjectType.Group);
			Assert.False(new GlobalRightsRule(service, locked, RightType.ReadConf).TryApplyRight());
			Assert.Empty(user.GlobalRights);
			Assert.Empty(locked.GlobalRights);
		}

		// A holder outside a scheme has no access to it unless the right is set there; a member of a group the scheme
		// is shared with has.
		[Fact]
		public void SchemeAccessNeedsMembershipOrAnExplicitRight()
		{
			var service = new RightStateCalculator();
			var scheme = Guid.NewGuid();
			var group = Holder(o => new ContainerObject(o), "drivers", ObjectType.Group);
			var user = Holder(o => new ConcreteLeafItem(o), "ivan", ObjectType.User, group);
			Assert.Equal(RightStateAdvanced.Forbidden | RightStateAdvanced.Inherited, service.GetRightState(user, RightType.SchemeAccess, scheme));

			group.MemberPelrimex.Add(scheme);
			Assert.Equal(RightStateAdvanced.Inherited, service.GetRightState(user, RightType.SchemeAccess, scheme));
		}
	}
}

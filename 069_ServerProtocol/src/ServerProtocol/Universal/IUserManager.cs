/*
 * Declares user and group administration for objects identified by IMivotixObject: adding,
 * editing, moving, removing and listing them, finding their groups or members, reading and setting
 * rights and attributes, assigning devices and creating persistent tokens. Every call except
 * SetRights takes an optional ManualResetEventSlim. Many reads come in a single-object form and a
 * batch form over IList<IMivotixObject>.
 */
using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;

namespace ServerProtocol.Universal
{
	public interface IUserManager
	{
		MivotixObjectResult AddUser(IMivotixObject mivotixObject, IAddingMivotixSettings settings = null, ManualResetEventSlim resetEvent = null);
		MivotixObjectResult EditUser(IMivotixObject mivotixObject, EditMivotixSettings settings, ManualResetEventSlim resetEvent = null);
		MivotixObjectResult MoveUser(IMivotixObject mivotixObject, string organization, ManualResetEventSlim resetEvent = null);
		MivotixObjectResult RemoveUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// GetUser accepts an object with a recursive flag, one MivotixRequest or several, and
		/// answers with a list of MivotixSettings in every form.
		/// </summary>
		List<MivotixSettings> GetUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null);
		List<MivotixSettings> GetUser(MivotixRequest request, ManualResetEventSlim resetEvent = null);
		List<MivotixSettings> GetUser(IEnumerable<MivotixRequest> requests, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// Every GetUserList argument has a default, so GetUserList() is a valid call.
		/// </summary>
		List<MivotixObjectAdv> GetUserList(string parentName = null, ObjectType? filterType = null, bool recursive = false, ManualResetEventSlim resetEvent = null);
		List<MivotixObjectInherited> GetGroupsOfObject(IMivotixObject obj, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// The batch result is a Dictionary keyed by IMivotixObject, so finding an entry with a
		/// different instance for the same object works only if that type overrides Equals and
		/// GetHashCode.
		/// </summary>
		Dictionary<IMivotixObject, List<MivotixObjectInherited>> GetGroupsOfObjects(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null);

		List<MivotixObjectInherited> GetGroupMembers(IMivotixObject group, ManualResetEventSlim resetEvent = null);

		InheritedUserRight[] GetRights(ManualResetEventSlim resetEvent = null);
		InheritedUserRight[] GetRights(IMivotixObject obj, ManualResetEventSlim resetEvent = null);
		Dictionary<IMivotixObject, InheritedUserRight[]> GetRights(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null);
		void SetRights(IMivotixObject obj, UserRight[] rights);

		ObjectAttribute[] GetListOfAttributes(IMivotixObject obj, ManualResetEventSlim resetEvent = null);
		ObjectAttribute[] GetAttributesValues(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// Unlike the single-object overload, these results are keyed by the concrete MivotixObject
		/// type.
		/// </summary>
		Dictionary<MivotixObject, ObjectAttribute[]> GetAttributesValues(IList<IMivotixObject> objects, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null);
		/// <summary>
		/// SetAttributesValues takes either plain name-to-value strings or ObjectAttributeBase
		/// entries, while RemoveAttributes takes only names.
		/// </summary>
		AccessResult SetAttributesValues(IMivotixObject obj, Dictionary<string, string> attributes, ManualResetEventSlim resetEvent = null);
		AccessResult SetAttributesValues(IMivotixObject obj, IEnumerable<ObjectAttributeBase> attributes, ManualResetEventSlim resetEvent = null);

		AccessResult RemoveAttributes(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null);

		AccessResult SetDevices(IMivotixObject obj, IEnumerable<DeviceInfoBase> devices, ManualResetEventSlim resetEvent = null);

		string CreatePersistentToken(PersistentTokenType tokenType, ManualResetEventSlim resetEvent = null);
	}
}

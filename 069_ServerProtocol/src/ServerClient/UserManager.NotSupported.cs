using System;
using System.Collections.Generic;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    /// <summary>
    /// The rest of UserManagerV4: a version 4 server knows only the rights of the signed-in user
    /// and object attributes (RequestTypeV4 has no user, group or device-assignment request), so
    /// the other operations of IUserManager are not supported.
    /// </summary>
    internal partial class UserManagerV4
    {
        public MivotixObjectResult AddUser(IMivotixObject mivotixObject, IAddingMivotixSettings settings = null, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public MivotixObjectResult EditUser(IMivotixObject mivotixObject, EditMivotixSettings settings, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public MivotixObjectResult MoveUser(IMivotixObject mivotixObject, string organization, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public MivotixObjectResult RemoveUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixSettings> GetUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixSettings> GetUser(MivotixRequest request, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixSettings> GetUser(IEnumerable<MivotixRequest> requests, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixObjectAdv> GetUserList(string parentName = null, ObjectType? filterType = null, bool recursive = false, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixObjectInherited> GetGroupsOfObject(IMivotixObject obj, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public Dictionary<IMivotixObject, List<MivotixObjectInherited>> GetGroupsOfObjects(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public List<MivotixObjectInherited> GetGroupMembers(IMivotixObject group, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public InheritedUserRight[] GetRights(IMivotixObject obj, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public Dictionary<IMivotixObject, InheritedUserRight[]> GetRights(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null) => throw NotSupported();
        public void SetRights(IMivotixObject obj, UserRight[] rights) => throw NotSupported();
        public AccessResult SetDevices(IMivotixObject obj, IEnumerable<DeviceInfoBase> devices, ManualResetEventSlim resetEvent = null) => throw NotSupported();

        private static NotSupportedException NotSupported() => new NotSupportedException("Version 4 server");
    }
}

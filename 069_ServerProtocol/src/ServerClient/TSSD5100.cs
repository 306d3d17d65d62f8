/*
 * Client side of the user-management API. Each public method wraps its arguments in a request
 * object, sends it through the shared ServerAdapter's GetObjects or GetObject with a path from
 * Messages.GetString2, and reshapes the reply. Single-object calls send a one-element array and
 * take element 0 or the first result. Batch calls send one request per object and pair the replies
 * back to the inputs. The optional ManualResetEventSlim is handed to the adapter unchanged, and
 * the nested LambdaCache keeps the selector delegates in static fields, so each is created on
 * first use and then reused by all instances.
 */
namespace ServerClient {
    using ServerProtocol.Structure;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Version5;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    internal partial class UserManagerClient : IUserManager {
        private const string BasePath = "/userapi";
        private const string GetAttributeListPath = "/userapi/get/attributelist";
        private const string GetAttributeValuesPath = "/userapi/get/attributevalues";
        private const string AddAttributeValuesPath = "/userapi/add/attributevalues";
        private const string DeleteAttributeValuesPath = "/userapi/delete/attributevalues";
        private const string AddUserPath = "/userapi/add/user";
        private const string SetUserPath = "/userapi/set/user";
        private const string MoveUserPath = "/userapi/move/user";
        private const string DeleteUserPath = "/userapi/delete/user";
        private const string GetUserPath = "/userapi/get/user";
        private const string GetUserListPath = "/userapi/get/userlist";
        private const string SetDevicesPath = "/userapi/set/devices";
        private const string GetRightsPath = "/userapi/get/rights";
        private const string SetRightsPath = "/userapi/set/rights";
        private const string GetGroupsPath = "/userapi/get/groups";
        private const string GetGroupMembersPath = "/userapi/get/groupmembers";
        private const string AddWebTokenPath = "/userapi/add/webtoken";
        private const string AddReadOnlyWebTokenPath = "/userapi/add/readonlywebtoken";
        /// <summary>
        /// Every call goes through this adapter, and it also supplies the Username for
        /// CurrentUserObject.
        /// </summary>
        private readonly ServerAdapter adapter;
        /// <summary>
        /// Stays null until CurrentUserObject is first read.
        /// </summary>
        private IMivotixObject currentUserObject;
        public UserManagerClient(ServerAdapter adapter) {
            this.adapter = adapter;
        }
        /// <summary>
        /// Built from the adapter's Username on first read and then reused, so a later change to
        /// Username is not seen here. The parameterless GetRights uses it to ask for the adapter
        /// user's own rights.
        /// </summary>
        protected IMivotixObject CurrentUserObject {
            get {
                var userObject = this.currentUserObject;
                if (userObject == null) {
                    userObject = this.currentUserObject = new MivotixObject(this.adapter.Username, ObjectType.User);
                }
                return userObject;
            }
        }
        /// <summary>
        /// A null settings argument is replaced by an empty AddingMivotixSettings inside the adapter,
        /// so the request always has a settings object.
        /// </summary>
        public MivotixObjectResult AddUser(IMivotixObject mivotixObject, IAddingMivotixSettings settings = null, ManualResetEventSlim resetEvent = null) {
            var request = new AddingMivotixSettingsAdapter(mivotixObject, settings);
            // The adapter returns a list with one result per request, so with a single request
            // element 0 is the outcome. An empty reply makes the List indexer throw
            // ArgumentOutOfRangeException.
            return this.adapter.GetObjects<AddingMivotixSettingsAdapter, MivotixObjectResult>(Messages.GetString2(3985), new[] { request }, false, resetEvent)[0];
        }
        public MivotixObjectResult EditUser(IMivotixObject mivotixObject, EditMivotixSettings settings, ManualResetEventSlim resetEvent = null) {
            // The forwarder puts the target object and the edit fields into one request body.
            var request = new MivotixSettingsForwarder(mivotixObject, settings);
            return this.adapter.GetObjects<MivotixSettingsForwarder, MivotixObjectResult>(Messages.GetString2(4020), new[] { request }, false, resetEvent)[0];
        }
        public MivotixObjectResult MoveUser(IMivotixObject mivotixObject, string organization, ManualResetEventSlim resetEvent = null) {
            // OwnerChange carries the target organization alongside the object.
            var request = new OwnerChange(mivotixObject, organization);
            return this.adapter.GetObjects<OwnerChange, MivotixObjectResult>(Messages.GetString2(4055), new[] { request }, false, resetEvent)[0];
        }
        public MivotixObjectResult RemoveUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null) {
            // The recursive flag travels inside RecursiveOption and defaults to false.
            var request = new RecursiveOption(mivotixObject, recursive);
            return this.adapter.GetObjects<RecursiveOption, MivotixObjectResult>(Messages.GetString2(4092), new[] { request }, false, resetEvent)[0];
        }
        public List<MivotixSettings> GetUser(IMivotixObject mivotixObject, bool recursive = false, ManualResetEventSlim resetEvent = null) {
            var request = new MivotixRequest(mivotixObject, false) {
                Recursively = recursive
            };
            // The whole reply list is returned here, not just its first element.
            return this.adapter.GetObjects<MivotixRequest, MivotixSettings>(Messages.GetString2(4133), new[] { request }, false, resetEvent);
        }
        public List<MivotixSettings> GetUser(MivotixRequest request, ManualResetEventSlim resetEvent = null) {
            // Sends a new MivotixRequest made by the copy constructor, not the caller's own
            // instance.
            var copy = new MivotixRequest(request);
            return this.adapter.GetObjects<MivotixRequest, MivotixSettings>(Messages.GetString2(4133), new[] { copy }, false, resetEvent);
        }
        public List<MivotixSettings> GetUser(IEnumerable<MivotixRequest> requests, ManualResetEventSlim resetEvent = null) {
            // Each request is copied the same way. ToList makes every copy before the call, and a
            // null sequence makes Select throw ArgumentNullException.
            var copies = requests.Select(LambdaCache.SelectCopyRequest ?? (LambdaCache.SelectCopyRequest = new Func<MivotixRequest, MivotixRequest>(LambdaCache.Instance.CopyRequest))).ToList();
            return this.adapter.GetObjects<MivotixRequest, MivotixSettings>(Messages.GetString2(4133), copies, false, resetEvent);
        }
        public List<MivotixObjectAdv> GetUserList(string parentName = null, ObjectType? filterType = null, bool recursive = false, ManualResetEventSlim resetEvent = null) {
            var filter = new ObjectNameFilter {
                Name = parentName,
                FilterType = filterType,
                Recursively = recursive
            };
            // Uses the single-object GetObject. The reply wraps the list, and its Objects property
            // is returned; a null parentName or filterType goes into the filter unchanged.
            return this.adapter.GetObject<ObjectNameFilter, ObjectListBase<MivotixObjectAdv>>(Messages.GetString2(4168), filter, false, resetEvent).Objects;
        }
        public List<MivotixObjectInherited> GetGroupsOfObject(IMivotixObject obj, ManualResetEventSlim resetEvent = null) {
            // First() throws InvalidOperationException if the reply holds no entries.
            return this.adapter.GetObjects<ObjectRequest, NestedGroup>(Messages.GetString2(4211), new[] { new ObjectRequest(obj) }, false, resetEvent).First().Groups;
        }
        public Dictionary<IMivotixObject, List<MivotixObjectInherited>> GetGroupsOfObjects(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null) {
            var path = Messages.GetString2(4211);
            var objects = objs;
            var selector = LambdaCache.SelectGroupsRequest ?? (LambdaCache.SelectGroupsRequest = new Func<IMivotixObject, ObjectRequest>(LambdaCache.Instance.CreateObjectRequest));
            // Passed as a lazy sequence, so the ObjectRequests are only created when it is
            // enumerated.
            var groups = this.adapter.GetObjects<ObjectRequest, NestedGroup>(path, objects.Select(selector), false, resetEvent);
            // Capacity is set to the input count. The result holds one entry per reply, so it has
            // fewer entries when the reply is shorter than the input.
            var res = new Dictionary<IMivotixObject, List<MivotixObjectInherited>>(objs.Count);
            var index = 0;
            using (var enumerator = groups.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var holder = new UserManagerClient.GroupsResultHolder();
                    holder.Result = enumerator.Current;
                    // Searches from position index onward for the first object that holder.IsMatch
                    // accepts. Example: with inputs A, B, C, the second reply starts at B; if
                    // IsMatch accepts C, the next reply still starts at position 2, because index
                    // counts replies, not matches. No match makes First throw
                    // InvalidOperationException.
                    var match = objs.Skip(index).First(holder.IsMatch);
                    // Dictionary.Add throws ArgumentException if two replies match the same input
                    // object.
                    res.Add(match, holder.Result.Groups);
                    index++;
                }
            }
            return res;
        }
        public List<MivotixObjectInherited> GetGroupMembers(IMivotixObject group, ManualResetEventSlim resetEvent = null) {
            // As with GetGroupsOfObject, First() throws if the reply is empty.
            return this.adapter.GetObjects<ObjectRequest, MemberGroup>(Messages.GetString2(4250), new[] { new ObjectRequest(group) }, false, resetEvent).First().GroupMembers;
        }
        public InheritedUserRight[] GetRights(ManualResetEventSlim resetEvent = null) {
            return this.GetRights(this.CurrentUserObject, resetEvent);
        }
        public InheritedUserRight[] GetRights(IMivotixObject obj, ManualResetEventSlim resetEvent = null) {
            var requests = new ObjectRequest[] {
                new ObjectRequest(obj)
            };
            // FirstOrDefault turns an empty reply into null, which is handled just below instead
            // of throwing.
            var rights = this.adapter.GetObjects<ObjectRequest, ObjectNameWithRights>(Messages.GetString2(4301), requests, false, resetEvent).FirstOrDefault();
            if (rights == null) {
                // An empty reply gives an empty array rather than null, so callers can always
                // enumerate the result.
                return new InheritedUserRight[0];
            }
            return rights.UserRights.ToArray();
        }
        public Dictionary<IMivotixObject, InheritedUserRight[]> GetRights(IList<IMivotixObject> objs, ManualResetEventSlim resetEvent = null) {
            var objects = objs;
            var selector = LambdaCache.SelectRightsRequest ?? (LambdaCache.SelectRightsRequest = new Func<IMivotixObject, ObjectRequest>(LambdaCache.Instance.CreateObjectRequestAlt));
            // ToArray builds all the requests up front, unlike GetGroupsOfObjects, which passes a
            // lazy sequence.
            var requests = objects.Select(selector).ToArray();
            var rightsList = this.adapter.GetObjects<ObjectRequest, ObjectNameWithRights>(Messages.GetString2(4301), requests, false, resetEvent);
            var res = new Dictionary<IMivotixObject, InheritedUserRight[]>(objs.Count);
            var index = 0;
            using (var enumerator = rightsList.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    var holder = new UserManagerClient.RightsResultHolder();
                    holder.Result = enumerator.Current;
                    // Pairs replies with inputs the same way as GetGroupsOfObjects: the search
                    // starts at index, and First throws if no remaining object matches.
                    var match = objs.Skip(index).First(holder.IsMatch);
                    // Each reply's rights are copied into a new array for the dictionary value.
                    res.Add(match, holder.Result.UserRights.ToArray());
                    index++;
                }
            }
            return res;
        }
        public void SetRights(IMivotixObject obj, UserRight[] rights) {
            var request = new UserRightsInfo {
                Name = obj.Name,
                Type = obj.Type,
                Rights = rights
            };
            // No reset event is passed and the reply is discarded, so a change the server refuses
            // is not reported to the caller.
            this.adapter.GetObjects<UserRightsInfo, MivotixObjectResult>(Messages.GetString2(4340), new[] { request }, false, null);
        }
        public ObjectAttribute[] GetListOfAttributes(IMivotixObject obj, ManualResetEventSlim resetEvent = null) {
            var requests = new AttributesRequest[] {
                new AttributesRequest(obj)
            };
            var collections = this.adapter.GetObjects<AttributesRequest, AttributeCollectionObject>(Messages.GetString2(4379), requests, false, resetEvent);
            var selector = LambdaCache.SelectAttributes ?? (LambdaCache.SelectAttributes = new Func<AttributeCollectionObject, IEnumerable<ObjectAttribute>>(LambdaCache.Instance.GetAttributes));
            // Flattens every returned collection into one array; an empty reply gives an empty
            // array.
            return collections.SelectMany(selector).ToArray();
        }
        public ObjectAttribute[] GetAttributesValues(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null) {
            var requests = new AttributesRequest[] {
                new AttributesRequest(obj) {
                    // The names are copied into a list once, when the request is built, so a lazy
                    // sequence is enumerated only here.
                    Attributes = attributes.ToList()
                }
            };
            // Reads from a different path than GetListOfAttributes, but flattens all returned
            // collections into one array in the same way.
            return this.adapter.GetObjects<AttributesRequest, AttributeCollectionObject>(Messages.GetString2(4432), requests, false, resetEvent).SelectMany(LambdaCache.SelectAttributeValues ?? (LambdaCache.SelectAttributeValues = new Func<AttributeCollectionObject, IEnumerable<ObjectAttribute>>(LambdaCache.Instance.GetAttributesAlt))).ToArray();
        }
        /// <summary>
        /// Every request shares the same attribute list instance. The reply is keyed by a new
        /// MivotixObject built from each collection's name and type, so two replies for the same object
        /// would make ToDictionary throw.
        /// </summary>
        public Dictionary<MivotixObject, ObjectAttribute[]> GetAttributesValues(IList<IMivotixObject> objects, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null) {
            var requests = new AttributesRequest[objects.Count];
            // The names are enumerated once here, and the resulting list is then shared by every
            // request below.
            var attributeList = attributes.ToList();
            var index = 0;
            for (; index < objects.Count; index++) {
                var obj = objects[index];
                requests[index] = new AttributesRequest(obj) {
                    Attributes = attributeList
                };
            }
            // Keys are new MivotixObject instances built from the reply, not the caller's objects,
            // so looking up a result with a caller's object relies on MivotixObject equality.
            return this.adapter.GetObjects<AttributesRequest, AttributeCollectionObject>(Messages.GetString2(4432), requests, false, resetEvent).ToDictionary(LambdaCache.SelectMivotixObject ?? (LambdaCache.SelectMivotixObject = new Func<AttributeCollectionObject, MivotixObject>(LambdaCache.Instance.CreateMivotixObject)), LambdaCache.SelectAttributeArray ?? (LambdaCache.SelectAttributeArray = new Func<AttributeCollectionObject, ObjectAttribute[]>(LambdaCache.Instance.ToAttributeArray)));
        }
        public AccessResult SetAttributesValues(IMivotixObject obj, Dictionary<string, string> attributes, ManualResetEventSlim resetEvent = null) {
            var values = attributes;
            var selector = LambdaCache.SelectAttributeBase ?? (LambdaCache.SelectAttributeBase = new Func<KeyValuePair<string, string>, ObjectAttributeBase>(LambdaCache.Instance.CreateAttributeBase));
            // Lazy: each pair becomes an ObjectAttributeBase only when the overload below copies
            // the sequence into a list.
            var attributeBases = values.Select(selector);
            return this.SetAttributesValues(obj, attributeBases, resetEvent);
        }
        public AccessResult SetAttributesValues(IMivotixObject obj, IEnumerable<ObjectAttributeBase> attributes, ManualResetEventSlim resetEvent = null) {
            // Copying into a List runs any lazy input exactly once, before the request is sent.
            var request = new ObjectAttributesRequest(obj, new List<ObjectAttributeBase>(attributes));
            // Only the AccessResult of the first reply is returned; an empty reply makes the
            // indexer throw.
            return this.adapter.GetObjects<ObjectAttributesRequest, MivotixObjectResult>(Messages.GetString2(4489), new[] { request }, false, resetEvent)[0].Result;
        }
        public AccessResult RemoveAttributes(IMivotixObject obj, IEnumerable<string> attributes, ManualResetEventSlim resetEvent = null) {
            var request = new AttributeNamesRequest(obj, new List<string>(attributes));
            // The names are copied into a new list, so a lazy sequence is enumerated only once,
            // before sending.
            return this.adapter.GetObjects<AttributeNamesRequest, MivotixObjectResult>(Messages.GetString2(4546), new[] { request }, false, resetEvent)[0].Result;
        }
        public AccessResult SetDevices(IMivotixObject obj, IEnumerable<DeviceInfoBase> devices, ManualResetEventSlim resetEvent = null) {
            var request = new DevicesRequest(obj, new List<DeviceInfoBase>(devices));
            // Like the attribute setters, this returns only the AccessResult of the first reply.
            return this.adapter.GetObjects<DevicesRequest, MivotixObjectResult>(Messages.GetString2(4609), new[] { request }, false, resetEvent)[0].Result;
        }
        public string CreatePersistentToken(PersistentTokenType tokenType, ManualResetEventSlim resetEvent = null) {
            // No body is sent. GetTokenPath picks the path from tokenType, and the path alone
            // selects the kind of token.
            var response = this.adapter.GetObject<object, AuthResponse>(this.GetTokenPath(tokenType), null, false, resetEvent);
            // Any result other than Ok gives null instead of an exception, so callers must check
            // the returned token for null.
            if (response.Result == OperationResult.Ok) {
                return response.Token;
            }
            return null;
        }
        /// <summary>
        /// Holds one reusable delegate per selector. Each static field starts null and is filled by
        /// the first call that needs it, through the ?? assignment at the call site, while Instance
        /// supplies the target methods.
        /// </summary>
        [Serializable]
        private sealed class LambdaCache {
            public static Func<MivotixRequest, MivotixRequest> SelectCopyRequest;
            public static Func<IMivotixObject, ObjectRequest> SelectGroupsRequest;
            public static Func<IMivotixObject, ObjectRequest> SelectRightsRequest;
            public static Func<AttributeCollectionObject, IEnumerable<ObjectAttribute>> SelectAttributes;
            public static Func<AttributeCollectionObject, IEnumerable<ObjectAttribute>> SelectAttributeValues;
            public static Func<AttributeCollectionObject, MivotixObject> SelectMivotixObject;
            public static Func<AttributeCollectionObject, ObjectAttribute[]> SelectAttributeArray;
            public static Func<KeyValuePair<string, string>, ObjectAttributeBase> SelectAttributeBase;
            public static readonly UserManagerClient.LambdaCache Instance = new UserManagerClient.LambdaCache();

            public LambdaCache() {
            }

            internal MivotixRequest CopyRequest(MivotixRequest request) {
                return new MivotixRequest(request);
            }

            internal ObjectRequest CreateObjectRequest(IMivotixObject obj) {
                return new ObjectRequest(obj);
            }

            /// <summary>
            /// Same body as CreateObjectRequest; it serves as the target for the separate
            /// SelectRightsRequest field.
            /// </summary>
            internal ObjectRequest CreateObjectRequestAlt(IMivotixObject obj) {
                return new ObjectRequest(obj);
            }

            internal IEnumerable<ObjectAttribute> GetAttributes(AttributeCollectionObject collection) {
                return collection.GetAttributes();
            }

            internal IEnumerable<ObjectAttribute> GetAttributesAlt(AttributeCollectionObject collection) {
                return collection.GetAttributes();
            }

            internal MivotixObject CreateMivotixObject(AttributeCollectionObject collection) {
                // Builds a new key from the collection's Name and Type for the dictionary returned
                // by the batch GetAttributesValues.
                return new MivotixObject(collection.Name, collection.Type);
            }

            internal ObjectAttribute[] ToAttributeArray(AttributeCollectionObject collection) {
                // Fixes each collection's attributes into an array when the dictionary is built.
                return collection.GetAttributes().ToArray();
            }

            internal ObjectAttributeBase CreateAttributeBase(KeyValuePair<string, string> pair) {
                return new ObjectAttributeBase(pair.Key, pair.Value);
            }
        }

        private sealed partial class GroupsResultHolder {
            /// <summary>
            /// Set for each reply before this holder's IsMatch is handed to First in
            /// GetGroupsOfObjects.
            /// </summary>
            public NestedGroup Result;

            public GroupsResultHolder() {
            }
        }

        private sealed partial class RightsResultHolder {
            /// <summary>
            /// Set for each reply before this holder's IsMatch is handed to First in the batch
            /// GetRights.
            /// </summary>
            public ObjectNameWithRights Result;

            public RightsResultHolder() {
            }
        }
    }
}

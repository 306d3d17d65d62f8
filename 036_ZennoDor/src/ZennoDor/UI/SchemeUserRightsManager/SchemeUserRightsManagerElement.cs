/*
 * Loads the users, groups and organizations from the server through the data loader, and links
 * them into a tree by owner and group membership. It attaches global rights to each, then gives
 * each object its own copy of every loaded scheme with that object's scheme and section rights,
 * and hands all of it to the rights panel. Refresh and save each run on a thread pool task, and
 * every control update is sent to the UI thread through Invoke. The schemes and mivotixObjects
 * fields are filled by RefreshData, read by the save path and reset by ClearData, so saving only
 * sends anything after a refresh has filled them. Saving sends back only rights marked dirty and
 * clears the marks for what the server accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.StartForm;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DryIoc;
using TKHelpers.Collections;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Threading.Tasks;
using System.Threading;
using Application = System.Windows.Forms.Application;

namespace ZennoDor.UI.SchemeUserRightsManager
{
	public partial class SchemeUserRightsManagerElement: StartElementBase
	{
		private const string RoleNameKey = "AGNETRoleName";
		private readonly ManagerNavigationButton btnRefresh;
		private readonly ManagerNavigationButton btnSave;
		private readonly ManagerNavigationButton btnShowUsers;
		private readonly ManagerNavigationButton btnRightsState;
		private readonly ManagerNavigationButton[] navigationButtons;

		/// <summary>
		/// Chooses how RefreshData attaches scheme rights: true walks from every parentless object
		/// down through its children, false starts at the scheme's owner and works from there; it
		/// is toggled with Ctrl+Alt+Shift+M.
		/// </summary>
		private bool fullTreeMode;
		private readonly IDataLoader dataLoader;

		/// <summary>
		/// These translatable fields start empty; str_ConnectedTo is used as a format string with
		/// the host, and str_StatusGatheringSchemesInfoDetail with the current and total scheme
		/// counts.
		/// </summary>
		[Translatable]
		public string str_Refresh = String.Empty;

		[Translatable]
		public string str_Save = String.Empty;

		[Translatable]
		public string str_ConnectedTo = String.Empty;

		[Translatable]
		public string str_StatusReady = String.Empty;

		[Translatable]
		public string str_StatusInitializing = String.Empty;

		[Translatable]
		public string str_StatusGatheringSchemesInfo = String.Empty;

		[Translatable]
		public string str_StatusGatheringSchemesInfoDetail = String.Empty;
		
		[Translatable]
		public string str_StatusGatheringUsersInfo = String.Empty;

		[Translatable]
		public string str_StatusGettingUserRightsToSchemes = String.Empty;
		
		[Translatable]
		public string str_StatusInitializingRightsTable = String.Empty;

		[Translatable]
		public string str_StatusSaving = String.Empty;

		[Translatable]
		public string str_StatusSavingGlobalRights = String.Empty;

		[Translatable]
		public string str_StatusSavingSchemeRights = String.Empty;

		[Translatable]
		public string str_Error = String.Empty;

		[Translatable]
		public string str_ErrorUpdateList = String.Empty;

		[Translatable]
		public string str_ErrorAccessDenied = String.Empty;
		
		/// <summary>
		/// Loaded schemes, sorted by name, and the flat list of all rights holders; both are null
		/// until a refresh gets far enough and again after ClearData.
		/// </summary>
		private List<global::SchemeRevisionItem> schemes;
		private List<TreeMivotixObjectAdvBase> mivotixObjects;

		/// <summary>
		/// Marked obsolete with the error flag set, so code calling it does not compile; it leaves
		/// dataLoader and all buttons unset.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public SchemeUserRightsManagerElement()
		{
			InitializeComponent();
			FullTreeMode = true;
			lblUrl.Text = String.Empty;
		}

		/// <summary>
		/// Rejects a null loader before any control is built; the Refresh and Save buttons get
		/// their texts again in OnElementLoad.
		/// </summary>
		public SchemeUserRightsManagerElement(IDataLoader dataLoader)
		{
			if (dataLoader is null)
				throw new ArgumentNullException(nameof(dataLoader));
			
			InitializeComponent();
			btnRefresh = new ManagerNavigationButton(str_Refresh, Properties.Resources.RefreshIcon);
			btnRefresh.Click += OnRefreshClick;
			btnSave = new ManagerNavigationButton(str_Save, Properties.Resources.SaveIcon);
			btnSave.Click += OnSaveClick;
			this.dataLoader = dataLoader;

			LookAndFeel.StyleChanged += OnLookAndFeelStyleChanged;
			
			FullTreeMode = true;

			// The two view buttons take their first icons from the panel's current ShowUsers and
			// ShowingRightsState values, so the icons match the panel from the start.
			btnShowUsers = new ManagerNavigationButton(String.Empty, usersSchemesRightsPanel.ShowUsers ? Properties.Resources.ShowUsersIcon : Properties.Resources.ShowSchemesIcon);
			btnShowUsers.Enabled = true;
			btnShowUsers.Click += OnShowUsersClick;
			btnRightsState = new ManagerNavigationButton(String.Empty, GetRightsStateImage(usersSchemesRightsPanel.ShowingRightsState));
			btnRightsState.Enabled = true;
			btnRightsState.Click += OnRightsStateClick;
			// The two disabled entries have no text and no action and only take positions in the
			// navigation row, one between Save and the view buttons and one at the end.
			navigationButtons = new[]{btnRefresh, btnSave, new ManagerNavigationButton(String.Empty, new Bitmap(24, 24)){Enabled = false}, btnShowUsers, btnRightsState, new ManagerNavigationButton(String.Empty, (Image)null){Enabled = false}};
		}

		/// <summary>
		/// Setting the mode also tints the rights panel half-transparent red while the owner-only
		/// mode is on, and resets the colour when full-tree mode returns.
		/// </summary>
		private bool FullTreeMode
		{
			get { return fullTreeMode; }
			set
			{
				fullTreeMode = value;
				usersSchemesRightsPanel.BackColor = fullTreeMode ? Color.Empty : Color.FromArgb(128, Color.Red);
			}
		}
		
		/// <summary>
		/// Can be called from any thread: it does nothing once disposed, and otherwise re-enters
		/// itself on the UI thread before blocking back navigation, all buttons and the panel.
		/// </summary>
		private void DisableControls()
		{
			if (IsDisposed)
				return;
			
			if (InvokeRequired)
			{
				Invoke(new Action(DisableControls));
				return;
			}
			
			CanGoBack = false;
			btnShowUsers.Enabled = false;
			btnRefresh.Enabled = false;
			btnRightsState.Enabled = false;
			btnSave.Enabled = false;
			usersSchemesRightsPanel.Enabled = false;
			UseWaitCursor = true;
		}

		/// <summary>
		/// Reverses DisableControls on the UI thread; it is called from both the refresh and the
		/// save completion paths.
		/// </summary>
		private void EnableControls()
		{
			if (IsDisposed)
				return;
			
			if (InvokeRequired)
			{
				Invoke(new Action(EnableControls));
				return;
			}
			
			CanGoBack = true;

			btnSave.Enabled = true;
			UseWaitCursor = false;
			btnRefresh.Enabled = true;
			btnShowUsers.Enabled = true;
			usersSchemesRightsPanel.Enabled = true;
			btnRightsState.Enabled = true;
		}

		/// <summary>
		/// Runs on the UI thread, removes the panel's right columns and drops both lists, so a
		/// failed or new refresh starts from nothing and a later save finds nothing to send.
		/// </summary>
		private void ClearData()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(ClearData));
				return;
			}
			
			usersSchemesRightsPanel.ClearRightColumns();
			schemes = null;
			mivotixObjects = null;
		}

		/// <summary>
		/// The task is not awaited or observed, so RefreshData catches its own exceptions and
		/// restores the controls in its finally block.
		/// </summary>
		private void StartRefresh()
		{
			Task.Factory.StartNew(RefreshData);
		}

		/// <summary>
		/// Steps in order: disable and clear the UI, read the server version, the loaders and the
		/// connected user's own rights, load the objects and their global rights, then, if there
		/// are objects, load the schemes, fetch all their rights in one call and attach them. The
		/// panel gets the result last. IsDisposed checks between steps stop the work if the element
		/// was closed meanwhile.
		/// </summary>
		private void RefreshData()
		{
			Version serverVersion = default;
			ISchemeLoader schemeLoader = default;
			IUserManager userManager = default;
			InheritedUserRight[] userGlobalRights = default;

			try
			{
				// Invoke is synchronous, so controls are disabled and old data is cleared before
				// any loading starts.
				Invoke(new Action(PrepareRefresh));

				if (dataLoader is null)
					return;
				
				if (IsDisposed)
					return;
				
				SetStatus(str_StatusInitializing);

				serverVersion = dataLoader.GetServerVersion(null);
				schemeLoader = dataLoader.GetSchemeLoader();
				userManager = dataLoader.GetUserManager();
				userGlobalRights = userManager.GetRights();

				if (IsDisposed)
					return;
				
				SetStatus(str_StatusGatheringUsersInfo);

				// Objects must exist, with parents and groups linked, before global rights or
				// scheme rights can be attached to them.
				mivotixObjects = LoadObjects(userManager);
				LoadGlobalRights(userManager, mivotixObjects);
				
				// With no objects, schemes stay null and the panel receives a null scheme list.
				if (mivotixObjects.Any())
				{
					if (IsDisposed)
						return;
				
					SetStatus(str_StatusGatheringSchemesInfo);

					schemes = LoadSchemes(dataLoader.GetSchemeLoader(), OnSchemeLoadProgress);
					// Ordinal comparison sorts by character codes, independent of culture;
					// LoadSchemes returns items in completion order, so this sort fixes the
					// display and save order.
					schemes.Sort((e, f) => String.CompareOrdinal(e.Name, f.Name));

					SetStatus(str_StatusGettingUserRightsToSchemes);
					// One request covers every scheme id; each scheme's entry is then found by Id
					// with First, which throws when no entry matches and so ends in the catch
					// block.
					List<SchemeUserRightsCollectionResult> mivotixListUserRights = schemeLoader.GetUserRights(schemes.Select(e => e.Id));
					if (IsDisposed)
						return;
					
					SetStatus(str_StatusInitializingRightsTable);

					// The mode is read once, so a toggle during the loop cannot mix both ways of
					// attaching rights.
					bool fullTree = FullTreeMode;

					foreach (global::SchemeRevisionItem scheme in schemes)
					{
						if (IsDisposed)
							return;
					
						if (fullTree)
							ApplySchemeToTree(mivotixListUserRights, scheme);
						else
							ApplySchemeToOwner(mivotixListUserRights, scheme);
					}
				}

				if (IsDisposed)
					return;

				usersSchemesRightsPanel.ApplySchemeRights(dataLoader.Username, userGlobalRights, schemes, mivotixObjects, serverVersion);
			}
			catch (Exception x)
			{
				ClearData();
				XtraMessageBox.Show(str_ErrorUpdateList + Environment.NewLine + x.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				EnableControls();
				SetStatus(str_StatusReady);
			}
		}

		/// <summary>
		/// Gives every object a clone of the scheme with its own rights by recursing from each
		/// parentless object through its children. It then adds the scheme id to MemberPelrimex of
		/// the item named as the scheme's organization and of each of its ancestors.
		/// </summary>
		private void ApplySchemeToTree(
			IList<SchemeUserRightsCollectionResult> mivotixListUserRights,
			global::SchemeRevisionItem scheme)
		{
			var schemeUserRights = mivotixListUserRights.First(e => e.Id == scheme.Id);

			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects.Where(e => e.Parent is null))
				ApplyRightsDown(mivotixObject, scheme.Scheme, schemeUserRights);
			
			string parentName = scheme.OrganizationName;
			if (String.IsNullOrWhiteSpace(parentName))
				return;
			
			// The match is on Type User and name, and the result goes through an as-cast, so a
			// match that is not a ContainerObject yields null and the upward walk is skipped.
			var typeItem = mivotixObjects.FirstOrDefault(e => e.Type == ObjectType.User && e.Name == parentName) as global::ContainerObject;
				
			while (typeItem is not null)
			{
				typeItem.MemberPelrimex.Add(scheme.Id);
				typeItem = typeItem.Parent;
			}
		}

		/// <summary>
		/// Attaches clones only around the owner: ApplyRightsUp from the owner item covers it, its
		/// non-user descendants and its ancestor chain. The owner chain also gets the scheme id in
		/// MemberPelrimex. Then every root that is not a user is handled the same way.
		/// </summary>
		private void ApplySchemeToOwner(IList<SchemeUserRightsCollectionResult> mivotixListUserRights,
			global::SchemeRevisionItem scheme)
		{
			var schemeUserRights = mivotixListUserRights.First(e => e.Id == scheme.Id);

			string parentName = scheme.OrganizationName;
			if (String.IsNullOrWhiteSpace(parentName) == false)
			{
				var typeItem = mivotixObjects.FirstOrDefault(e => e.Type == ObjectType.User && e.Name == parentName) as global::ContainerObject;

				if (typeItem is not null)
				{
					ApplyRightsUp(typeItem, scheme.Scheme, schemeUserRights, false);

					while (typeItem is not null)
					{
						typeItem.MemberPelrimex.Add(scheme.Id);
						typeItem = typeItem.Parent;
					}
				}
			}

			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects.Where(e => e.IsRoot && e.Type != ObjectType.User))
				ApplyRightsUp(mivotixObject, scheme.Scheme, schemeUserRights, false);
		}

		/// <summary>
		/// Returns null when the list request is not Ok; otherwise it loads each kept scheme's
		/// structure in parallel. A scheme whose structure fails to load is logged and left out, so
		/// the result can be shorter than the list.
		/// </summary>
		private static List<global::SchemeRevisionItem> LoadSchemes(ISchemeLoader schemeLoader, Action<int, int> status = null)
		{
			SchemeList schemeList = schemeLoader.GetSchemeList();
			if (schemeList.Result != SchemeAccessResult.Ok)
				return null;
			
			List<global::SchemeRevisionItem> result = new List<global::SchemeRevisionItem>();
			List<SchemeInfo> schemes = schemeList.Schemes.Where(e => ((int)SchemeItemRightsHolderImplements.May(e.Rights, RightType.Select) & 2) == 0).ToList();
			int current = 0;
			int total = schemes.Count;
			
			// The lock guards the shared result list and Interlocked guards the counter. Current
			// is read after the increment, so progress calls may come from several threads with
			// repeated or out-of-order counts, for example 4 of 10 before 3 of 10.
			Parallel.ForEach(schemes, e =>
			{
				global::SchemeAssignment scheme = default;
				string caption = e.GetCaption(GlobalSettings.Container.Resolve<ILocale>().Locale);

				try
				{
					SchemeStructure structure = schemeLoader.GetSchemeStructure(e);
					// Sections in a parent cycle or under a missing parent are removed before the
					// structure is wrapped in a SchemeAssignment.
					RemoveInvalidSections(structure);
					scheme = new global::SchemeAssignment(caption, structure);
					lock (result)
						result.Add(new global::SchemeRevisionItem(caption, e, scheme));
				}
				catch (Exception ex)
				{
					GlobalSettings.LogError($"Error access to scheme",
						ex,
						null,
						e.Id,
						ex.Message);
					GlobalSettings.LogWarn($"Scheme will skip processing", e.Id);
				}

				Interlocked.Increment(ref current);
				status?.Invoke(current, total);
			});
			
			return result;
		}

		/// <summary>
		/// ToDictionary throws ArgumentException if two sections share an Id. Invalid ids are
		/// collected first and removed afterwards, so removal cannot change the result of later
		/// checks.
		/// </summary>
		private static void RemoveInvalidSections(SchemeStructure structure)
		{
			var sectionsDictionary = structure.Sections.ToDictionary(e => e.Id);
			var guids = new HashSet<Guid>();
			
			foreach (SchemeSection section in structure.Sections)
			{
				if (IsInvalidSection(section, sectionsDictionary) == false)
					continue;
				
				guids.Add(section.Id);
			}

			// Removing from the end keeps RemoveAt from shifting indexes the loop has not visited
			// yet.
			for (int i = structure.Sections.Count - 1; i >= 0; i--)
			{
				bool invalid = guids.Contains(structure.Sections[i].Id);
				if (invalid)
					structure.Sections.RemoveAt(i);
			}

			structure.Files.Clear();

			for (int i = structure.Files.Count - 1; i >= 0; i--)
			{
				if (guids.Contains(structure.Files[i].ParentId))
					structure.Files.RemoveAt(i);
			}
		}

		/// <summary>
		/// Follows parent links from the section. It is valid on reaching a section whose ParentId
		/// is Guid.Empty, and invalid when a section repeats on the path or a parent id is not in
		/// the dictionary. Example: A under B and B under A gives true on the second visit to A,
		/// while A under B under a root gives false.
		/// </summary>
		private static bool IsInvalidSection(SchemeSection section, Dictionary<Guid, SchemeSection> sectionsDictionary)
		{
			bool isRoot = section.ParentId == Guid.Empty;
			if (isRoot)
				return false;
			
			var path = new HashSet<Guid>();

			while (section is not null)
			{
				bool visited = path.Contains(section.Id);
				if (visited)
					return true;

				bool reachedRoot = section.ParentId == Guid.Empty;
				if (reachedRoot)
					return false;
				
				path.Add(section.Id);

				if (sectionsDictionary.TryGetValue(section.ParentId, out section) == false)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the Value of the first attribute with no Parent. When that attribute is missing
		/// or its Value is null, it falls back to the first attribute with a non-whitespace Value.
		/// A null array or no match gives null; an empty string from the first rule is returned as
		/// is.
		/// </summary>
		private static string GetAttributeValue(ObjectAttribute[] attributes)
		{
			if (attributes is null)
				return null;

			var attribute = attributes.FirstOrDefault(e => e.Parent is null);
			string result = attribute is null ? null : attribute.Value;

			if (result is not null)
				return result;

			var attribute2 = attributes.FirstOrDefault(e => String.IsNullOrWhiteSpace(e.Value) == false);

			if (attribute2 is null)
				return null;
				
			return attribute2.Value;
		}

		/// <summary>
		/// Wraps each entry of the recursive user list by type: Group becomes RightsSubject,
		/// Organization becomes ContainerObject and every other type becomes LeafItem. It then
		/// links parents, cuts looping or too deep parent chains, and adds group memberships.
		/// </summary>
		private static List<TreeMivotixObjectAdvBase> LoadObjects(IUserManager userManager)
		{
			var mivotixObjects = userManager.GetUserList(recursive: true)
				.Select(e => e.Type == ObjectType.Group ? new global::RightsSubject(e)
					: e.Type == ObjectType.Organization ? new global::ContainerObject(e)
					: (TreeMivotixObjectAdvBase)new global::LeafItem(e))
				.ToList();

			AssignParents(mivotixObjects);

			// Where is evaluated lazily, so each object is tested after earlier ones were
			// detached. For a cycle of A and B only A is detached, and B then keeps A as its
			// parent.
			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects.Where(IsNestedObject))
				mivotixObject.Parent = null;

			AssignGroups(userManager, mivotixObjects);
			return mivotixObjects;
		}

		/// <summary>
		/// Groups are keyed by name, and ToDictionary throws on duplicate group names. Non-group
		/// objects are asked for in batches of 100; a batch refused with AccessDenied is skipped,
		/// and any other error propagates to RefreshData.
		/// </summary>
		private static void AssignGroups(IUserManager userManager, List<TreeMivotixObjectAdvBase> mivotixObjects)
		{
			var groups = mivotixObjects.Where(e => e.Type == ObjectType.Group).ToDictionary(e => e.Name);

			foreach (TreeMivotixObjectAdvBase[] items in mivotixObjects.Where(e => e.Type != ObjectType.Group).TakeBy(100).ToList())
			{
				Dictionary<IMivotixObject, List<MivotixObjectInherited>> groupsOfObjects = null;

				try
				{
					groupsOfObjects = userManager.GetGroupsOfObjects(items.OfType<IMivotixObject>().ToArray());
				}
				catch (DataLoaderException x)
				{
					if (x.ErrorCode != ServerErrorCode.AccessDenied)
						throw;
				}

				if (groupsOfObjects is null)
					continue;

				foreach (var pair in groupsOfObjects)
				{
					var mivotixObject = (TreeMivotixObjectAdvBase)pair.Key;

					foreach (string groupName in pair.Value.Select(e => e.Name))
					{
						// Group names the local list does not contain are ignored, and each match
						// adds the object to that group's items.
						if (groups.TryGetValue(groupName, out TreeMivotixObjectAdvBase group))
							((global::RightsSubject)group).AddItem((global::InheritingItem)mivotixObject);
					}
				}
			}
		}

		/// <summary>
		/// Containers are indexed by Id and looked up by OwnerName, so an owner name must equal a
		/// container's Id; an unknown or blank owner leaves Parent unchanged.
		/// </summary>
		private static void AssignParents(List<TreeMivotixObjectAdvBase> mivotixObjects)
		{
			var containers = mivotixObjects.OfType<global::ContainerObject>().ToDictionary(e => e.Id);

			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects)
			{
				if (String.IsNullOrWhiteSpace(mivotixObject.OwnerName))
					continue;

				if (containers.TryGetValue(mivotixObject.OwnerName, out var parent))
					mivotixObject.Parent = parent;
			}
		}

		/// <summary>
		/// Asks for rights in batches of 20 and keeps the first answer for each object. Because the
		/// catch is outside the loop, AccessDenied stops all remaining batches, and those objects
		/// get empty collections. Only rights without a Parent are kept as global rights.
		/// </summary>
		private static void LoadGlobalRights(IUserManager userManager, List<TreeMivotixObjectAdvBase> mivotixObjects)
		{
			var dic = new Dictionary<IMivotixObject, InheritedUserRight[]>(mivotixObjects.Count);

			try
			{
				foreach (var items in mivotixObjects.Cast<IMivotixObject>().ToList(mivotixObjects.Count).TakeBy(20))
				{
					foreach (var pair in userManager.GetRights(items))
					{
						if (dic.ContainsKey(pair.Key) == false)
							dic.Add(pair.Key, pair.Value);
					}
				}
			}
			catch (DataLoaderException x)
			{
				if (x.ErrorCode != ServerErrorCode.AccessDenied)
					throw;
			}
			
			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects)
			{
				if (dic.TryGetValue(mivotixObject, out InheritedUserRight[] rights) == false)
				{
					mivotixObject.GlobalRights = new global::UserRightCollection();
					continue;
				}

				if (rights is null)
				{
					mivotixObject.GlobalRights = new global::UserRightCollection();
					continue;
				}
				
				var globalRights = rights.Where(e => e.Parent is null);
				
				mivotixObject.GlobalRights = new global::UserRightCollection(globalRights);
			}
		}

		/// <summary>
		/// Clones the scheme for this object. When the server returned an entry with the same name
		/// and type, that entry's rights replace the clone's scheme-level rights and the rights of
		/// each matching section found in the clone. The clone is stored under the scheme id. The
		/// recursion passes the original scheme, so every descendant gets a separate clone; section
		/// ids the clone lacks are ignored.
		/// </summary>
		private static void ApplyRightsDown(TreeMivotixObjectAdvBase mivotixObject, global::SchemeAssignment schemeItem, SchemeUserRightsCollection schemeRights)
		{
			TreeMivotixObjectAdvBase childMivotixObject = mivotixObject;
			var objectSchemeItem = schemeItem.Clone();
			
			var nodeObjectRights = schemeRights.UserRights.FirstOrDefault(e => e.Name == childMivotixObject.Name && e.Type == childMivotixObject.Type);
			var nodeObjectRightsList = nodeObjectRights?.Rights;
			
			var sections = schemeRights.SectionRightsList.Select(e => new Tuple<Guid, List<UserRight>>(e.Id, e.UserRights.FirstOrDefault(e => e.Name == childMivotixObject.Name && e.Type == childMivotixObject.Type)?.Rights)).Where(e => e.Item2 is not null);

			if (nodeObjectRightsList is not null)
				 objectSchemeItem.Rights = new global::UserRightCollection(nodeObjectRightsList);

			foreach (var item in sections)
			{
				if (objectSchemeItem.AllItems.TryGetValue(item.Item1, out var section))
					section.Rights = new global::UserRightCollection(item.Item2);
			}
			
			childMivotixObject.SchemeRights.Add(schemeItem.Id, objectSchemeItem);
			
			foreach (var item in childMivotixObject.Children)
				ApplyRightsDown(item, schemeItem, schemeRights);
		}

		/// <summary>
		/// Uses the same overlay as ApplyRightsDown but indexes AllItems directly, so every section
		/// id in the server answer must exist in the clone. Non-user children are handled with skip
		/// true so they do not climb again; with skip false the call continues at Parent.
		/// </summary>
		private static void ApplyRightsUp(TreeMivotixObjectAdvBase mivotixObject, global::SchemeAssignment schemeItem, SchemeUserRightsCollection schemeRights, bool skip = false)
		{
			TreeMivotixObjectAdvBase childMivotixObject = mivotixObject;
			var objectSchemeItem = schemeItem.Clone();
			
			var nodeObjectRights = schemeRights.UserRights.FirstOrDefault(e => e.Name == childMivotixObject.Name && e.Type == childMivotixObject.Type);
			var nodeObjectRightsList = nodeObjectRights?.Rights; 
				
			var sections = schemeRights.SectionRightsList.Select(e => new Tuple<Guid, List<UserRight>>(e.Id, e.UserRights.FirstOrDefault(e => e.Name == childMivotixObject.Name && e.Type == childMivotixObject.Type)?.Rights)).Where(e => e.Item2 is not null);

			if (nodeObjectRightsList is not null)
				objectSchemeItem.Rights = new global::UserRightCollection(nodeObjectRightsList);

			foreach (var item in sections)
				objectSchemeItem.AllItems[item.Item1].Rights = new global::UserRightCollection(item.Item2);
			
			childMivotixObject.SchemeRights.Add(schemeItem.Id, objectSchemeItem);
			
			foreach (var item in childMivotixObject.Children.Where(e => e.Type != ObjectType.User))
				ApplyRightsUp(item, schemeItem, schemeRights, true);

			if (skip)
				return;
			
			if (childMivotixObject.Parent is not null)
				ApplyRightsUp(childMivotixObject.Parent, schemeItem, schemeRights, false);
		}

		/// <summary>
		/// Runs on the save task's thread; global rights are written before scheme rights.
		/// </summary>
		private void SaveRights()
		{
			if (dataLoader is null)
				return;

			SetStatus(str_StatusSaving);
			SaveGlobalRights();
			SaveSchemeRights();
		}

		/// <summary>
		/// Sends one request per object whose GlobalRights are dirty and clears the mark after each
		/// call returns. An exception stops the loop, leaves later objects dirty and reaches
		/// OnSaveCompleted as a faulted task. The status text changes only when the first dirty
		/// object is found.
		/// </summary>
		private void SaveGlobalRights()
		{
			if (mivotixObjects is null)
				return;

			bool countingUsers = true;
			var userManager = dataLoader.GetUserManager();
			
			foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects.Where(e => e.GlobalRights.IsDirty))
			{
				if (countingUsers)
				{
					countingUsers = false;
					SetStatus(str_StatusSavingGlobalRights);
				}
				
				userManager.SetRights(mivotixObject, mivotixObject.GlobalRights.ToArray());
				mivotixObject.GlobalRights.ClearDirty();
			}
		}

		/// <summary>
		/// For each scheme, gathers the dirty scheme-level and section-level rights of all objects,
		/// skips the scheme when nothing is dirty, and sends one request. Dirty marks are cleared
		/// only when the response is Ok, so rejected changes stay marked for the next save.
		/// </summary>
		private void SaveSchemeRights()
		{
			if (mivotixObjects is null)
				return;

			if (schemes is null)
				return;

			bool countingUsers = true;
			var schemeLoader = dataLoader.GetSchemeLoader();
			
			foreach (global::SchemeRevisionItem scheme in schemes)
			{	
				if (countingUsers)
				{
					countingUsers = false;
					SetStatus(str_StatusSavingSchemeRights);
				}

				List<MivotixObjectRights> mivotixObjectRights = CollectObjectRights(scheme.Id, mivotixObjects);
				// Section ids come from the loaded scheme, which every object's clone shares.
				List<SectionRights> sectionObjectRights = CollectSectionRights(scheme.Id, scheme.Scheme.AllItems.Values.Select(e => e.Id), mivotixObjects);
				
				if (mivotixObjectRights.Any() == false && sectionObjectRights.Any() == false)
					continue;
				
				var setUserRightsResponse = schemeLoader.SetUserRights(new SchemeUserRightsCollection
				{
					Id = scheme.Id,
					UserRights = mivotixObjectRights,
					SectionRightsList = sectionObjectRights
				});

				if (setUserRightsResponse.Result != SchemeAccessResult.Ok)
					continue;
				
				foreach (var mivotixObject in mivotixObjects)
				{
					if (mivotixObject.SchemeRights.TryGetValue(scheme.Id, out var item) == false)
						continue;

					item.Rights.ClearDirty();

					var sections = item.AllItems.Values.Where(e => e.Rights.IsDirty);

					foreach (var section in sections)
						section.Rights.ClearDirty();
				}
			}
		}

		/// <summary>
		/// Adds one entry per object that holds a clone of this scheme with dirty scheme-level
		/// rights; objects without a clone are skipped.
		/// </summary>
		private static List<MivotixObjectRights> CollectObjectRights(Guid schemeId, IEnumerable<TreeMivotixObjectAdvBase> mivotixObjects)
		{
			var mivotixObjectRights = new List<MivotixObjectRights>();
			
			foreach (var mivotixObject in mivotixObjects)
			{
				bool gv = mivotixObject.SchemeRights.TryGetValue(schemeId, out var schemeItem);
				if (gv is false)
					continue;

				if (schemeItem.Rights.IsDirty is false)
					continue;
				
				mivotixObjectRights.Add(new MivotixObjectRights(mivotixObject){Rights = schemeItem.Rights.ToList()});
			}

			return mivotixObjectRights;
		}

		/// <summary>
		/// For each section id, every object holding a clone of the scheme adds its dirty rights
		/// for that section, and sections with no dirty entry are left out. The indexer needs each
		/// clone to contain every section id passed in.
		/// </summary>
		private static List<SectionRights> CollectSectionRights(Guid schemeId, IEnumerable<Guid> sectionPelrimex, IEnumerable<TreeMivotixObjectAdvBase> mivotixObjects)
		{
			var sectionRights = new List<SectionRights>();
			
			foreach (Guid sectionId in sectionPelrimex)
			{
				var mivotixObjectRights = new List<MivotixObjectRights>();
					
				foreach (TreeMivotixObjectAdvBase mivotixObject in mivotixObjects)
				{
					bool gv = mivotixObject.SchemeRights.TryGetValue(schemeId, out var schemeItem);
					if (gv is false)
						continue;
					
					var objectRights = schemeItem.AllItems[sectionId].Rights;
					
					if (objectRights.IsDirty is false)
						continue;
					
					mivotixObjectRights.Add(new MivotixObjectRights(mivotixObject){Rights = objectRights.ToList()});
				}

				if (mivotixObjectRights.Any() == false)
					continue;
				
				sectionRights.Add(new SectionRights
				{
					Id = sectionId,
					UserRights = mivotixObjectRights
				});
			}

			return sectionRights;
		}

		/// <summary>
		/// Ignored once disposed; calls from other threads are sent to the UI thread with the same
		/// text.
		/// </summary>
		private void SetStatus(string status)
		{
			if (IsDisposed)
				return;
			
			if (InvokeRequired)
			{
				Invoke(new Action(() => SetStatus(status)));
				return;
			}
			
			lblStatus.Text = status;
		}

		/// <summary>
		/// Sets the button and connection texts from the translatable fields, translates the rights
		/// panel and starts the first refresh as soon as the element loads.
		/// </summary>
		private void OnElementLoad(object sender, EventArgs e)
		{
			btnRefresh.Text = str_Refresh;
			btnSave.Text = str_Save;
			lblUrl.Text = String.Format(str_ConnectedTo, dataLoader.Host);
			ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(usersSchemesRightsPanel);
			usersSchemesRightsPanel.ClearRightColumns();
			this.SetStatus(str_StatusReady);
			StartRefresh();
		}

		/// <summary>
		/// Keeps the panel's right-button colours and style in step with the current skin.
		/// </summary>
		private void OnLookAndFeelStyleChanged(object sender, EventArgs e)
		{
			usersSchemesRightsPanel.InitializeRightButtonsColor();
			usersSchemesRightsPanel.UpdateStyle();
		}

		private void OnElementKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.M)
				FullTreeMode = !FullTreeMode;
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			StartRefresh();
		}

		/// <summary>
		/// The continuation runs whether SaveData succeeds or throws, so controls are always
		/// re-enabled and faults are shown.
		/// </summary>
		private void OnSaveClick(object sender, EventArgs e)
		{
			Task.Factory
				.StartNew(SaveData)
				.ContinueWith(OnSaveCompleted);
		}

		/// <summary>
		/// Any state other than All or Allowed shows the forbidden icon.
		/// </summary>
		private static SvgImage GetRightsStateImage(ShowingRightsState rightsState)
		{
			return rightsState switch
			{
				ShowingRightsState.All => Properties.Resources.RightsAllIcon,
				ShowingRightsState.Allowed => Properties.Resources.RightsAllowedIcon,
				_ => Properties.Resources.RightsForbiddenIcon
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components is not null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Setting is sent to the UI thread, since DisableControls and EnableControls may run on
		/// worker threads.
		/// </summary>
		public override bool CanGoBack
		{
			get { return base.CanGoBack; }
			protected set
			{
				if (InvokeRequired)
				{
					Invoke(new Action(() => CanGoBack = value));
					return;
				}

				base.CanGoBack = value;
			}
		}

		public override ManagerNavigationButton[] NavigationButtons => navigationButtons;

		/// <summary>
		/// Holder for designer-created components, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.LabelControl lblStatus;
		private UsersSchemesRightsPanel usersSchemesRightsPanel;
		private DevExpress.XtraEditors.LabelControl lblUrl;

		/// <summary>
		/// Builds the layout: a status panel at the bottom, the connection label at the top and the
		/// rights panel in the rest. The fill control is added first because WinForms docks in
		/// reverse order of addition, so it takes the space the others leave. The Load and KeyDown
		/// handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			panelBottom = new DevExpress.XtraEditors.PanelControl();
			lblStatus = new DevExpress.XtraEditors.LabelControl();
			usersSchemesRightsPanel = new ZennoDor.UI.SchemeUserRightsManager.UsersSchemesRightsPanel();
			lblUrl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)panelBottom).BeginInit();
			panelBottom.SuspendLayout();
			SuspendLayout();
			// 
			// panelBottom
			// 
			panelBottom.Controls.Add(lblStatus);
			panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelBottom.Location = new Point(0, 507);
			panelBottom.Name = "panelBottom";
			panelBottom.Padding = new System.Windows.Forms.Padding(3);
			panelBottom.Size = new Size(851, 34);
			panelBottom.TabIndex = 30;
			// 
			// lblStatus
			// 
			lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			lblStatus.Location = new Point(5, 5);
			lblStatus.Name = "lblStatus";
			lblStatus.Size = new Size(841, 24);
			lblStatus.TabIndex = 7;
			// 
			// usersSchemesRightsPanel
			// 
			usersSchemesRightsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			usersSchemesRightsPanel.Location = new Point(0, 14);
			usersSchemesRightsPanel.Name = "usersSchemesRightsPanel";
			usersSchemesRightsPanel.Padding = new System.Windows.Forms.Padding(3);
			usersSchemesRightsPanel.ShowingRightsState = ZennoDor.UI.SchemeUserRightsManager.ShowingRightsState.All;
			usersSchemesRightsPanel.ShowUsers = true;
			usersSchemesRightsPanel.Size = new Size(851, 493);
			usersSchemesRightsPanel.TabIndex = 31;
			// 
			// lblUrl
			// 
			lblUrl.Appearance.Font = new Font("Segoe UI", 9F);
			lblUrl.Appearance.Options.UseFont = true;
			lblUrl.Dock = System.Windows.Forms.DockStyle.Top;
			lblUrl.Location = new Point(0, 0);
			lblUrl.Name = "lblUrl";
			lblUrl.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			lblUrl.Size = new Size(153, 14);
			lblUrl.TabIndex = 32;
			lblUrl.Text = "Соединение с сервером AutoGRAPH";
			// 
			// SchemeUserRightsManagerElement
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(usersSchemesRightsPanel);
			Controls.Add(lblUrl);
			Controls.Add(panelBottom);
			Name = "SchemeUserRightsManagerElement";
			Size = new Size(851, 541);
			Load += OnElementLoad;
			KeyDown += OnElementKeyDown;
			((System.ComponentModel.ISupportInitialize)panelBottom).EndInit();
			panelBottom.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		private void OnShowUsersClick(object sender, EventArgs e)
		{
			usersSchemesRightsPanel.ShowUsers = !usersSchemesRightsPanel.ShowUsers;
			btnShowUsers.ImageOptions.SvgImage = usersSchemesRightsPanel.ShowUsers ? Properties.Resources.ShowUsersIcon : Properties.Resources.ShowSchemesIcon;
		}

		/// <summary>
		/// Adds one to the integer value and wraps 2 back to 0, so only the values 0 to 2 are
		/// reached.
		/// </summary>
		private void OnRightsStateClick(object sender, EventArgs e)
		{
			usersSchemesRightsPanel.ShowingRightsState = (ShowingRightsState)(((int)usersSchemesRightsPanel.ShowingRightsState + 1) % 3);
			btnRightsState.ImageOptions.SvgImage = GetRightsStateImage(usersSchemesRightsPanel.ShowingRightsState);
		}

		/// <summary>
		/// Runs on the UI thread through Invoke from RefreshData, disabling input before clearing
		/// the data the panel shows.
		/// </summary>
		private void PrepareRefresh()
		{
			DisableControls();
			ClearData();
		}
		
		/// <summary>
		/// Called from the parallel scheme loading threads; SetStatus sends the text to the UI
		/// thread.
		/// </summary>
		private void OnSchemeLoadProgress(int current, int total)
		{
			this.SetStatus(string.Format(str_StatusGatheringSchemesInfoDetail, current, total));
		}

		/// <summary>
		/// Counts steps along Parent links. It returns true when the walk returns to the starting
		/// Id or reaches 150 steps, and false on reaching a parentless object. Example: A under B
		/// under A returns true after two steps.
		/// </summary>
		internal static bool IsNestedObject(TreeMivotixObjectAdvBase obj)
		{
			var parent = obj;
			int i = 0;

			while (parent.Parent is not null)
			{
				parent = parent.Parent;
				i++;

				if (parent.Id == obj.Id || i >= 150)
					return true;
			}

			return false;
		}
		
		/// <summary>
		/// Runs on a thread pool thread; for a faulted save it shows the innermost exception's
		/// message, then restores the controls and the ready status.
		/// </summary>
		private void OnSaveCompleted(Task task)
		{
			if (task.IsFaulted)
				XtraMessageBox.Show(task.Exception.GetBaseException().Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

			EnableControls();
			SetStatus(str_StatusReady);
		}

		/// <summary>
		/// Disabling happens on the save thread through Invoke, so the click handler returns at
		/// once.
		/// </summary>
		private void SaveData()
		{
			DisableControls();
			SaveRights();
		}
	}
}

/*
 * Builds a DevExpress view that shows users, groups and folders against schemes and scheme
 * sections with their rights, loads them from a server and saves changes back. Loading runs on a
 * thread-pool task: RefreshData locks the UI, fetches the object list and global rights, loads
 * scheme structures in parallel, copies each scheme's rights tree onto the objects, and hands the
 * result to UsersSchemesRightsPanel. Saving runs on another task that sends only rights marked
 * modified and then clears those marks. Methods reached from worker threads marshal onto the UI
 * thread through Invoke and return early once the control is disposed. _objects and _schemes are
 * the state shared between loading and saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using ZennoDor.UI.StartForm;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DryIoc;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using TKHelpers.Collections;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    /// <summary>Окно просмотра и редактирования пользовательских прав</summary>
    public partial class SchemeUserRightsManagerElement : StartElementBase
    {
        private const String RoleColumnName = "AGNETRoleName";

        /// <summary>Кнопка "Обновить"</summary>
        private readonly ManagerNavigationButton _refreshButton;

        /// <summary>Кнопка "Сохранить"</summary>
        private readonly ManagerNavigationButton _saveButton;

        /// <summary>Кнопка выбора вывода пользователей</summary>
        private readonly ManagerNavigationButton _showUsersButton;

        /// <summary>Кнопка выбора отображения прав текущего объекта на схеме</summary>
        private readonly ManagerNavigationButton _showRightsButton;

        /// <summary>Кнопки на верхней части блока окна</summary>
        private readonly ManagerNavigationButton[] _navigationButtons;

        /// <summary>Определяет режим заполнения прав к схемам</summary>
        private Boolean _isStandardMode;

        /// <summary>Загрузчик данных</summary>
        private readonly IDataLoader _dataLoader;

        /// <summary>Список схем</summary>
        private List<PendingRightChange> _schemes;

        /// <summary>Список объектов дерева</summary>
        private List<TreeMivotixObjectAdvBase> _objects;

        /// <summary>Компоненты</summary>
        private System.ComponentModel.IContainer _components;

        /// <summary>Панель инструментов</summary>
        private PanelControl _bottomPanel;

        /// <summary>Строка состояния</summary>
        private LabelControl _statusLabel;

        /// <summary>Панель отображения прав пользователей для схемы</summary>
        private UsersSchemesRightsPanel _rightsPanel;

        /// <summary>Заголовок звена</summary>
        private LabelControl _connectionLabel;

        /// <summary>
        /// Overridden so the setter can be called from the worker threads used by refresh and save;
        /// the getter simply returns the base value.
        /// </summary>
        public override Boolean CanGoBack
        {
            get { return base.CanGoBack; }
            protected set
            {
                // Это нужно для того, чтобы было можно обращаться из дочернего потока
                if (InvokeRequired)
                {
                    // Invoke blocks until the UI thread runs this setter again, where
                    // InvokeRequired is false and the base setter is reached.
                    Invoke(new Action(() => CanGoBack = value));

                    return;
                }

                base.CanGoBack = value;
            }
        }

        /// <summary>Кнопки элемента окна</summary>
        public override ManagerNavigationButton[] NavigationButtons
        {
            get
            {
                return _navigationButtons;
            }
        }

        /// <summary>Определяет режим заполнения прав к схемам; в другом режиме панель подсвечивается красным</summary>
        private Boolean IsStandardMode
        {
            get
            {
                return _isStandardMode;
            }

            set
            {
                _isStandardMode = value;
                // Alpha 128 gives a half-transparent red tint over the panel whenever the
                // non-standard mode is active; Color.Empty restores the panel's default
                // background.
                _rightsPanel.BackColor = _isStandardMode ? Color.Empty : Color.FromArgb(128, Color.Red);
            }
        }

        #region Переводимые свойства

        [Translatable]
        public String str_Refresh = "Обновить";

        [Translatable]
        public String str_Save = "Сохранить";

        /// <summary>
        /// {0} is filled with _dataLoader.Host in OnElementLoad.
        /// </summary>
        [Translatable]
        public String str_ConnectedTo = "Подключен к: {0}";

        [Translatable]
        public String str_StatusReady = "Готов к работе";

        [Translatable]
        public String str_StatusInitializing = "Инициализация...";

        [Translatable]
        public String str_StatusGatheringSchemesInfo = "Сбор информации о схемах...";

        /// <summary>
        /// {0} is the number of schemes processed so far and {1} the total after filtering; both
        /// are passed from LoadSchemes through OnSchemeLoaded.
        /// </summary>
        [Translatable]
        public String str_StatusGatheringSchemesInfoDetail = "Сбор информации о схемах... ({0} из {1})";

        [Translatable]
        public String str_StatusGatheringUsersInfo = "Сбор информации о правах пользователей...";

        [Translatable]
        public String str_StatusGettingUserRightsToSchemes = "Получение прав пользователей к схемам...";

        [Translatable]
        public String str_StatusInitializingRightsTable = "Инициализация таблицы для отображения...";

        [Translatable]
        public String str_StatusSaving = "Сохранение...";

        [Translatable]
        public String str_StatusSavingGlobalRights = "Сохранение глобальных прав...";

        [Translatable]
        public String str_StatusSavingSchemeRights = "Сохранение прав к схемам...";

        [Translatable]
        public String str_Error = "Ошибка";

        [Translatable]
        public String str_ErrorUpdateList = "Ошибка обновления списка прав!";

        [Translatable]
        public String str_ErrorAccessDenied = "Недостаточно прав для выполнения этого действия!";

        #endregion

        /// <summary>
        /// Obsolete with error set to true, so a direct call in code does not compile; this path
        /// leaves _dataLoader, the navigation buttons and the style handler unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public SchemeUserRightsManagerElement()
        {
            InitializeComponent();
            
            _connectionLabel.Text = String.Empty;
            // Setting through the property also paints the panel background, so it needs
            // _rightsPanel, which InitializeComponent creates.
            IsStandardMode = true;
        }

        /// <summary>Создает новый экземпляр <see cref="SchemeUserRightsManagerElement" /></summary>
        public SchemeUserRightsManagerElement(IDataLoader dataLoader)
        {
            if (dataLoader == null)
            {
                throw new ArgumentNullException(nameof(dataLoader));
            }

            // Must run before the buttons below are built: their initial images read
            // _rightsPanel.ShowUsers and ShowingRightsState, which InitializeComponent sets to
            // true and All.
            InitializeComponent();

            IsStandardMode = true;

            // Добавляем обработчик для смены стиля
            LookAndFeel.StyleChanged += OnStyleChanged;
            _dataLoader = dataLoader;

            // The texts here come from the str_ fields at construction time; OnElementLoad assigns
            // them again when the element loads.
            _refreshButton = new ManagerNavigationButton(str_Refresh, Resources.App_Arrows_3___Refresh____Blue_64);
            _refreshButton.Click += OnRefreshClick;
            _saveButton = new ManagerNavigationButton(str_Save, Resources.App_Save_64);
            _saveButton.Click += OnSaveClick;
            _showUsersButton = new ManagerNavigationButton(String.Empty, _rightsPanel.ShowUsers ? Resources.App_Users_24x24_Colored : Resources.App_Groups_24x24_Colored);
            _showUsersButton.Enabled = true;
            _showUsersButton.Click += OnShowUsersClick;
            _showRightsButton = new ManagerNavigationButton(String.Empty, GetRightsStateImage(_rightsPanel.ShowingRightsState));
            _showRightsButton.Enabled = true;
            _showRightsButton.Click += OnShowRightsClick;
            // Six entries. The third and sixth are disabled buttons with no click handler: one has
            // an empty 24×24 bitmap and the other has no image.
            _navigationButtons = new[]
                  {
                      _refreshButton, _saveButton, new ManagerNavigationButton(String.Empty, new Bitmap(24, 24)) { Enabled = false },
                      _showUsersButton, _showRightsButton, new ManagerNavigationButton(String.Empty, (Image)null) { Enabled = false }
                  };
        }

        /// <summary>Задает состояние доступности для главного окна</summary>
        private void DisableControls()
        {
            // Это нужно для того, чтобы было можно обращаться из дочернего потока
            if (IsDisposed)
            {
                // IsDisposed is checked before Invoke because Invoke on a disposed control throws
                // ObjectDisposedException, and a worker can still be running when the element
                // closes.
                return;
            }

            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread and waits for it, so the caller continues
                // only after the controls are disabled.
                Invoke(new Action(DisableControls));

                return;
            }

            // Locks navigation back, every action button and the rights panel for the whole load
            // or save; EnableControls undoes each of these.
            CanGoBack = false;
            _showRightsButton.Enabled = false;
            _refreshButton.Enabled = false;
            _saveButton.Enabled = false;
            _showUsersButton.Enabled = false;
            
            _rightsPanel.Enabled = false;
            UseWaitCursor = true;
        }

        /// <summary>Задает состояние доступности для главного окна</summary>
        private void EnableControls()
        {
            // Это нужно для того, чтобы было можно обращаться из дочернего потока
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action(EnableControls));

                return;
            }

            // Called from RefreshData's finally block and from OnSaveCompleted, so the controls
            // come back even after an error or an early return.
            CanGoBack = true;
            UseWaitCursor = false;
            _rightsPanel.Enabled = true;
            _showRightsButton.Enabled = true;
            _showUsersButton.Enabled = true;
            _saveButton.Enabled = true;
            _refreshButton.Enabled = true;
        }

        /// <summary>Сбрасывает загруженные данные</summary>
        private void ResetData()
        {
            // Unlike DisableControls, this has no IsDisposed check. It is reached from
            // PrepareRefresh on the UI thread and from RefreshData's catch block.
            if (InvokeRequired)
            {
                Invoke(new Action(ResetData));

                return;
            }

            _rightsPanel.ClearColumns();
            // With both lists null, SaveGlobalRights and SaveSchemeRights return without sending
            // anything until a new load finishes.
            _schemes = null;
            _objects = null;
        }

        private void StartRefresh()
        {
            // The task is not kept; RefreshData catches its own exceptions and reports them.
            Task.Factory.StartNew(RefreshData);
        }

        /// <summary>
        /// Order of work: lock and reset the UI; read the user manager, server version and scheme
        /// loader; load the objects and their global rights. Only if any object exists does it then
        /// load the schemes, sort them, fetch per-scheme user rights and copy them onto the object
        /// tree. Finally it fills the panel. The status text changes before each stage, and
        /// IsDisposed is checked between stages so a closed element stops the work.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                // Runs synchronously on the UI thread, so the panel is cleared and locked before
                // any background work starts.
                Invoke(new Action(PrepareRefresh));

                var dataLoader = _dataLoader;

                if (dataLoader == null)
                {
                    return;
                }

                if (IsDisposed)
                {
                    return;
                }

                SetStatus(str_StatusInitializing);
                
                var userManager = _dataLoader.GetUserManager();
                var version = _dataLoader.GetServerVersion();
                var schemeLoader = _dataLoader.GetSchemeLoader();
                // These rights are fetched without arguments and are passed unchanged to LoadPanel
                // at the end.
                var userRights = userManager.GetRights();

                if (IsDisposed)
                {
                    return;
                }

                SetStatus(str_StatusGatheringUsersInfo);

                _objects = LoadMivotixObjects(userManager);
                LoadGlobalRights(userManager, _objects);

                // With no objects, schemes are not loaded and _schemes stays null from ResetData,
                // so LoadPanel receives null for them.
                if (_objects.Any())
                {
                    if (IsDisposed)
                    {
                        return;
                    }

                    SetStatus(str_StatusGatheringSchemesInfo);
                    
                    _schemes = LoadSchemes(_dataLoader.GetSchemeLoader(), OnSchemeLoaded);

                    // Parallel loading adds schemes in completion order, so sorting by caption
                    // gives a repeatable order. The comparison is ordinal: with captions "b" and
                    // "B", "B" comes first because it has the lower character code.
                    _schemes.Sort((x, y) => String.CompareOrdinal(x.Caption, y.Caption));
                    SetStatus(str_StatusGettingUserRightsToSchemes);

                    // A single request fetches rights for all loaded schemes; ApplySchemeRights
                    // later expects an entry for each scheme id.
                    var userRightsCollection = schemeLoader.GetUserRights(_schemes.Select(v => v.Id));

                    if (IsDisposed)
                    {
                        return;
                    }

                    SetStatus(str_StatusInitializingRightsTable);

                    // The mode is read once, so a Ctrl+M toggle during the loop cannot mix both
                    // ways of applying rights within one load.
                    var isStandardMode = IsStandardMode;

                    foreach (var scheme in _schemes)
                    {
                        if (IsDisposed)
                        {
                            return;
                        }

                        if (isStandardMode)
                        {
                            ApplySchemeRights(userRightsCollection, scheme);
                        }
                        else
                        {
                            ApplyBranchSchemeRights(userRightsCollection, scheme);
                        }
                    }
                }

                if (IsDisposed)
                {
                    return;
                }

                // Passes the same list instances that later saves read, so edits made through the
                // panel are what SaveRights sends.
                _rightsPanel.LoadPanel(_dataLoader.Username, userRights, _schemes, _objects, version);
            }
            catch (Exception x)
            {
                // On any failure the partial data is dropped, so a later save cannot send rights
                // from a half-finished load.
                ResetData();
                // Shows the general error text followed by the exception message on a new line.
                XtraMessageBox.Show(str_ErrorUpdateList + Environment.NewLine + x.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, including the early returns after disposal, where
                // EnableControls and SetStatus return at once.
                EnableControls();
                SetStatus(str_StatusReady);                
            }
        }

        /// <summary>Задает права для списка <paramref name="schemeAccessRightsList" /> на схему <paramref name="scheme" /></summary>
        /// <param name="schemeAccessRightsList">Список прав на схему</param>
        /// <param name="scheme">Схема</param>
        private void ApplySchemeRights(IList<SchemeUserRightsCollectionResult> schemeAccessRightsList, PendingRightChange scheme)
        {
            // First throws if the server returned no entry for this scheme; RefreshData's catch
            // block then reports the error and resets the data.
            var schemeRightsCollection = schemeAccessRightsList.First(v => v.Id == scheme.Id);

            // Only objects without a parent start a walk. ApplyRightsToTree reaches the rest
            // through Children, so each object reachable from a root receives a cloned copy of the
            // scheme tree.
            foreach (var root in _objects.Where(v => v.Parent == null))
            {
                ApplyRightsToTree(root, scheme.Root, schemeRightsCollection);
            }

            var schemeName = scheme.SchemeName;

            // With no scheme name there is no folder to tag, so only the rights copy is done.
            if (String.IsNullOrWhiteSpace(schemeName))
            {
                return;
            }

            // Matches an object of type AgentType by name. The as-cast yields null when that
            // object is not a FolderNode, and then nothing is tagged.
            var folder = _objects.FirstOrDefault(v => v.Type == ObjectType.AgentType && v.Name == schemeName) as FolderNode;

            // Adds the scheme id to the matched folder and then to each of its ancestors up to the
            // root.
            while (folder != null)
            {
                folder.ChildPelrimex.Add(scheme.Id);
                folder = folder.Parent;
            }
        }

        /// <summary>Загружает список схем</summary>
        /// <param name="schemaLoader">Загрузчик схем</param>
        /// <param name="schemeDescriptionCallback">Метод, который будет вызван при загрузке каждой отдельной схемы</param>
        private static List<PendingRightChange> LoadSchemes(ISchemeLoader schemaLoader, Action<Int32, Int32> schemeDescriptionCallback = null)
        {
            // When the list request is not OK, the method returns null instead of a list.
            var schemeList = schemaLoader.GetSchemeList();

            if (schemeList.Result != SchemeAccessResult.OK)
            {
                return null;
            }

            var result = new List<PendingRightChange>();
            // Keeps only schemes whose May result, cast to Int32, has the bit with value 2
            // cleared; the count of this filtered list is the total reported in progress.
            var localSchemeList = schemeList.Schemes.Where(v => ((Int32)SchemeItemRightsHolderImplements.May(v.Rights, RightType.ShowUserRights) & 2) == 0).ToList();
            var totalSchemesCount = localSchemeList.Count;
            var currentSchemeNum = 0;

            // Runs on several threads at once through Parallel.ForEach. Each call loads one
            // structure, prunes it and builds its SchemeRoot.
            void ProcessScheme(SchemeInfo scheme)
            {
                // The caption uses the locale resolved from the global container in its current
                // scope, and is computed per scheme on the worker thread.
                var localCaption = scheme.GetCaption(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);

                try
                {
                    var structure = schemaLoader.GetSchemeStructure(scheme);
                    RemoveBrokenSections(structure);
                    var schemeRoot = new SchemeRoot(localCaption, structure);

                    // List<T> is not safe for concurrent writes, so the lock serialises Add calls
                    // from the parallel workers.
                    lock (result)
                    {
                        result.Add(new PendingRightChange(localCaption, scheme, schemeRoot));
                    }
                }
                catch (Exception exception)
                {
                    // A scheme that fails is logged and left out of the result instead of stopping
                    // the whole load.
                    GlobalSettings.LogError(FormatResources.mist, exception, null, scheme.Id, exception.Message);
                    GlobalSettings.LogWarn(FormatResources.Workspace_EditPointTransformation_Временная_схема___0___не_была_загружена_либо_является_пустой_или_была_удалена_это_не_фатальная_ошибка_приложения, scheme.Id);
                }
                finally
                {
                    // Counted in finally so failed schemes also advance the progress. Callbacks
                    // from different threads may arrive out of order, and the value read after the
                    // increment may already include other threads' increments.
                    Interlocked.Increment(ref currentSchemeNum);
                    schemeDescriptionCallback?.Invoke(currentSchemeNum, totalSchemesCount);
                }
            }

            // Blocks until every scheme has been processed. The callback therefore runs on pool
            // threads, and SetStatus marshals it to the UI.
            Parallel.ForEach(localSchemeList, ProcessScheme);

            return result;
        }

        /// <summary>Удаляет разделы с разорванной или циклической иерархией и очищает файлы</summary>
        /// <param name="schemeStructure">Структура схемы</param>
        private static void RemoveBrokenSections(SchemeStructure schemeStructure)
        {
            // ToDictionary throws ArgumentException if two sections share an Id.
            var sectionsById = schemeStructure.Sections.ToDictionary(v => v.Id);
            var brokenSectionPelrimex = new HashSet<Guid>();

            // Example: A has no parent, B points to A, C points to a missing id, and D and E point
            // to each other. C, D and E are collected; A and B stay. Files are cleared afterwards
            // whatever was removed.
            foreach (var schemeSection in schemeStructure.Sections)
            {
                if (!IsBrokenSection(schemeSection, sectionsById))
                {
                    continue;
                }

                brokenSectionPelrimex.Add(schemeSection.Id);
            }

            // отчищаем от уже ненужных разделов
            for (var i = schemeStructure.Sections.Count - 1; i >= 0; i--)
            {
                // Removal runs from the end so that RemoveAt does not shift the indexes still to
                // be visited.
                if (!brokenSectionPelrimex.Contains(schemeStructure.Sections[i].Id))
                {
                    continue;
                }

                schemeStructure.Sections.RemoveAt(i);
            }

            // отчищаем от файлов
            schemeStructure.Files.Clear();
        }

        /// <summary>Проверяет, разорвана ли цепочка родителей раздела схемы или образует ли она цикл</summary>
        /// <param name="schemeSection">Раздел схемы</param>
        /// <param name="schemeSections">Коллекция разделов схемы</param>
        private static Boolean IsBrokenSection(SchemeSection schemeSection, Dictionary<Guid, SchemeSection> schemeSections)
        {
            // A top-level section is never broken; this early return also avoids allocating the
            // visited set.
            if (schemeSection.ParentId == Guid.Empty)
            {
                return false;
            }

            // Holds the ids seen on this walk; meeting one again means the parent chain loops.
            var processedGuids = new HashSet<Guid>();

            // Trace for D→E→D: D is added, E is found and added, and E's parent D has already been
            // seen, so the result is true. For C→missing: C is added and the lookup fails, so
            // true. For B→A: B is added, A is found and A has an empty ParentId, so false.
            while (schemeSection != null)
            {
                if (processedGuids.Contains(schemeSection.Id))
                {
                    return true;
                }

                if (schemeSection.ParentId == Guid.Empty)
                {
                    return false;
                }

                processedGuids.Add(schemeSection.Id);

                // TryGetValue replaces schemeSection with its parent, so the loop climbs one level
                // per pass. A parent id absent from the dictionary means the chain is cut.
                if (!schemeSections.TryGetValue(schemeSection.ParentId, out schemeSection))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Возвращает точное имя по коллекции атрибутов</summary>
        /// <param name="attributes">Коллекция атрибутов</param>
        private static String GetExactName(ObjectAttribute[] attributes)
        {
            // A null array gives null; an empty array also ends with null, because both searches
            // find nothing.
            if (attributes == null)
            {
                return null;
            }

            // Prefers the value of the attribute without a Parent. Only when that attribute is
            // missing or its value is null does it fall back to the first value that is not blank.
            var exactName = attributes.FirstOrDefault(v => v.Parent == null)?.Value;

            if (exactName != null)
            {
                return exactName;
            }

            return attributes.FirstOrDefault(v => !String.IsNullOrWhiteSpace(v.Value))?.Value;
        }

        /// <summary>Связывает объекты с группами, в которые они входят</summary>
        /// <param name="userManager">Интерфейс управления пользователями</param>
        /// <param name="requestResult">Список объектов, пользователей и групп</param>
        private static void LinkGroups(IUserManager userManager, List<TreeMivotixObjectAdvBase> requestResult)
        {
            // ToDictionary throws ArgumentException when two groups share a name.
            var groupsByName = requestResult.Where(v => v.Type == ObjectType.Group).ToDictionary(v => v.Name);

            // Groups themselves are not queried. The other objects are sent in the pieces
            // TakeBy(100) produces, with one server call for each piece.
            foreach (var chunkedRequestResult in requestResult.Where(v => v.Type != ObjectType.Group).TakeBy(100).ToList())
            {
                Dictionary<IMivotixObject, List<MivotixObjectInherited>> nodeAttributes = null;

                try
                {
                    // The result is keyed by the objects sent, and these keys are cast back to
                    // tree nodes below; a key of another type makes that cast throw
                    // InvalidCastException.
                    nodeAttributes = userManager.GetGroupsOfObjects(chunkedRequestResult.OfType<IMivotixObject>().ToArray());
                }
                catch (DataLoaderException exception)
                {
                    // UserNotFound skips only this piece, and processing continues with the next
                    // one; any other DataLoaderException propagates to the caller.
                    if (exception.ErrorCode != ServerErrorCode.UserNotFound)
                    {
                        throw;
                    }
                }

                if (nodeAttributes == null)
                {
                    continue;
                }

                foreach (var currentNodeAttributes in nodeAttributes)
                {
                    var treeMivotixObjectAdvBase = (TreeMivotixObjectAdvBase)currentNodeAttributes.Key;
                    var inheritedResults = currentNodeAttributes.Value;
                    var groupNames = inheritedResults.Select(v => v.Name);

                    foreach (var groupName in groupNames)
                    {
                        // Group names not among the loaded groups are ignored. For a match, the
                        // group must be a UserNode and the member an InheritingNode, otherwise the
                        // casts on the next line throw.
                        if (!groupsByName.TryGetValue(groupName, out var matchGroup))
                        {
                            continue;
                        }

                        ((UserNode)matchGroup).AddMembership((InheritingNode)treeMivotixObjectAdvBase);
                    }
                }
            }
        }

        /// <summary>Связывает объекты с их владельцами</summary>
        /// <param name="requestResult">Список объектов, пользователей и групп</param>
        private static void LinkOwners(List<TreeMivotixObjectAdvBase> requestResult)
        {
            // Folders are keyed by Id and looked up by OwnerName, so an owner reference must hold
            // the folder's Id. ToDictionary throws on duplicate Ids.
            var foldersById = requestResult.OfType<FolderNode>().ToDictionary(v => v.Id);

            foreach (var requestResultElement in requestResult)
            {
                // Objects with no owner, or whose owner is not a loaded folder, keep their current
                // Parent; a matched owner replaces it.
                if (String.IsNullOrWhiteSpace(requestResultElement.OwnerName))
                {
                    continue;
                }

                if (!foldersById.TryGetValue(requestResultElement.OwnerName, out var element))
                {
                    continue;
                }

                requestResultElement.Parent = element;
            }
        }

        /// <summary>Получить права объектов пользователей и групп</summary>
        /// <param name="userManager">Интерфейс управления пользователями</param>
        /// <param name="requestResult">Список объектов, пользователей и групп</param>
        private static void LoadGlobalRights(IUserManager userManager, List<TreeMivotixObjectAdvBase> requestResult)
        {
            // Keyed by the objects themselves, so the lookup below finds a result only when the
            // server returns keys equal to the objects sent.
            var userRightsDictionary = new Dictionary<IMivotixObject, InheritedUserRight[]>(requestResult.Count);

            try
            {
                // Requests are sent in the pieces TakeBy(20) produces, with one GetRights call per
                // piece.
                foreach (var mivotixObjects in requestResult.Cast<IMivotixObject>().ToList(requestResult.Count).TakeBy(20))
                {
                    foreach (var userRightResult in userManager.GetRights(mivotixObjects))
                    {
                        // When the same object comes back twice, the first rights array is kept
                        // and the later one is dropped.
                        if (userRightsDictionary.ContainsKey(userRightResult.Key))
                        {
                            continue;
                        }

                        userRightsDictionary.Add(userRightResult.Key, userRightResult.Value);
                    }
                }
            }
            catch (DataLoaderException exception)
            {
                // UserNotFound quietly ends the whole loading loop, so objects in the current and
                // later pieces fall through to empty lists below; other errors propagate.
                if (exception.ErrorCode != ServerErrorCode.UserNotFound)
                {
                    throw;
                }
            }

            // Every object ends with a non-null GlobalRights. It holds the server entries whose
            // Parent is null when a non-null array came back, and otherwise an empty list.
            foreach (var data in requestResult)
            {
                if (userRightsDictionary.TryGetValue(data, out var result))
                {
                    if (result != null)
                    {
                        data.GlobalRights = new UserRightList(result.Where(v => v.Parent == null));

                        continue;
                    }
                }

                data.GlobalRights = new UserRightList();
            }
        }

        /// <summary>Установить праву по схемам</summary>
        /// <param name="rootData">Начальное звено</param>
        /// <param name="schemeRoot">Схема</param>
        /// <param name="schemeRightsCollection">Коллекция прав схем</param>
        private static void ApplyRightsToTree(TreeMivotixObjectAdvBase rootData, SchemeRoot schemeRoot, SchemeUserRightsCollection schemeRightsCollection)
        {
            // Depth-first walk. Each node gets its own clone of the scheme tree, filled with the
            // rights recorded for an entry with the same Name and Type, and then each child is
            // handled the same way. Where no entry exists for a node, the clone keeps the rights
            // it came with from schemeRoot.
            var currentData = rootData;
            // Each object receives its own result of Clone instead of the shared SchemeRoot.
            var schemeRights = schemeRoot.Clone();
            var localUserRightList = schemeRightsCollection.UserRights.FirstOrDefault(v => v.Name == currentData.Name && v.Type == currentData.Type)?.Rights;
            // Lazy query that runs once, in the foreach below, and yields only the sections that
            // hold an entry for this node's Name and Type.
            var sectionRightsList = schemeRightsCollection.SectionRightsList.Select(v =>
            {
                var localSectionRightsList = v.UserRights.FirstOrDefault(userRights => userRights.Name == currentData.Name && userRights.Type == currentData.Type);

                return new Tuple<Guid, List<UserRight>>(v.Id, localSectionRightsList?.Rights);
            }).Where(v => v.Item2 != null);

            if (localUserRightList != null)
            {
                schemeRights.Rights = new UserRightList(localUserRightList);
            }

            foreach (var sectionRightName in sectionRightsList)
            {
                // Section ids that are absent from the cloned tree are skipped.
                if (!schemeRights.NodesById.TryGetValue(sectionRightName.Item1, out var schemeSectionRights))
                {
                    continue;
                }

                schemeSectionRights.Rights = new UserRightList(sectionRightName.Item2);
            }

            // Stored under the scheme id, which is the key SaveSchemeRights, GetSchemeObjectRights
            // and GetSectionRights use to look it up.
            currentData.SchemeRights.Add(schemeRoot.Id, schemeRights);

            // Проходим по детям
            foreach (var children in currentData.Children)
            {
                // The recursion follows Children with no visited check, so the object tree must be
                // acyclic here.
                ApplyRightsToTree(children, schemeRoot, schemeRightsCollection);
            }
        }

        /// <summary>Установить праву по схемам</summary>
        /// <param name="node">Начальное звено</param>
        /// <param name="schemeRoot">Схема</param>
        /// <param name="schemeRightsCollection">Коллекция прав схем</param>
        /// <param name="isChildPass">Не переходить к родительскому звену</param>
        private static void ApplyRightsToBranch(TreeMivotixObjectAdvBase node, SchemeRoot schemeRoot, SchemeUserRightsCollection schemeRightsCollection, Boolean isChildPass = false)
        {
            // Fills rights the same way as ApplyRightsToTree, but the walk skips AgentType
            // children and, on the starting call, also climbs to the parent.
            var currentData = node;
            var schemeRights = schemeRoot.Clone();
            var localUserRightList = schemeRightsCollection.UserRights.FirstOrDefault(v => v.Name == currentData.Name && v.Type == currentData.Type)?.Rights;
            var sectionRightsList = schemeRightsCollection.SectionRightsList.Select(v =>
            {
                var localSectionRightsList = v.UserRights.FirstOrDefault(userRights => userRights.Name == currentData.Name && userRights.Type == currentData.Type);

                return new Tuple<Guid, List<UserRight>>(v.Id, localSectionRightsList?.Rights);
            }).Where(v => v.Item2 != null);

            if (localUserRightList != null)
            {
                schemeRights.Rights = new UserRightList(localUserRightList);
            }

            foreach (var sectionRightName in sectionRightsList)
            {
                // The indexer is used directly, so every section id in the collection must exist
                // in the cloned tree.
                schemeRights.NodesById[sectionRightName.Item1].Rights = new UserRightList(sectionRightName.Item2);
            }

            currentData.SchemeRights.Add(schemeRoot.Id, schemeRights);
            
            // Проходим по детям
            foreach (var children in currentData.Children.Where(v => v.Type != ObjectType.AgentType))
            {
                // Children are visited with isChildPass set to true, so they only descend and
                // never climb back up.
                ApplyRightsToBranch(children, schemeRoot, schemeRightsCollection, true);
            }

            if (isChildPass)
            {
                return;
            }

            // Only the starting call and the ancestors it reaches continue upward. Each ancestor
            // is called with isChildPass false, so it descends into its children and then climbs
            // further, stopping at a node without a parent.
            if (currentData.Parent != null)
            {
                ApplyRightsToBranch(currentData.Parent, schemeRoot, schemeRightsCollection, false);
            }
        }

        /// <summary>Сохраняет измененные права</summary>
        private void SaveRights()
        {
            // Global rights are sent before scheme rights. Exceptions are not caught here; they
            // surface through the task in OnSaveCompleted.
            if (_dataLoader == null)
            {
                return;
            }

            SetStatus(str_StatusSaving);
            SaveGlobalRights();
            SaveSchemeRights();
        }

        /// <summary>Сохраняет измененные глобальные права</summary>
        private void SaveGlobalRights()
        {
            if (_objects == null)
            {
                return;
            }

            // isFirst makes the status change once, at the first modified object; with nothing
            // modified, the status stays at the general saving text.
            var isFirst = true;
            var userManager = _dataLoader.GetUserManager();

            // Глобальные права
            foreach (var root in _objects.Where(v => v.GlobalRights.IsModified))
            {
                if (isFirst)
                {
                    isFirst = false;
                    SetStatus(str_StatusSavingGlobalRights);
                }

                // ResetModified runs right after each successful SetRights. If a later call
                // throws, the objects already sent are no longer marked modified and will not be
                // sent again.
                userManager.SetRights(root, root.GlobalRights.ToArray());
                root.GlobalRights.ResetModified();
            }
        }

        /// <summary>Сохраняет измененные права к схемам</summary>
        private void SaveSchemeRights()
        {
            if (_objects == null || _schemes == null)
            {
                return;
            }

            var isFirst = true;
            var schemeLoader = _dataLoader.GetSchemeLoader();

            // Права схем
            foreach (var scheme in _schemes)
            {
                // Unlike in SaveGlobalRights, this status appears as soon as any scheme exists,
                // whether or not anything in it changed.
                if (isFirst)
                {
                    isFirst = false;
                    SetStatus(str_StatusSavingSchemeRights);
                }

                var schemeUserRightsDictionary = GetSchemeObjectRights(scheme.Id, _objects);
                // Section ids come from the scheme's own root, and each object's container was
                // cloned from that root, so GetSectionRights indexes the containers with these
                // ids.
                var sectionRights = GetSectionRights(scheme.Id, scheme.Root.NodesById.Values.Select(v => v.Id), _objects);

                // Schemes with no modified object rights and no modified section rights make no
                // server call.
                if (!schemeUserRightsDictionary.Any() && !sectionRights.Any())
                {
                    continue;
                }

                var result = schemeLoader.SetUserRights(new SchemeUserRightsCollection
                                                                 {
                                                                     Id = scheme.Id,
                                                                     UserRights = schemeUserRightsDictionary,
                                                                     SectionRightsList = sectionRights
                                                                 });

                // On a non-OK result nothing is reset, so the same changes are sent again on the
                // next save.
                if (result.Result != SchemeAccessResult.OK)
                {
                    continue;
                }

                // After success, the modified marks for this scheme are cleared on every object:
                // the scheme-level list always, and any section lists that are still marked.
                foreach (var root in _objects)
                {
                    if (!root.SchemeRights.TryGetValue(scheme.Id, out var container))
                    {
                        continue;
                    }

                    container.Rights.ResetModified();

                    var containers = container.NodesById.Values.Where(v => v.Rights.IsModified);

                    foreach (var localContainers in containers)
                    {
                        localContainers.Rights.ResetModified();
                    }
                }
            }
        }

        /// <summary>Получает права к схеме <paramref name="schemeId" /> для списка объектов <paramref name="nodes" /></summary>
        /// <param name="schemeId">Идентификатор схемы</param>
        /// <param name="nodes">Дерево объектов</param>
        private static List<MivotixObjectRights> GetSchemeObjectRights(Guid schemeId, IEnumerable<TreeMivotixObjectAdvBase> nodes)
        {
            // Returns one entry per object whose scheme-level rights for this scheme are marked
            // modified; objects without a container for the scheme are skipped.
            var returnResult = new List<MivotixObjectRights>();

            foreach (var node in nodes)
            {
                if (!node.SchemeRights.TryGetValue(schemeId, out var container))
                {
                    continue;
                }

                if (!container.Rights.IsModified)
                {
                    continue;
                }

                // ToList copies the rights into a new list for the request.
                returnResult.Add(new MivotixObjectRights(node)
                                 {
                                     Rights = container.Rights.ToList()
                                 });
            }

            return returnResult;
        }

        /// <summary>Получает права к разделам схемы <paramref name="schemeId" /> для списка объектов <paramref name="nodes" /></summary>
        /// <param name="schemeId">Идентификатор схемы</param>
        /// <param name="schemeSections">Идентификаторы разделов схемы</param>
        /// <param name="nodes">Дерево объектов</param>
        private static List<SectionRights> GetSectionRights(Guid schemeId, IEnumerable<Guid> schemeSections, IEnumerable<TreeMivotixObjectAdvBase> nodes)
        {
            var sectionRights = new List<SectionRights>();

            // For each section id, collects the objects whose rights to that section are marked
            // modified. Sections with no such object are left out, so an empty result means no
            // section changed.
            foreach (var schemeSection in schemeSections)
            {
                var returnResult = new List<MivotixObjectRights>();

                foreach (var node in nodes)
                {
                    if (!node.SchemeRights.TryGetValue(schemeId, out var container))
                    {
                        continue;
                    }

                    // Uses the indexer, so each object's container must contain every section id
                    // of the scheme root.
                    var localValue = container.NodesById[schemeSection].Rights;

                    if (!localValue.IsModified)
                    {
                        continue;
                    }

                    returnResult.Add(new MivotixObjectRights(node)
                                     {
                                         Rights = localValue.ToList()
                                     });
                }

                if (!returnResult.Any())
                {
                    continue;
                }

                sectionRights.Add(new SectionRights
                                  {
                                      Id = schemeSection,
                                      UserRights = returnResult
                                  });
            }

            return sectionRights;
        }

        /// <summary>Выводит на экран сообщение и устанавливает текст</summary>
        /// <param name="message">Сообщение о текущим состоянии приложения</param>
        private void SetStatus(String message)
        {
            // The local function captures message, so the same text is shown whether it runs
            // directly or through Invoke.
            void SetMessage()
            {
                _statusLabel.Text = message;
            }

            // Это нужно для того, чтобы было можно обращаться из дочернего потока
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so updates from one worker thread appear in the
                // order that thread issues them.
                Invoke((Action)SetMessage);

                return;
            }

            SetMessage();
        }

        /// <summary>Подготавливает элемент и запускает загрузку данных</summary>
        /// <param name="sender">Отправитель сообщения</param>
        /// <param name="e">Аргументы события</param>
        private void OnElementLoad(Object sender, EventArgs e)
        {
            // The constructor already used these fields; assigning them again makes the buttons
            // show the field values current at load time.
            _refreshButton.Text = str_Refresh;
            _saveButton.Text = str_Save;
            _connectionLabel.Text = String.Format(str_ConnectedTo, _dataLoader.Host);
            TranslateExtendersUi.TranslateForm(_rightsPanel);
            // Clears the panel before the background load begins, so no stale columns show while
            // it runs.
            _rightsPanel.ClearColumns();
            SetStatus(str_StatusReady);
            
            StartRefresh();
        }

        /// <summary>Обновляет оформление при смене стиля</summary>
        /// <param name="sender">Отправитель метода</param>
        /// <param name="e">Аргументы события</param>
        private void OnStyleChanged(Object sender, EventArgs e)
        {
            // Button colours are reinitialised before the general style update of the panel.
            _rightsPanel.InitializeRightButtonsColor();
            _rightsPanel.UpdateStyle();
        }

        /// <summary>Задает действие при нажатие на горячие клавиши</summary>
        /// <param name="sender">Отправитель сообщения</param>
        /// <param name="e">Аргументы клавиш</param>
        private void OnKeyDown(Object sender, KeyEventArgs e)
        {
            // Горячая клавиша для переключения режима заполнения прав
            if (!e.Control || e.Alt || e.Shift || e.KeyCode != Keys.M)
            {
                return;
            }

            // Only Ctrl+M with neither Alt nor Shift toggles the mode. The panel is recoloured at
            // once, but the new mode affects how rights are applied only on the next refresh,
            // because RefreshData reads it once.
            IsStandardMode = !IsStandardMode;
        }

        /// <summary>Выполняет обновление панели</summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргументы события</param>
        private void OnRefreshClick(Object sender, EventArgs e)
        {
            StartRefresh();
        }

        private void OnSaveClick(Object sender, EventArgs e)
        {
            // Saving runs on a pool task. The continuation runs whether the save succeeded or
            // threw, and receives the task so it can inspect the exception.
            Task.Factory.StartNew(DisableAndSave).ContinueWith(OnSaveCompleted);
        }

        /// <summary>Возвращает изображение для кнопки показа прав</summary>
        private static SvgImage GetRightsStateImage(ShowingRightsState showingRightsState)
        {
            // All maps to the half-access image and Forbidden to the forbidden image; any other
            // value falls into default and gets the full-access image.
            switch (showingRightsState)
            {
                default:
                {
                    return Resources.App_Rules_Full_Access_24x24_Colored;
                }
                case ShowingRightsState.All:
                {
                    return Resources.App_Rules_Half_Access_24x24_Colored;
                }
                case ShowingRightsState.Forbidden:
                {
                    return Resources.App_Rules_Forbidden_Access_24x24_Colored;
                }
            }
        }

        /// <summary>Освобождает неуправляемые ресурсы и (дополнительно) освобождает управляемые ресурсы</summary>
        /// <param name="disposing">
        ///   <see langword="true" />, чтобы освободить управляемые и неуправляемые ресурсы; <see langword="false" />, чтобы освободить только неуправляемые ресурсы.</param>
        protected override void Dispose(Boolean disposing)
        {
            // _components is disposed only when it is set and disposing is true; base.Dispose then
            // releases the control itself.
            if (disposing && _components != null)
            {
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///   <para>Required method for Designer support – do not modify</para>
        ///   <para>the contents of this method with the code editor.</para>
        /// </summary>
        private void InitializeComponent()
        {
            _bottomPanel = new PanelControl();
            _statusLabel = new LabelControl();
            _rightsPanel = new UsersSchemesRightsPanel();
            _connectionLabel = new LabelControl();

            ((System.ComponentModel.ISupportInitialize)(_bottomPanel)).BeginInit();
            _bottomPanel.SuspendLayout();
            SuspendLayout();

            // 
            // tsBottom
            // 
            _bottomPanel.Controls.Add(_statusLabel);
            _bottomPanel.Dock = DockStyle.Bottom;
            _bottomPanel.Location = new System.Drawing.Point(0, 507);
            _bottomPanel.Name = "tsBottom";
            _bottomPanel.Padding = new Padding(3);
            _bottomPanel.Size = new System.Drawing.Size(851, 34);
            _bottomPanel.TabIndex = 30;
            _statusLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _statusLabel.Dock = DockStyle.Fill;
            _statusLabel.Location = new Point(5, 5);
            _statusLabel.Name = "lblStatus";
            _statusLabel.Size = new System.Drawing.Size(841, 24);
            _statusLabel.TabIndex = 7;
            _rightsPanel.Dock = DockStyle.Fill;
            _rightsPanel.Location = new Point(0, 14);
            _rightsPanel.Name = "rightsPanel";
            _rightsPanel.Padding = new Padding(3);
            _rightsPanel.ShowingRightsState = ShowingRightsState.All;
            _rightsPanel.ShowUsers = true;
            _rightsPanel.Size = new System.Drawing.Size(851, 493);
            _rightsPanel.TabIndex = 31;
            _connectionLabel.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point);
            _connectionLabel.Appearance.Options.UseFont = true;
            _connectionLabel.Dock = DockStyle.Top;
            _connectionLabel.Location = new Point(0, 0);
            _connectionLabel.Name = "lblStreamInfo";
            _connectionLabel.Padding = new Padding(3, 0, 0, 0);
            _connectionLabel.Size = new System.Drawing.Size(153, 14);
            _connectionLabel.TabIndex = 32;
            _connectionLabel.Text = "Подключен к:";

            // 
            // SchemeUserRightsManagerElement
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_rightsPanel);
            Controls.Add(_connectionLabel);
            Controls.Add(_bottomPanel);
            Name = "SchemeUserRightsManagerElement";
            Size = new System.Drawing.Size(851, 541);
            Load += OnElementLoad;
            KeyDown += OnKeyDown;
            ((System.ComponentModel.ISupportInitialize)(_bottomPanel)).EndInit();
            _bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>Вызывает при нажатии кнопки отображения пользователей</summary>
        /// <param name="sender">Отправитель сообщения</param>
        /// <param name="e">Аргументы события</param>
        private void OnShowUsersClick(Object sender, EventArgs e)
        {
            // Switches between showing users and showing groups, and the icon follows the new
            // state.
            _rightsPanel.ShowUsers = !_rightsPanel.ShowUsers;
            _showUsersButton.ImageOptions.SvgImage = _rightsPanel.ShowUsers ? Resources.App_Users_24x24_Colored : Resources.App_Groups_24x24_Colored;
        }

        /// <summary>Вызывает при нажатии кнопки отображения прав</summary>
        /// <param name="sender">Отправитель сообщения</param>
        /// <param name="e">Аргументы события</param>
        private void OnShowRightsClick(Object sender, EventArgs e)
        {
            // Cycles the state by adding 1 to its underlying integer modulo 3, so the value after
            // 2 is 0. This requires the enum to have the values 0, 1 and 2.
            _rightsPanel.ShowingRightsState = (ShowingRightsState)(((Int32)_rightsPanel.ShowingRightsState + 1) % 3);
            _showRightsButton.ImageOptions.SvgImage = GetRightsStateImage(_rightsPanel.ShowingRightsState);
        }

        /// <summary>Блокирует окно и сбрасывает данные перед обновлением</summary>
        private void PrepareRefresh()
        {
            // Disables first, then resets; both run on the UI thread because RefreshData invokes
            // this method.
            DisableControls();
            ResetData();
        }

        /// <summary>
        /// Progress callback for LoadSchemes. It is called from parallel workers, and SetStatus
        /// marshals each call to the UI thread.
        /// </summary>
        private void OnSchemeLoaded(Int32 currentScheme, Int32 allSchemes)
        {
            SetStatus(String.Format(str_StatusGatheringSchemesInfoDetail, currentScheme, allSchemes));
        }

        /// <summary>
        /// Walks up Parent links and counts the steps. Returns true if the walk reaches a node with
        /// the starting node's Id, or once 150 steps are taken, so a non-looping chain of 150 or
        /// more ancestors also counts as a cycle. Reaching a node without a parent gives false.
        /// Example: if A's parent is B and B's parent is A, step 1 reaches B and step 2 reaches A,
        /// so the result is true.
        /// </summary>
        internal static Boolean IsInCycle(TreeMivotixObjectAdvBase node)
        {
            var depth = 0;
            var localNode = node;

            while (localNode.Parent != null)
            {
                localNode = localNode.Parent;
                depth++;

                if (localNode.Id == node.Id || depth >= 150)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on the save task. DisableControls marshals itself to the UI thread and waits, then
        /// SaveRights runs on the worker thread.
        /// </summary>
        private void DisableAndSave()
        {
            DisableControls();
            SaveRights();
        }
        
        /// <summary>Действия после сохранения прав</summary>
        private void OnSaveCompleted(Task task)
        {
            // Only the first inner exception is checked for UserNotFound, which gets the
            // access-denied text; otherwise every inner message is shown, one per line.
            void ShowError()
            {
                if (task.Exception.InnerExceptions.First() is DataLoaderException dataLoaderException
                    && dataLoaderException.ErrorCode == ServerErrorCode.UserNotFound)
                {
                    XtraMessageBox.Show(str_ErrorAccessDenied, str_Error);

                    return;
                }

                XtraMessageBox.Show(String.Join(Environment.NewLine, task.Exception.InnerExceptions.Select(v => v.Message)), str_Error);
            }

            // Controls are re-enabled before any error box is shown. EnableControls and SetStatus
            // marshal themselves because the continuation need not run on the UI thread.
            EnableControls();
            SetStatus(str_StatusReady);

            if (task.Exception != null)
            {
                // The message box is shown on the UI thread through Invoke.
                Invoke(new Action(ShowError));
            }
        }
    }
}

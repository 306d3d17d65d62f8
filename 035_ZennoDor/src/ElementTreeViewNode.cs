/*
 * Represents one entry of a device tree, holding four settings containers: group common, group
 * individual, element common and element individual. A node is built either from a stored
 * ElementNode or from an ElementExchangeItem. The exchange constructor maps each serialized
 * settings entry to an installed module, adds device defaults, decodes optional KML geometry and
 * style into device-data-handler settings, reads the serial number and identifier from module
 * settings, validates all four containers and records the computed area. Per-module change marks
 * are kept in four lazily created lists, written by fixModifiedSettings, read by
 * getModifiedSettingsTypes and dropped by clearModifiedSettings. GeoCache is rebuilt from the
 * geofence held at slot 0 of the element common settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ProcessedAreaCalculation;
using ZennoDor.Modules.PropertiesRegistry;
using GrpComSettings = ZennoDor.Modules.PropertiesRegistry.GrpComSettings;
using ModComSettings = ZennoDor.Modules.PropertiesRegistry.ModComSettings;
using ZennoDor.Modules.SerialNumberSelector;
using ZennoDor.SchemeStorage;
using KML;

namespace ZennoDor
{
    /// <summary>
    /// Элемент списка устройств
    /// </summary>
    public sealed class ElementTreeViewNode
    {
        /// <summary>
        /// Decides which settings the node carries: the constructors fill element settings, serial
        /// number and identifier only for DeviceGroup nodes.
        /// </summary>
        public GroupNodeType Type;
        /// <summary>
        /// ARGB colour, set from an int by the exchange constructor and by SetImageIndexes.
        /// </summary>
        public Color hue;
        /// <summary>
        /// Общие настройки группы
        /// </summary>
        public ModuleClassSettings GrpComSettings;
        /// <summary>
        /// Индивидуальные настройки группы
        /// </summary>
        public InstalledModuleSettings GrpIndSettings;

        /// <summary>
        /// Null until fixModifiedSettings first marks a module. The common lists store ModuleInfo
        /// values, while the individual lists store InstalledModule instances.
        /// </summary>
        private List<ModuleClassInfo> grpComModifiedSettings;
        private List<InstalledModule> grpIndModifiedSettings;

        /// <summary>
        /// Общие настройки устройства
        /// </summary>
        public ModuleClassSettings ElmComSettings;
        /// <summary>
        /// Индивидуальные настройки устройства
        /// </summary>
        public InstalledModuleSettings ElmIndSettings;

        private List<ModuleClassInfo> elmComModifiedSettings;
        private List<InstalledModule> elmIndModifiedSettings;

        /// <summary>
        /// Created lazily by setCachedInformation(AgGeoFence). It stays null while no geofence has
        /// been found.
        /// </summary>
        public GeoCache GeoCache;

        /// <summary>
        /// Set to true by copySettings so that later calls return at once.
        /// </summary>
        internal bool isSettingsCopied;

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string number;

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        private string identifier;

        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// Null when no serial number is known. CompareNodes sorts null serials before any value,
        /// following Nullable.Compare.
        /// </summary>
        private int? serialNo;

        public int? SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        /// <summary>
        /// Индекс
        /// </summary>
        private int imageIndex;

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        private Guid iD;

        public Guid ID
        {
            get { return iD; }
            set { iD = value; }
        }

        private Guid parentID;

        public Guid ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }

        /// <summary>
        /// Gives the node a fresh GUID and four empty containers, so no settings member is null.
        /// </summary>
        public ElementTreeViewNode()
        {
            ID = Guid.NewGuid();
            ElmComSettings = new ModuleClassSettings();
            GrpIndSettings = new InstalledModuleSettings();
            GrpComSettings = new ModuleClassSettings();
            ElmIndSettings = new InstalledModuleSettings();
        }

        /// <summary>
        /// Assigns the ElementNode's settings containers directly rather than copying them;
        /// copySettings is what later replaces them with copies.
        /// </summary>
        internal ElementTreeViewNode(ElementNode node, string number, string identifier, int? serialNo, int imageIndex)
        {
            this.Type = node.Type;

            this.ID = node.GUID;
            this.Name = node.Name;
            this.ImageIndex = imageIndex;
            // A root node has no Parent, so ParentID stays Guid.Empty.
            if (node.Parent != null)
                this.ParentID = node.Parent.GUID;
            this.GrpComSettings = node.GrpComSettings;
            this.GrpIndSettings = node.GrpIndSettings;
            // Only device groups take number, identifier, serial and element settings. Other node
            // types get empty element containers, so later reads need no null checks.
            if (this.Type == GroupNodeType.DeviceGroup)
            {
                this.Number = number;
                this.Identifier = identifier;
                this.SerialNo = serialNo;
                this.ElmComSettings = node.ElmComSettings;
                this.ElmIndSettings = node.ElmIndSettings;
            }
            else
            {
                this.ElmComSettings = new ModuleClassSettings();
                this.ElmIndSettings = new InstalledModuleSettings();
            }

            // Builds GeoCache from a device-data-handler geofence in the element settings, if one
            // is present.
            setCachedInformation();
        }

        /// <summary>
        /// Получить EleemntTreeViewNode из ElementExchangeItem
        /// Данный объект нельзя отправлять на сервер, так как в клиентской части применяются графические библиотеки
        /// </summary>
        /// <param name="elementExchangeItem"></param>
        /// <param name="globalSettings"></param>
        /// <param name="defSettingsDict"></param>
        public ElementTreeViewNode(ElementExchangeItem elementExchangeItem, GlobalSettings globalSettings, Dictionary<SettingsType, (InstalledModule, IAutoGRAPHSettings[])[]> defSettingsDict)
        {
            // The containers are created before the type check, so nodes that return early still
            // have non-null settings.
            GrpComSettings = new ModuleClassSettings();
            GrpIndSettings = new InstalledModuleSettings();
            ElmComSettings = new ModuleClassSettings();
            ElmIndSettings = new InstalledModuleSettings();
            Name = elementExchangeItem.Name;
            ID = elementExchangeItem.ID;
            Type = elementExchangeItem.Type;
            ImageIndex = elementExchangeItem.ImageIndex;
            hue = Color.FromArgb(elementExchangeItem.hue);
            Number = elementExchangeItem.Number;
            // Only DeviceGroup and Sensors nodes go on to settings, KML, serial, identifier,
            // validation and area. Every other type keeps just name, ID, type, image, hue and
            // number.
            if (elementExchangeItem.Type != GroupNodeType.DeviceGroup && elementExchangeItem.Type != GroupNodeType.Sensors)
                return;

            // Common entries are keyed by module type full name. When no installed module matches
            // and the value is an IAutoGRAPHSettings array, the UnderElement defaults are searched
            // for an array that matches by SettingsEquals. With no match, FirstOrDefault returns a
            // default tuple whose Item1 is null, so the entry is skipped.
            foreach (var e in elementExchangeItem.ElmComSettings)
            {
                var (moduleTypeFullName, settings) = e;

                var module = globalSettings.installedModules.FirstOrDefault(m => m.ModuleInfo.TypeFullName == moduleTypeFullName);
                if (module == null)
                {
                    if (settings is IAutoGRAPHSettings[] setObjs)
                        module = defSettingsDict[SettingsType.UnderElement].FirstOrDefault(d => SettingsEquals(setObjs, d.Item2)).Item1;
                }
                if (module == null)
                    continue;
                ElmComSettings.addSettings(module, settings, -1);
            }
            // Individual entries are keyed by installed module Name rather than by type full name.
            // The fallback search uses the UnderIndExElm defaults.
            foreach (var e in elementExchangeItem.ElmIndSettings)
            {
                var (moduleName, settings) = e;

                var module = globalSettings.installedModules.FirstOrDefault(m => m.Name == moduleName);
                if (module == null)
                {
                    if (settings is IAutoGRAPHSettings[] setObjs)
                        module = defSettingsDict[SettingsType.UnderIndExElm].FirstOrDefault(d => SettingsEquals(setObjs, d.Item2)).Item1;
                }
                if (module == null)
                    continue;
                ElmIndSettings.addSettings(module, settings, -1);
            }
            // Handled like the element common entries, but the fallback search uses the InElement
            // defaults.
            foreach (var e in elementExchangeItem.GrpComSettings)
            {
                var (moduleTypeFullName, settings) = e;

                var module = globalSettings.installedModules.FirstOrDefault(m => m.ModuleInfo.TypeFullName == moduleTypeFullName);
                if (module == null)
                {
                    if (settings is IAutoGRAPHSettings[] setObjs)
                        module = defSettingsDict[SettingsType.InElement].FirstOrDefault(d => SettingsEquals(setObjs, d.Item2)).Item1;
                }
                if (module == null)
                    continue;
                GrpComSettings.addSettings(module, settings, -1);
            }
            // Handled like the element individual entries, but the fallback search uses the
            // InIndExElm defaults.
            foreach (var e in elementExchangeItem.GrpIndSettings)
            {
                var (moduleName, settings) = e;

                var module = globalSettings.installedModules.FirstOrDefault(m => m.Name == moduleName);
                if (module == null)
                {
                    if (settings is IAutoGRAPHSettings[] setObjs)
                        module = defSettingsDict[SettingsType.InIndExElm].FirstOrDefault(d => SettingsEquals(setObjs, d.Item2)).Item1;
                }
                if (module == null)
                    continue;
                GrpIndSettings.addSettings(module, settings, -1);
            }

            //добавляем настройки устройств для всех установленных модулей
            foreach (var installedModule in globalSettings.installedModules)
            {
                // Runs after all deserialized entries have been added, and calls addNewSettings
                // for every installed module on both element containers, but only for device
                // groups.
                if (Type == GroupNodeType.DeviceGroup)
                {
                    ElmComSettings.addNewSettings(installedModule, SettingsType.UnderElement, elementExchangeItem.ElementType, false);
                    ElmIndSettings.addNewSettings(installedModule, SettingsType.UnderIndExElm, elementExchangeItem.ElementType, false);
                }
            }

            // The KML bytes are loaded as XML, and KMLTypeStr is matched against class names to
            // choose the KML type. An unknown type string leaves kmlObject null. The decoded
            // object takes this node's ID.
            KML.KMLBaseObject kmlObject = null;
            KML.KMLStyle kmlStyle = null;
            if (elementExchangeItem.kmlObject != null)
                using (var stream = new MemoryStream())
                {
                    stream.Write(elementExchangeItem.kmlObject, 0, elementExchangeItem.kmlObject.Length);
                    stream.Position = 0;
                    var element = XElement.Load(stream);
                    switch (elementExchangeItem.KMLTypeStr)
                    {
                        case nameof(KMLPolygon): kmlObject = new KMLPolygon(null, element); break;
                        case nameof(KMLPoint): kmlObject = new KMLPoint(null, element, 0); break;
                        case nameof(KMLPolyline): kmlObject = new KMLPolyline(null, element, 0); break;
                        case nameof(KMLFolder): kmlObject = new KMLFolder(null, element, 0); break;
                    }

                    if (kmlObject != null)
                        kmlObject.ID = ID;
                }

            // The style is decoded on its own, so it can be present even when the object is
            // missing, and the reverse.
            if (elementExchangeItem.kmlStyle != null)
                using (var stream2 = new MemoryStream())
                {
                    stream2.Write(elementExchangeItem.kmlStyle, 0, elementExchangeItem.kmlStyle.Length);
                    stream2.Position = 0;
                    kmlStyle = new KMLStyle(XElement.Load(stream2));
                }

            // Geometry and style are applied only when both were decoded. For a KMLFolder,
            // SetKMLObject stores only the style and leaves GeoCache unchanged. Otherwise the
            // cache is rebuilt from the settings already loaded.
            if (kmlObject != null && kmlStyle != null)
                SetKMLObject(kmlObject, kmlStyle, globalSettings);
            else
                setCachedInformation();

            // The serial number comes from the serial-number-selector module's entry in the
            // element common settings, read as DevComSettings. A missing module, entry or type at
            // any step leaves SerialNo as it was.
            var serialNumberSelectorModule = globalSettings.serialNumberSelectorModule;

            if (serialNumberSelectorModule != null)
                if (Type == GroupNodeType.DeviceGroup)
                    if (ElmComSettings.Settings != null)
                        if (ElmComSettings.Settings.TryGetValue(serialNumberSelectorModule.ModuleInfo, out var setSerObjs))
                            if (setSerObjs.To<DevComSettings>() is DevComSettings devSettings)
                                SerialNo = devSettings.serialNumber;

            var propertiesRegistryModule = globalSettings.propertiesRegistryModule;
            var modComSettings = (propertiesRegistryModule?.CommonSettings[0] as ModComSettings);

            // The identifier is the properties-registry group property whose name equals
            // ModComSettings.identificatorPropertyName, ignoring case. A PropertyTable gives its
            // current value. Any other value becomes null unless it is a string.
            if (propertiesRegistryModule != null)
                if (Type == GroupNodeType.DeviceGroup)
                    if (GrpComSettings.Settings != null)
                        if (GrpComSettings.Settings.TryGetValue(propertiesRegistryModule.ModuleInfo, out var setProObjs))
                        {
                            if (setProObjs.To<GrpComSettings>() is GrpComSettings grpSettings)
                            {
                                if (grpSettings.properties != null)
                                {
                                    var property = grpSettings.properties.FirstOrDefault(a => String.Compare(ModComSettings.identificatorPropertyName, a.name, StringComparison.OrdinalIgnoreCase) == 0);
                                    if (property != null)
                                    {
                                        if (property.value is PropertyTable pt)
                                            Identifier = pt.GetCurrentValue() as string;
                                        else
                                            Identifier = property.value as string;
                                    }
                                }
                            }
                        }

            // Validation runs only after settings, geometry, serial number and identifier are all
            // in place. All four containers report into one list, each tagged with its own
            // settings kind.
            var validateResults = new List<CompileValidateModulesResult>();
            GrpComSettings.validateModuleClassSettings(globalSettings.installedModules.ToArray(), validateResults, ID, SettingsType.InElement);
            GrpIndSettings.validateInstalledModuleSettings(validateResults, ID, SettingsType.InIndExElm);
            ElmComSettings.validateModuleClassSettings(globalSettings.installedModules.ToArray(), validateResults, ID, SettingsType.UnderElement);
            ElmIndSettings.validateInstalledModuleSettings(validateResults, ID, SettingsType.UnderIndExElm);
            // The area is recorded whenever a KML object was decoded, even if the style was
            // missing and SetKMLObject was skipped.
            if (kmlObject != null)
                addDeviceArea(globalSettings, kmlObject);
        }

        /// <summary>
        /// Compares two arrays slot by slot. The same reference, including both null, gives true.
        /// One null array or differing lengths give false. Example: [A, null] and [A2, null], where
        /// A and A2 share a runtime type, match, but [A] and [B] of different types do not.
        /// </summary>
        private static bool SettingsEquals(IAutoGRAPHSettings[] setSer1, IAutoGRAPHSettings[] setSer2)
        {
            if (setSer1 == setSer2)
                return true;
            if (setSer1 == null)
                return false;
            if (setSer2 == null)
                return false;
            if (setSer1.Length != setSer2.Length)
                return false;
            for (var i = 0; i < setSer1.Length; i++)
            {
                if (!SettingsEquals(setSer1[i], setSer2[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares only runtime types, not content, so two settings objects of one class always
        /// match here.
        /// </summary>
        private static bool SettingsEquals(IAutoGRAPHSettings set1, IAutoGRAPHSettings set2)
        {
            if (set1 == set2)
                return true;
            if (set1 == null)
                return false;
            if (set2 == null)
                return false;
            return set1.GetType() == set2.GetType();
        }

        /// <summary>
        /// Пересчитать площадь и сделать запись в X свойств
        /// </summary>
        internal bool addDeviceArea(GlobalSettings mySettings, KMLBaseObject kmlObject)
        {
            try
            {
                // Item1 is divided by 10000 for the hectare value and Item2 by 1000 for the
                // kilometre value. Example: (123456, 4567.8) gives 12.3456 and 4.568 after
                // rounding to 4 and 3 places. If both are zero, nothing is written and the method
                // returns false.
                var area = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(kmlObject);
                if (area.Item1 != 0 || area.Item2 != 0)
                {
                    var propertiesRegistryModule = mySettings.propertiesRegistryModule;

                    var setProObjs = GrpComSettings.getSettings(propertiesRegistryModule);
                    // Edits a clone so that the untouched setProObjs can be compared with the
                    // result afterwards.
                    var setProClone = GlobalSettingsExtenders.CloneObject<object>(setProObjs);

                    // If the clone is not a non-empty settings array, the method starts from a
                    // single new GrpComSettings.
                    if (setProClone is not IAutoGRAPHSettings[] setProSets || setProSets.Length < 1)
                        setProSets = new[] { new GrpComSettings() };

                    // Copies any existing properties into a list, or starts an empty one when slot
                    // 0 has no properties.
                    var properties = (setProSets[0] as GrpComSettings)?.properties != null ? (setProSets[0] as GrpComSettings).properties.ToList() : new List<RegistryProperty>();

                    // A read-only text header. The two numeric properties point to it through
                    // ParentID.
                    var nameProp = new RegistryProperty()
                    {
                        name = "Площадь ЕНП",
                        IsReadOnly = true,
                        type = PropType.String,
                        NodeType = RegistryNodeType.Text,
                        value = "Площадь ЕНП",
                    };

                    var propHect = new RegistryProperty()
                    {
                        name = "Площадь обработки (гектар)",
                        IsReadOnly = true,
                        type = PropType.Double,
                        ParentID = nameProp.ID,
                        comment = GlobalSettings.CommonFields.str_Hectares,
                        value = Math.Round(area.Item1 / 10000.0, 4)
                    };

                    var propKm = new RegistryProperty()
                    {
                        name = "Длина обработки (километр)",
                        IsReadOnly = true,
                        type = PropType.Double,
                        ParentID = nameProp.ID,
                        comment = GlobalSettings.CommonFields.str_Kilometers,
                        value = Math.Round(area.Item2 / 1000.0, 3)
                    };

                    propHect.correctByType();
                    propKm.correctByType();

                    // Each of the three properties replaces the first existing property with the
                    // same name, ignoring case, or is appended when none matches. Properties with
                    // other names are kept.
                    var findHectare = properties.FirstOrDefault(a => string.Compare(a.name, nameProp.name, StringComparison.OrdinalIgnoreCase) == 0);
                    if (findHectare != null)
                        properties[properties.IndexOf(findHectare)] = nameProp;
                    else
                        properties.Add(nameProp);

                    var findKmH = properties.FirstOrDefault(a => string.Compare(a.name, propHect.name, StringComparison.OrdinalIgnoreCase) == 0);
                    if (findKmH != null)
                        properties[properties.IndexOf(findKmH)] = propHect;
                    else
                        properties.Add(propHect);

                    var findKmL = properties.FirstOrDefault(a => string.Compare(a.name, propKm.name, StringComparison.OrdinalIgnoreCase) == 0);
                    if (findKmL != null)
                        properties[properties.IndexOf(findKmL)] = propKm;
                    else
                        properties.Add(propKm);

                    // If slot 0 holds a different settings type, this cast throws. The catch then
                    // logs the error and the method returns false.
                    var newGrpSettings = (GrpComSettings)setProSets[0];
                    // Sorting by name keeps the property order stable, so an unchanged set
                    // compares equal on the next line.
                    newGrpSettings.properties = properties.OrderBy(p => p.name).ToArray();
                    // When the rebuilt settings equal the originals, nothing is updated or marked
                    // and the method returns false.
                    if (InstalledModuleExtenders.settingsEquals(setProObjs, setProSets))
                        return false;
                    // After a successful update, the properties-registry module is marked as
                    // modified for InElement, so getModifiedSettingsTypes reports it.
                    if (GrpComSettings.updateSettings(propertiesRegistryModule, setProSets))
                    {
                        fixModifiedSettings(SettingsType.InElement, propertiesRegistryModule);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the node name, and the method returns false.
                GlobalSettings.LogError("Площадь ЕНП для " + Name, ex);
            }
            return false;
        }

        /// <summary>
        /// Копировать все настройки в текущем объекте
        /// </summary>
        public void copySettings()
        {
            // Group containers are always replaced by copies, but element containers only for
            // device groups. The flag keeps repeated calls from copying again.
            if (isSettingsCopied) return;
            GrpComSettings = new ModuleClassSettings(GrpComSettings);
            GrpIndSettings = new InstalledModuleSettings(GrpIndSettings);
            if (Type == GroupNodeType.DeviceGroup)
            {
                ElmComSettings = new ModuleClassSettings(ElmComSettings);
                ElmIndSettings = new InstalledModuleSettings(ElmIndSettings);
            }

            isSettingsCopied = true;
        }

        /// <summary>
        /// Sort comparers, one per column: name through StringExtenders.NumCompare, number and
        /// identifier case-insensitive through String.Compare, and serial number through
        /// Nullable.Compare, which puts null first.
        /// </summary>
        public static readonly NodeComparer[] CompareNodes = new NodeComparer[] {
            (node1, node2) => GarraTix.Extenders.StringExtenders.NumCompare(node1.Name, node2.Name),
            (node1, node2) => String.Compare(Convert.ToString(node1.Number), Convert.ToString(node2.Number), true),
            (node1, node2) => String.Compare(Convert.ToString(node1.Identifier), Convert.ToString(node2.Identifier), true),
            (node1, node2) => Nullable.Compare(node1.SerialNo, node2.SerialNo),
        };

        public delegate int NodeComparer(ElementTreeViewNode node1, ElementTreeViewNode node2);

        /// <summary>
        /// Sets the image index and hue of each node from getImageProps. Nodes with Guid.Empty are
        /// skipped. When no props are returned, the index of the empty image key and
        /// ColorExtenders.noHue are used.
        /// </summary>
        public static void SetImageIndexes(IEnumerable<ElementTreeViewNode> treeViewNodes, ElementType element, GetImageProps getImageProps, GarraTix.Extenders.ImageCollection images)
        {

            if (treeViewNodes == null)
                return;
            foreach (var node in treeViewNodes)
            {
                if (node.ID == Guid.Empty)
                    continue;

                var obj = getImageProps(element, node.ID);
                if (obj != null)
                {
                    node.ImageIndex = images.Images.IndexOf(obj.image);
                    node.hue = Color.FromArgb(obj.hue);
                }
                else
                {
                    node.ImageIndex = images.Images.IndexOf("");
                    node.hue = ColorExtenders.noHue;
                }
            }
        }

        /// <summary>
        /// types is a flag set, and every flag present adds the module to its list once. Example:
        /// InElement | UnderElement adds iModule.ModuleInfo to both common lists, and repeating the
        /// call changes nothing.
        /// </summary>
        public void fixModifiedSettings(GarraTix.SettingsType types, InstalledModule iModule)
        {
            var comSets = types.HasFlag(SettingsType.InElement);
            if (comSets)
            {
                if (grpComModifiedSettings == null)
                    grpComModifiedSettings = new List<ModuleClassInfo>();

                var exists = grpComModifiedSettings.Contains(iModule.ModuleInfo);
                if (exists == false)
                    grpComModifiedSettings.Add(iModule.ModuleInfo);
            }
            if (types.HasFlag(SettingsType.InIndExElm))
            {
                if (grpIndModifiedSettings == null)
                    grpIndModifiedSettings = new List<InstalledModule>();
                if (grpIndModifiedSettings.Contains(iModule) == false)
                    grpIndModifiedSettings.Add(iModule);
            }

            if (types.HasFlag(SettingsType.UnderElement))
            {
                if (elmComModifiedSettings == null)
                    elmComModifiedSettings = new List<ModuleClassInfo>();
                if (elmComModifiedSettings.Contains(iModule.ModuleInfo) == false)
                    elmComModifiedSettings.Add(iModule.ModuleInfo);
            }

            if (types.HasFlag(SettingsType.UnderIndExElm))
            {
                if (elmIndModifiedSettings == null)
                    elmIndModifiedSettings = new List<InstalledModule>();
                if (elmIndModifiedSettings.Contains(iModule) == false)
                    elmIndModifiedSettings.Add(iModule);
            }
        }

        /// <summary>
        /// Reverses fixModifiedSettings by collecting a flag for each list that holds the module.
        /// Example: a module marked only with InIndExElm yields InIndExElm, and an unmarked module
        /// yields 0.
        /// </summary>
        public SettingsType getModifiedSettingsTypes(InstalledModule iModule)
        {
            SettingsType b = 0;
            if (grpComModifiedSettings != null && grpComModifiedSettings.Contains(iModule.ModuleInfo) == true)
                b |= SettingsType.InElement;
            if (grpIndModifiedSettings != null && grpIndModifiedSettings.Contains(iModule) == true)
                b |= SettingsType.InIndExElm;
            if (elmComModifiedSettings != null && elmComModifiedSettings.Contains(iModule.ModuleInfo) == true)
                b |= SettingsType.UnderElement;
            if (elmIndModifiedSettings != null && elmIndModifiedSettings.Contains(iModule) == true)
                b |= SettingsType.UnderIndExElm;
            return b;
        }

        public void clearModifiedSettings()
        {
            // Returning the lists to null matches their lazy creation in fixModifiedSettings.
            grpComModifiedSettings = elmComModifiedSettings = null;
            grpIndModifiedSettings = elmIndModifiedSettings = null;
        }

        /// <summary>
        /// Задать в учетном объекте (общих настройках) KMLObject и Style
        /// </summary>
        /// <param name="kmlObject"></param>
        /// <param name="kmlStyle"></param>
        public void SetKMLObject(KMLBaseObject kmlObject, KMLStyle kmlStyle, GlobalSettings globalSettings, ElementType setupMode = ElementType.NoSetup)
        {
            // The style is stored first, so it is kept even when the geometry is null or a folder.
            // GetKMLStyle reads it back from slot 3.
            var style = new GFStyleSettings(kmlStyle);
            SetStyleSettings(globalSettings, style);

            // Null objects and folders leave the geofence settings and GeoCache as they are.
            if (kmlObject == null || kmlObject is KMLFolder)
                return;

            // A point becomes a circle, a polyline a polyline and a polygon a polygon, with the
            // polygon's holes added to Holes. Any other KML type leaves the geofence empty but
            // still stores it.
            var devGeoFenceSettings = new GFIndSettings();
            var geofence = devGeoFenceSettings.GeoFence;

            if (kmlObject is KMLPoint kmlPoint)
            {
                geofence.GeoObjects.Add(new AgGeoObjectCircle(kmlPoint));
            }
            else if (kmlObject is KMLPolyline kmlPolyline)
            {
                geofence.GeoObjects.Add(new AgGeoObjectPolyline(kmlPolyline));
            }
            else if (kmlObject is KMLPolygon kmlPolygon)
            {
                geofence.GeoObjects.Add(new AgGeoObjectPolygon(kmlPolygon));
                foreach (var ob in kmlPolygon.Holes)
                {
                    geofence.Holes.Add(new AgGeoObjectPolygon(ob));
                }
            }

            // The geofence settings go into slot 0 of a two-slot array for the device data
            // handler, which is where setCachedInformation() looks for them.
            ElmComSettings.addSettings(globalSettings.deviceDataHandlerModule, new IAutoGRAPHSettings[] { devGeoFenceSettings, null }, 0);
            setCachedInformation(geofence);
        }

        public void setCachedInformation()
        {
            if (ElmComSettings?.Settings is null)
                return;
            // Takes the first key whose module type derives from DeviceDataHandler. Null settings,
            // a missing key, an empty array or a non-GFIndSettings slot 0 each leave GeoCache
            // unchanged.
            var geofenceType = ElmComSettings.Settings.Keys.FirstOrDefault(a => typeof(Modules.DeviceDataHandler.DeviceDataHandler).IsAssignableFrom(a.Type)); // where SetKMLObject stores it
            if (geofenceType is not null)
            {
                if (ElmComSettings.Settings[geofenceType] is IAutoGRAPHSettings[] { Length: > 0 } geofence)
                {
                    if (geofence[0] is GFIndSettings gfSettings)
                    {
                        if (gfSettings.GeoFence is not null)
                            setCachedInformation(gfSettings.GeoFence);
                    }
                }
            }
        }

        public void setCachedInformation(AgGeoFence geoFence)
        {
            // Creates the cache on first use and replaces only its GeoFence.
            GeoCache ??= new GeoCache();
            GeoCache.GeoFence = geoFence;
        }

        public KMLStyle GetKMLStyle(GlobalSettings globalSettings, ElementType setupMode = ElementType.NoSetup)
        {
            // Resolves the device-data-handler group settings with parent inheritance. Only an
            // array of at least four slots yields a style, taken from slot 3, which is where
            // SetStyleSettings writes it.
            var set = globalSettings.GetMySettings(SettingsType.InElement, ElementType.OwnSetup, ID, InheritType.Parent, globalSettings.deviceDataHandlerModule, setupMode);
            if (set is IAutoGRAPHSettings[] set1)
                if (set1.Length > 3)
                    return (set1[3] as GFStyleSettings)?.GetKMLStyle();
            return null;
        }

        public void SetStyleSettings(GlobalSettings globalSettings, GFStyleSettings style)
        {
            // The style goes into slot 3 of a four-slot array, and index 3 is passed to
            // addSettings.
            GrpComSettings.addSettings(globalSettings.deviceDataHandlerModule, new IAutoGRAPHSettings[] { null, null, null, style }, 3);
        }
    }
}

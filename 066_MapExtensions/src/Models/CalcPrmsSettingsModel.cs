/*
 * Builds the data objects behind a calculated-parameter settings screen, a module list and a
 * tree-column width editor. CalcPrmsSettings_Model takes the designer parameter list from the
 * device data synchronizer and a member storage. It turns them into lookup arrays and expression
 * sub-models, and copies selected fields of the incoming settings into values. PreloadObjectResult
 * pairs an organization, its selected items and an element type with that organization's settings
 * service, and CalcPrmsSettings_Sources reads that service for tare choices. PreloadObjectResult
 * also lists installed modules as a two-level tree. SetTreeColumnsWidthModel writes posted widths
 * into the organization's stored column layout and saves it.
 */
using GarraTix;
using System.Collections.Generic;
using System.Linq;
using System;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DryIoc;
using Shared;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Has no base(...) call, so the base's parameterless constructor runs first; this constructor
    /// then overwrites sensors and operators and adds an Off/On state list.
    /// </summary>
    public class CalcPrmsSettings_BooleanExpressions : CalcPrmsSettings_ConsumptionExpressions
    {
        public LookUpEditItem[] states { get; }

        internal CalcPrmsSettings_BooleanExpressions(List<DesignerParam> plist, IZennoDor shellProvider, GarraTix.Localization.CommonFields f)
        {
            // OfType drops every sensor that is not a DesignerParamExpression, so only expression
            // sensors become choices.
            this.sensors = plist.GetSensorsDS(shellProvider).OfType<DesignerParamExpression>().ToLookups();
            // Only logical operators are offered; each lookup uses the operator's enum value cast
            // to int as key and its caption as text.
            this.operators = new OperatorsList(f).GetOperatorsListByType(OperatorType.Logical).Select(p => new LookUpEditItem((int)p.Value, p.Caption)).ToArray();
            // Off (false) is listed before On (true).
            this.states = new LookUpEditItem[] { new LookUpEditItem(false, f.str_Off), new LookUpEditItem(true, f.str_On) };
        }
    }
    /// <summary>
    /// Follows the boolean pattern but uses temperature sources and math operators, and has no
    /// state list.
    /// </summary>
    public class CalcPrmsSettings_TemperatureExpressions : CalcPrmsSettings_ConsumptionExpressions
    {
        internal CalcPrmsSettings_TemperatureExpressions(List<DesignerParam> plist, IZennoDor shellProvider, GarraTix.Localization.CommonFields f)
        {
            this.sensors = plist.GetTemperatureDS(shellProvider).ToLookups();
            this.operators = new OperatorsList(f).GetOperatorsListByType(OperatorType.Math).Select(p => new LookUpEditItem((int)p.Value, p.Caption)).ToArray();
        }
    }
    public class CalcPrmsSettings_IdentifierExpressions
    {
        public LookUpEditItemEx[] items { get; }

        internal CalcPrmsSettings_IdentifierExpressions(List<DesignerParam> plist, IZennoDor shellProvider)
        {
            // The identifier parameters found for this shell become the lookup items as they are.
            List<DesignerParam> pelrimex = plist.GetIdentifiersDS(shellProvider);
            this.items = pelrimex.ToLookups();
        }
    }
    /// <summary>
    /// Lookup lists for picking the source parameters of a calculation.
    /// </summary>
    public class CalcPrmsSettings_Sources
    {
        public LookUpEditItemEx[] moto { get; }
        public LookUpEditItemEx[] rotation { get; }
        public LookUpEditItemEx[] consumption { get; }
        public LookUpEditItemEx[] tanks { get; }
        public LookUpEditItemEx[] geofences { get; }
        public LookUpEditItem[] tares { get; }

        /// <summary>
        /// Leaves every list null.
        /// </summary>
        public CalcPrmsSettings_Sources()
        {
        }

        internal CalcPrmsSettings_Sources(CalcPrmsSettings from, List<DesignerParam> plist, PreloadObjectResult r, IZennoDor shellProvider)
        {
            // Builds one motohours list per Engine expression, each scoped to that engine's
            // ParamGuid.
            LookUpEditItemEx[][] motoHours = plist.GetExpressionListByType(ParamGroupType.Engine).Select(p => plist.GetEngineMotohoursDS(shellProvider, p.ParamGuid).ToLookups()).ToArray();
            // Without any Engine expression, the unscoped motohours list is used, so motoHours
            // then holds exactly one list.
            if (!motoHours.Any())
            {
                motoHours = new LookUpEditItemEx[][] { plist.GetEngineMotohoursDS(shellProvider).ToLookups() };
            }
            // Only the first list is kept; with two engines, moto shows the first engine's
            // motohours only.
            this.moto = motoHours.Any() ? motoHours.First() : new LookUpEditItemEx[0];
            // Reads rotation sources from the incoming settings' designerParamsList rather than
            // plist, skipping group nodes.
            this.rotation = from.designerParamsList.Where(p => !p.IsGroup && p.ParamGroupType == ParamGroupType.RotationSource).ToLookups();
            this.consumption = plist.GetExpressionListByType(ParamGroupType.Consumption).ToLookups();
            this.tanks = plist.GetExpressionListByType(ParamGroupType.Tank).ToLookups();
            this.geofences = plist.GetExpressionListByType(ParamGroupType.Area).ToLookups();
            // Needs r.Item to be non-null. A null result from GetPropTypes counts as no
            // properties; only Int properties are kept, ordered by name.
            var props = (r.Settings.GetPropTypes(r.ElementType, r.Item.UID, ElementType.ET_UNKNOWN, true) ?? new Dictionary<string, PropType>()).Where((KeyValuePair<string, PropType> p) => p.Value == PropType.Int).OrderBy(p => p.Key);
            // A null-keyed "-" entry comes first as the empty choice. Int properties "B" and "A"
            // give "-", "A", "B", each name serving as both key and text.
            var tares = new LookUpEditItem[] { new LookUpEditItem(null, "-") }.Concat(props.Select(p => new LookUpEditItem(p.Key, p.Key))).ToArray();
            this.tares = tares;
        }
    }
    /// <summary>
    /// A property name paired with its value type.
    /// </summary>
    public class CalcPrmsSettings_Property : NameItemString
    {
        public PropType Type { get; set; }
    }
    /// <summary>
    /// Everything the settings screen needs in one object: localized group captions, lookup lists,
    /// expression sub-models and the current values.
    /// </summary>
    public class CalcPrmsSettings_Model
    {
        public int id { get; }
        public CalcPrmsSettings values { get; }
        public Dictionary<int, string> rootGroups { get; }
        public object rootParms { get; }

        public CalcPrmsSettings_Additional additional { get; }
        public LookUpEditItemEx[] filtration { get; }
        public LookUpEditItemEx[] levels { get; }
        public LookUpEditItemEx[] tanks { get; }
        public LookUpEditItemEx[] consumptionParameters { get; }
        public LookUpEditItemEx[] distanceParameters { get; }
        public LookUpEditItemEx[] odometerParameters { get; }
        public LookUpEditItemEx[] tankParameters { get; }

        public CalcPrmsSettings_LevelExpressions levelExpression { get; }
        public CalcPrmsSettings_TankExpressions tankExpressions { get; }
        public CalcPrmsSettings_EngineExpressions engineExpressions { get; }
        public CalcPrmsSettings_BooleanExpressions booleanSensorsExpression { get; }
        public CalcPrmsSettings_ConsumptionExpressions consumptionExpression { get; }
        public CalcPrmsSettings_TemperatureExpressions tempExpression { get; }
        public CalcPrmsSettings_IdentifierExpressions identifierExpression { get; }
        public CalcPrmsSettings_Sources sources { get; }
        public CalcPrmsSettings_Property[] properties { get; set; }

        internal CalcPrmsSettings_Model(CalcPrmsSettings from, DeviceDataHandlerSynchronizer ddSync, PreloadObjectResult r, IZennoDor shellProvider, BaseMemberStorage bms)
        {
            this.id = r.Org.ID;
            var f = GlobalSettings.CommonFields;
            // An empty anonymous object.
            this.rootParms = new { };
            // Keys are the int values of the group enum, so the captions can be matched to group
            // types by number.
            this.rootGroups = new Dictionary<int, string>()
            {
                [(int)ParamGroupType.CalculableParams] = f.str_Common,
                [(int)ParamGroupType.GeoFences] = f.str_GeoFences,
                [(int)ParamGroupType.Sensors] = f.str_Sensors,
                [(int)ParamGroupType.FuelLevels] = f.str_FuelLevels,
                [(int)ParamGroupType.Tanks] = f.str_Tanks,
                [(int)ParamGroupType.RPM] = f.str_Rotations,
                [(int)ParamGroupType.Consumptions] = f.str_Consumptions,
                [(int)ParamGroupType.Engine] = f.str_Engines,
                [(int)ParamGroupType.Temperatures] = f.str_Temperatures,
                [(int)ParamGroupType.Pressures] = f.str_Pressures,
                [(int)ParamGroupType.Distances] = f.str_Distances,
                [(int)ParamGroupType.Levels] = f.str_Levels,
                [(int)ParamGroupType.PelriMex] = f.str_PelriMex,
            };
            this.additional = new CalcPrmsSettings_Additional(new AdditionalParamList(f));

            // One parameter list feeds every lookup below, so all of them describe the same
            // synchronized state.
            var plist = ddSync.designerParamsList;
            this.filtration = plist.GetLevelsFiltrationDS(shellProvider).ToLookups();
            this.levels = plist.GetTankDS(shellProvider).ToLookups();
            this.tanks = plist.GetExpressionListByType(ParamGroupType.Tank).ToLookups();
            this.consumptionParameters = plist.GetCanConsumptionDS(shellProvider).ToLookups();
            this.distanceParameters = bms.DistancesBaseMembersList.ToLookups();
            // Keeps only counter members that are expressions and whose prms is null.
            this.odometerParameters = bms.CountersBaseMembersList.OfType<DesignerParamExpression>().Where(p => p.prms == null).ToLookups();
            this.tankParameters = plist.GetSensorsDS(shellProvider).ToLookups();
            this.levelExpression = new CalcPrmsSettings_LevelExpressions(plist, shellProvider, f);
            // The tank and engine expression models are built without the shell provider.
            this.tankExpressions = new CalcPrmsSettings_TankExpressions(plist, f);
            this.engineExpressions = new CalcPrmsSettings_EngineExpressions(f);
            this.booleanSensorsExpression = new CalcPrmsSettings_BooleanExpressions(plist, shellProvider, f);
            this.consumptionExpression = new CalcPrmsSettings_ConsumptionExpressions(plist, shellProvider, f);
            this.tempExpression = new CalcPrmsSettings_TemperatureExpressions(plist, shellProvider, f);
            this.identifierExpression = new CalcPrmsSettings_IdentifierExpressions(plist, shellProvider);
            this.sources = new CalcPrmsSettings_Sources(from, plist, r, shellProvider);
            // Four view fields come from the incoming settings. The parameter list and a snapshot
            // array of groups and parameters come from the synchronizer, replacing whatever the
            // incoming settings held.
            this.values = new CalcPrmsSettings
            {
                SelectedGuid = from.SelectedGuid,
                alineTrack = from.alineTrack,
                prmsTreeHeight = from.prmsTreeHeight,
                registerMovement = from.registerMovement,
                designerParamsList = ddSync.designerParamsList,
                parameters = ddSync.grpsAndPrms.ToArray()
            };
        }
    }

    /// <summary>
    /// Holds a module's localization container, templates and extra named values as given.
    /// </summary>
    public class ModuleResources
    {
        public Localization.LModuleContainer Resources { get; }
        public object Templates { get; }
        public Dictionary<string, object> Additional { get; }

        public ModuleResources(Localization.LModuleContainer mc, object templates, Dictionary<string, object> additional)
        {
            Resources = mc;
            Templates = templates;
            Additional = additional;
        }
    }

    /// <summary>
    /// Context for one organization and element type, with the settings service resolved once at
    /// construction.
    /// </summary>
    public sealed class PreloadObjectResult
    {
        public readonly AllowedOrgItem Org;
        public readonly BaseOrganizationItem[] Items;
        /// <summary>
        /// Null when Items is null or empty.
        /// </summary>
        public BaseOrganizationItem Item => Items?.FirstOrDefault();
        public readonly GlobalSettingsService Settings;
        public readonly ElementType ElementType;

        /// <summary>
        /// Module types never listed in GetInstalledModules, at either tree level.
        /// </summary>
        private static readonly ModuleType[] excludedModules = { ModuleType.Map, ModuleType.None, ModuleType.Notification, ModuleType.ParametersSprite, ModuleType.PropertyCard, ModuleType.RtMonitor, ModuleType.System, ModuleType.Unknown, ModuleType.SerialNumberSelector, ModuleType.ReportTool, ModuleType.Tacho, ModuleType.Toolbar };

        public PreloadObjectResult(AllowedOrgItem org, BaseOrganizationItem[] items, ElementType elementType)
        {
            Org = org;
            Items = items;
            ElementType = elementType;
            // Resolves the settings container and takes the entry for this organization's UID. The
            // cast throws if that entry is not a GlobalSettingsService.
            Settings = (GlobalSettingsService)GlobalSettings.Container.Resolve<IGlobalSettingsContainer>().Get(org.UID);
        }

        private bool allowedInstalledModule(InstalledModule m)
        {
            // A null module counts as allowed; otherwise it is rejected if its module type is in
            // the exclusion list.
            return !(m != null && excludedModules.Contains(m.ModuleInfo.moduleType));
        }

        public JModuleSetting[] GetInstalledModules()
        {
            // Item?.UID passes null when there is no selected item.
            var optionsTree = Settings.GetOptionsTree(ElementType, Item?.UID);
            // Top-level nodes (ParentID 0) become entries. When node.Use is true, ChildSettings is
            // null; when Use is false or null, children with that parent are listed. A child is
            // listed if it is not settings-only or has ElementSettings, and its module is allowed.
            // Both levels are sorted by caption.
            var modules = optionsTree.Where(p => p.ParentID == 0 && allowedInstalledModule(p.iModule)).Select(node => new JModuleSetting(node, ElementType, node.Use ?? false ? null : optionsTree.Where(ch => ch.ParentID == node.ID && (!ch.hasElementSettingsOnly || (ch.hasElementSettingsOnly && ch.ElementSettings != null)) && allowedInstalledModule(ch.iModule)).Select((OptionsTreeViewNode nodeChild) => new JModuleSetting(nodeChild, ElementType)).OrderBy(ch => ch.Caption).ToArray())).OrderBy(p => p.Caption).ToList();

            if (ElementType == ElementType.Device)
            {
                var serialNumberSelectorModule = Settings.serialNumberSelectorModule;
                // Inserted at index 0, so it stays ahead of the caption-sorted list. It is enabled
                // only when Item is a DBCar whose Type is Device.
                modules.Insert(0, new JModuleSetting(serialNumberSelectorModule.Caption ?? serialNumberSelectorModule.DefaultCaption, SettingsType.MainWindowForm, serialNumberSelectorModule.GUID, typeof(ZennoDor.Modules.SerialNumberSelector.DevComSettings).FullName) { Disabled = !(Item is DBCar) || Item.Type != GroupNodeType.Device });
            }

            switch (ElementType)
            {
                case ElementType.Unknown:
                    foreach (var m in modules)
                    {
                        // For Unknown, every entry's Name is cleared.
                        m.Name = "";
                    }
                    break;
                case ElementType.Device:
                case ElementType.Geofences:
                case ElementType.Implements:
                case ElementType.Drivers:
                case ElementType.Tasks:
                    // Adds the element type's property card last, and always enabled, when one is
                    // registered for it.
                    if (Settings.CurrentCards.TryGetValue(ElementType, out var card))
                    {
                        modules.Add(new JModuleSetting(card.Caption ?? card.DefaultCaption, SettingsType.DeviceView, card.GUID, typeof(BeldaNo.PropertyControls).FullName) { Disabled = false });
                    }
                    break;
                default: 
                    break;
            }
            
            return modules.ToArray();
        }

        public JModuleSetting[] GetModuleSettings(Guid moduleGUID)
        {
            var s = GetInstalledModules();
            // Flattens the tree. Entries without children stay as they are, and entries with
            // children are replaced by those children. Only those whose ModuleUID matches remain.
            // A parent with children c1 and c2 is itself never returned; only c1 or c2 can match.
            s = s.Where(p => p.ChildSettings == null).Concat(s.Where(p => p.ChildSettings != null).SelectMany((JModuleSetting ch) => ch.ChildSettings)).Where(p => p.ModuleUID == moduleGUID).ToArray();
            return s;
        }
    }

    public class SetTreeColumnsWidthModel
    {
        /// <summary>
        /// Bound to the JSON key "text".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("text")]
        public int TextWidth { get; set; }
        public Dictionary<string, int> Props { get; set; }
        public Dictionary<string, int> Statuses { get; set; }

        /// <summary>
        /// Maps tree names to element types for property columns; any other tree name updates no
        /// property widths.
        /// </summary>
        static readonly Dictionary<string, ElementType> treeNames = new Dictionary<string, ElementType>()
        {
            ["cars"] = ElementType.Device,
            ["geofences"] = ElementType.Geofences,
            ["implements"] = ElementType.Implements,
            ["drivers"] = ElementType.Drivers,
            ["tasks"] = ElementType.Tasks,
        };

        public void Save(DBStorage db, int id, string tree)
        {
            // A missing organization throws with the access-denied message.
            var org = db.Orgs.Find(id).ThrowIfNull(Localizer.Common.AccessDenied);

            // Without a stored layout, the predefined one is used. Null Statuses and TextWidths
            // become empty, so the updates below always have a target.
            var columns = org.StatusColumns ?? StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber);
            columns.Statuses = columns.Statuses ?? new StatusColumnItem[0];
            columns.TextWidths = columns.TextWidths ?? new Dictionary<string, int>();

            // Adds or overwrites this tree's text width.
            if (!columns.TextWidths.ContainsKey(tree))
            {
                columns.TextWidths.Add(tree, TextWidth);
            }
            else
            {
                columns.TextWidths[tree] = TextWidth;
            }

            // Status widths apply only to the "cars" tree. Statuses are matched by name, and
            // unmatched ones keep their width.
            if (tree == "cars" && Statuses != null)
            {
                foreach (var item in columns.Statuses)
                {
                    if (!string.IsNullOrEmpty(item?.Name) && Statuses.TryGetValue(item.Name, out var width))
                    {
                        item.Width = width;
                    }
                }
            }

            // A null tree becomes "", which matches no entry. The indexer returns the property
            // columns for the mapped element type.
            var props = treeNames.TryGetValue(tree ?? "", out var objectType) ? columns[objectType] : null;
            if (props != null && Props != null)
            {
                foreach (var item in props)
                {
                    // Columns without a posted width keep their current one.
                    if (!string.IsNullOrEmpty(item.Name) && Props.TryGetValue(item.Name, out var width))
                    {
                        item.Width = width;
                    }
                }
            }

            // Assigning back keeps a newly created layout, which is not yet stored on the
            // organization, before saving.
            org.StatusColumns = columns;

            db.Save(org);
        }
    }
}

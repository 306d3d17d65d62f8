using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Loader;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerSynchronizer
    {
        /// <summary>The handler whose parameters are edited: its load context, messages and reserved names.</summary>
        private readonly DeviceDataHandler handler;

        /// <summary>The designer's list, the groups with their parameters and the named parameters, as edited.</summary>
        public List<DesignerParam> designerParamsList = new List<DesignerParam>();
        public List<DeviceParametersGroup> grpsAndPrms = new List<DeviceParametersGroup>();
        public List<DeviceNamedParameter> namedPrms = new List<DeviceNamedParameter>();

        /// <summary>Set once the lists were loaded from the settings (fromSettingsObjectToSynchronizer).</summary>
        public bool initialized;

        /// <summary>The predefined parameters the handler looks up by name (the tech control's recalculated ones):
        /// they can't be removed or renamed.</summary>
        public static readonly HashSet<string> requiredPrmNames = new HashSet<string> { "!WORKINGHOURS", "!VELOCITYAVG", "!VELOCITYAVGENGINEON" };

        // the postfixes of the descriptions of the added min/max/mean/first/last/diff/range parameters
        private static readonly MultiCaption minPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameShortMinTag };
        private static readonly MultiCaption maxPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameShortMaxTag };
        private static readonly MultiCaption meanPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameMiddleTag };
        private static readonly MultiCaption firstPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameFirstTag };
        private static readonly MultiCaption lastPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameLastTag };
        private static readonly MultiCaption diffPostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameShortDiffTag };
        private static readonly MultiCaption rangePostfix = new MultiCaption { IndividualCaption = "_" + Properties.Locale.deviceParameterNameRangeTag };

        public DeviceDataHandlerSynchronizer(DeviceDataHandler handler)
        {
            this.handler = handler;
        }

        // the handler's texts and lists the name checks use
        private AssemblyLoadContext loadContext => handler.loadContext;
        private string str_InvalidParameterNameError => handler.str_InvalidParameterNameError;
        private string str_SameParameterNameError => handler.str_SameParameterNameError;
        private string str_NameASCIISymbolsWarning => handler.str_NameASCIISymbolsWarning;
        private string str_InvalidParameterAliasError => handler.str_InvalidParameterAliasError;
        private string str_SameParameterAliasError => handler.str_SameParameterAliasError;
        private string str_AliasASCIISymbolsWarning => handler.str_AliasASCIISymbolsWarning;
        private LookUpEditItem[] reservedPrefixes => handler.reservedPrefixes;
        private LookUpEditItem[] reservedPostfixes => handler.reservedPostfixes;
        private string[] reservedTitles => handler.reservedTitles;
        public LookUpEditItem[] gfReservedPostfixes => handler.gfReservedPostfixes;
        public LookUpEditItem[] sensorReservedPostfixes => handler.sensorReservedPostfixes;
        public LookUpEditItem[] levelReservedPostfixes => handler.levelReservedPostfixes;
        public LookUpEditItem[] tankReservedPostfixes => handler.tankReservedPostfixes;
        public LookUpEditItem[] engineReservedPostfixes => handler.engineReservedPostfixes;
        public string areaReservedNamesWarinig => handler.areaReservedNamesWarinig;

        /// <summary>Loads the lists from the settings, as copies of their own (setSettings writes them back).</summary>
        public void fromSettingsObjectToSynchronizer(CalcPrmsSettings settings)
        {
            designerParamsList = settings.designerParamsList != null ? new List<DesignerParam>(settings.designerParamsList) : new List<DesignerParam>();
            grpsAndPrms = settings.parameters != null ? new List<DeviceParametersGroup>(settings.parameters) : new List<DeviceParametersGroup>();
            namedPrms = settings.namedPrms != null ? new List<DeviceNamedParameter>(settings.namedPrms) : new List<DeviceNamedParameter>();
        }

        /// <summary>
        /// Makes the parameters of the designer's expressions again: the ones made before are dropped (their settings
        /// pass to the new ones of the same name), then each group of expressions gets its parameters under a group
        /// named by the designer's group; identifiers are computed once per device (statics), the rest by the data.
        /// </summary>
        public static void mergeLists(List<DesignerParam> designerParams, List<DeviceParametersGroup> grpsAndPrms, IZennoDor shell)
        {
            if (designerParams == null)
                return;
            List<DeviceParameter> previous = grpsAndPrms.OfType<DeviceParameter>().Where(p => p.byDesigner).ToList();
            grpsAndPrms.RemoveAll(p => p is DeviceParameter dp && dp.byDesigner);
            // the common group's expressions (speed, areas, tabular and final lists...) are edited by their wizards, with no name
            // of their own (036's designer hides it): no parameter of theirs
            List<ParamGroupType> types = designerParams.OfType<DesignerParamExpression>()
                .Where(e => e.paramType == ParamType.Expression && e.ParamGroupType != ParamGroupType.Common).Select(e => e.ParamGroupType).Distinct().ToList();
            foreach (ParamGroupType type in types)
            {
                DesignerParam group = designerParams.GetGroupParamByType(type);
                string groupName = string.IsNullOrEmpty(group.ParamDescription) ? type.ToString() : group.ParamDescription;
                Color color = Color.FromArgb(group.GraphColor);
                if (type == ParamGroupType.Identifiers)
                {
                    _synchronizeDesignerParamsWithCurrentGroupParams(designerParams, grpsAndPrms, type, groupName, groupName, null, null, null, null, color, previous, shell);
                    continue;
                }
                // a level's parameters are filtered and tared (their settings are modifiable), the others displayed
                DeviceParameterType parameterType = designerParams.GetExpressionListByType(type).Any(e => e.MainSettings is LevelMainSettings)
                    ? DeviceParameterType.Modifiable : DeviceParameterType.DevPrm;
                AddDesignerParameters(designerParams, grpsAndPrms, type, parameterType, DeviceParameterKind.Calculated, groupName, groupName, null, null, null, null, color, previous, shell);
            }
        }

        /// <summary>Drops the parameters that stand under the names an expression's parameters get (its field, and the
        /// field with the postfixes of its status and added parameters), before they are made again.</summary>
        private static void _synchronizeDesignerParamsWithCurrentGroupParams(List<DeviceParametersGroup> groups, string paramField)
        {
            var names = new HashSet<string> { paramField };
            foreach (string tag in new[] { Properties.Locale.deviceParameterNameWarningAndCriticalTag, Properties.Locale.deviceParameterNameShortMinTag,
                Properties.Locale.deviceParameterNameShortMaxTag, Properties.Locale.deviceParameterNameMiddleTag, Properties.Locale.deviceParameterNameFirstTag,
                Properties.Locale.deviceParameterNameLastTag, Properties.Locale.deviceParameterNameShortDiffTag, Properties.Locale.deviceParameterNameRangeTag })
                names.Add($"{paramField}_{tag}");
            groups.RemoveAll(p => p is DeviceParameter && names.Contains(p.name));
        }

        /// <summary>Gives the parameter named oldName the name newName (its settings stay with it).</summary>
        private static void RenameParameter(string oldName, string newName, List<DeviceParametersGroup> grpsAnpPrms)
        {
            foreach (DeviceParametersGroup prm in grpsAnpPrms)
                if (prm is DeviceParameter && prm.name == oldName)
                    prm.name = newName;
        }
    }
}

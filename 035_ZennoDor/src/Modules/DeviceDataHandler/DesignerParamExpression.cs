/*
 * Represents one designer parameter in one of two forms: a base parameter built from an
 * AGBaseMember, or an expression configured through a group type, Settings and MainSettings.
 * GetExpression and GetParameterKind follow the same branching. Consumption parameters with
 * non-expression main settings are resolved directly from the flowmeter or tank choice. All other
 * parameters delegate to Settings. Localized captions (description, units, ordinate) are kept in
 * StoreMultiCaption objects for CurrentLocale and are set back to null once emptied. The link
 * checks look for the "($$parent~~guid" text that guid-form expressions use to refer to a
 * parameter.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using GeoClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using System.Xml.Serialization;
using ZennoDor.Classes;
using ZennoDor.Modules.TechControl;
using System.Globalization;
using ZennoDor.SchemeStorage;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DesignerParamExpression : DesignerParam
    {
        /// <summary>
        /// Set only by the base-member constructor, so it is null for parameters built any other
        /// way; it holds the member's parameters cut off before the first one that has a default.
        /// </summary>
        public readonly AGBaseMemberPrm[] prms;
        public readonly AGInfoGroupType GroupType;
        /// <summary>
        /// Assigned only by the base-member constructor; the other constructors leave it false.
        /// </summary>
        public readonly bool ParamForComparsion;

        /// <summary>
        /// The expression constructor chains here for a fresh ParamGuid and empty lists. The
        /// base-member constructor does not chain here, so it assigns neither the guid nor the two
        /// lists.
        /// </summary>
        public DesignerParamExpression()
        {
            ParamGuid = Guid.NewGuid();
            childParamsList = new List<DesignerParamExpression>();
            AdditionalParamTypeList = new List<AdditionalParamType>();
        }

        public DesignerParamExpression(AGBaseMember baseMember, Guid parentGuid, bool forComparsion)
        {
            this.ParentGuid = parentGuid;
            this.prms = baseMember.prms;
            if(prms != null)
            {
                // FindIndex returns -1 when no parameter has a default, and the array is then kept
                // whole. Otherwise Resize keeps only the entries before that index: with four
                // entries and the third defaulted, index 2 keeps the first two. Later entries are
                // dropped even if they have no default. Resize places a new array in the readonly
                // field, which is allowed only inside a constructor.
                int index = Array.FindIndex(prms, (a) => { return a.hasDefault; });
                if (index >= 0)
                    Array.Resize(ref prms, index);
            }
            paramType = ParamType.BaseParam;
            this.ReturnType = baseMember.returnType;
            this.ParamField = baseMember.name;
            this.ParamForComparsion = forComparsion;
            this.ExpressionTitle = baseMember.title;
            this.ExpressionDescription = baseMember.fullDescription;
            this.GroupType = baseMember.groupType;
            this.ParameterKind = baseMember.kind;
            // Units are created only when the base member supplies them, and are stored as an
            // individual caption rather than a per-locale one.
            if(baseMember.units != null)
            {
                this.Units = new StoreMultiCaption();
                this.Units.UseIndividualCaption = true;
                this.Units.IndividualCaption = baseMember.units;
            }    
        }

        /// <summary>
        /// Builds an Expression-type parameter. The description gets an individual caption plus one
        /// text per language, keyed by the expression field.
        /// </summary>
        public DesignerParamExpression(Guid parentGuid, ParamGroupType paramGroupType, string langDesc, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, string expressionField) : this()
        {
            this.ParentGuid = parentGuid;
            this.ParamGroupType = paramGroupType;
            this.ParamField = expressionField;
            this.Description.IndividualCaption = individualDesc;
            this.Description.set(ParamField, translatedDesc, langDesc, zhDesc, "Chinese", csDesc, "Czech", azDesc, "Azerbaidzhan");

            this.paramType = ParamType.Expression;

            // Only DsParameter groups start with the four additional types listed here; every
            // other group type keeps the empty list from the default constructor.
            if(ParamGroupType == ParamGroupType.DsParameter)
            {
                this.AdditionalParamTypeList.AddRange(new AdditionalParamType[] { AdditionalParamType.MH, AdditionalParamType.MH_parks, AdditionalParamType.Consump, AdditionalParamType.Consump_per100km });
            }
        }

        /// <summary>
        /// The setter only writes: it makes this expression a child of the given parameter by
        /// copying that parameter's guid as parent and taking over its group type.
        /// </summary>
        [MessagePackIgnore]
        public DesignerParam Param
        {
            set
            {
                ParentGuid = value.ParamGuid;
                ParamGroupType = value.ParamGroupType;
            }
        }

        Guid _parentGuid;
        public override Guid ParentGuid
        {
            get
            {
                return _parentGuid;
            }
            set
            {
                _parentGuid = value;
            }
        }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public Guid DisplayParentGuid { get => Guid.Empty; }

        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public override string ParamDescription
        {
            get
            {
                // Base parameters show the member's full description stored in
                // ExpressionDescription. All other types read the localized Description for
                // ParamField in CurrentLocale.
                if (paramType != ParamType.BaseParam)
                    return Description.get(ParamField, CurrentLocale);
                else
                    return ExpressionDescription;
            }
            set
            {
                // For non-base parameters the caption object is created on demand. It is set back
                // to null when the last text is cleared, so an empty caption is never kept.
                if (paramType != ParamType.BaseParam)
                {
                    if (Description == null)
                        Description = new StoreMultiCaption();
                    Description.set(ParamField, value, CurrentLocale);

                    if (Description.IsEmpty())
                        Description = null;
                }
                else
                    ExpressionDescription = value;
            }
        }

        ParamGroupType _paramGroupType;
        public override ParamGroupType ParamGroupType
        {
            get
            {
                return _paramGroupType;
            }
            set
            {
                _paramGroupType = value;
            }
        }

        CommonChildType _commonChildType;
        public GarraTix.CommonChildType CommonChildType 
        {
            get
            {
                return _commonChildType;
            }
            set
            {
                _commonChildType = value;
            }
        }

        string _expressionDescription;
        public string ExpressionDescription 
        {
            get
            {
                return _expressionDescription;
            }
            set
            {
                _expressionDescription = value;
            }
        }

        BasicMainSettings _designerMainSettings;
        [MessagePackRuntimeType]
        public BasicMainSettings MainSettings 
        {
            get
            {
                return _designerMainSettings;
            }
            set
            {
                _designerMainSettings = value;
            }
        }

        /// <summary>
        /// Backing field for Settings; ItemSettings and DependsOnEngine read it through that
        /// property.
        /// </summary>
        BasicSettings _basicSettings;
        /// <summary>The settings of the item (its Settings).</summary>
        [MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public BasicSettings ItemSettings => Settings;

        /// <summary>The expression's guid (its ParamGuid).</summary>
        [MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public Guid Guid => ParamGuid;

        /// <summary>The expression's field (its ParamField): the distance wizard's source lists show it.</summary>
        [MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public string Field => ParamField;

        /// <summary>The expression's name, unique among the parameters (its field).</summary>
        [MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public string uniqueName => ParamField;

        /// <summary>Whether the expression is an engine's (its settings are an engine's).</summary>
        [MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
        public bool DependsOnEngine => Settings is EngineSettings;

        /// <summary>
        /// The runtime-type attribute has MessagePack record the concrete settings subclass, so a
        /// subclass instance such as EngineSettings, which DependsOnEngine tests for, deserializes
        /// as that type.
        /// </summary>
        [MessagePackRuntimeType]
        public BasicSettings Settings
        {
            get
            {
                return _basicSettings;
            }
            set
            {
                _basicSettings = value;
            }
        }

        /// <summary>
        /// Reads and writes the units text under an empty key for CurrentLocale. The setter follows
        /// the same create-on-demand and null-when-empty rule as ParamDescription.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string UnitsCaption
        {
            get
            {
                return Units.get(string.Empty, CurrentLocale);
            }
            set
            {
                if (Units == null)
                    Units = new StoreMultiCaption();

                Units.set(string.Empty, value, CurrentLocale);

                if (Units.IsEmpty())
                    Units = null;
            }
        }

        /// <summary>
        /// Same pattern as UnitsCaption, applied to the ordinate caption.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string OrdinateCaption
        {
            get
            {
                return Ordinate.get(string.Empty, CurrentLocale);
            }
            set
            {
                if (Ordinate == null)
                    Ordinate = new StoreMultiCaption();

                Ordinate.set(string.Empty, value, CurrentLocale);

                if (Ordinate.IsEmpty())
                    Ordinate = null;
            }
        }

        StoreMultiCaption _units;
        public StoreMultiCaption Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        StoreMultiCaption _ordinate;
        public StoreMultiCaption Ordinate
        {
            get
            {
                return _ordinate;
            }
            set
            {
                _ordinate = value;
            }
        }

        /// <summary>
        /// Thickness starts at 1 unless it is set.
        /// </summary>
        int _thickness = 1;
        public int Thickness
        {
            get
            {
                return _thickness;
            }

            set
            {
                _thickness = value;
            }
        }

        List<AdditionalParamType> _additionalParamTypeList;
        public List<AdditionalParamType> AdditionalParamTypeList 
        {
            get
            {
                return _additionalParamTypeList;
            }
            set
            {
                _additionalParamTypeList = value;
            }
        }

        /// <summary>
        /// Not serialized. It is filled only from the base member, and the flowmeter branch of
        /// GetParameterKind reads it from the matched base parameter.
        /// </summary>
        [MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public DeviceParameterKind ParameterKind
        {
            get;
            set;
        }

        /// <summary>
        /// The child expressions whose guid links CheckIfExpressionIsCrossedLinks searches for.
        /// </summary>
        [MessagePackRuntimeCollectionItemType]
        public List<DesignerParamExpression> childParamsList
        {
            get;
            set;
        }

        /// <summary>
        /// Counts from 1 through the expressions of this group type in list order and stops at this
        /// instance. The count is appended except for the first Time or Route expression. Examples:
        /// the first Time is "Time", the second is "Time2", and the first expression of any other
        /// group ends in "1". The result is empty when this instance is not in the list.
        /// </summary>
        public string GetAlias(List<DesignerParam> ParamsList)
        {
            int iter = 1;

            foreach (DesignerParamExpression param in ParamsList.GetExpressionListByType(ParamGroupType))
            {
                if (param == this)
                {
                    if (iter > 1 || (ParamGroupType != ParamGroupType.Time && ParamGroupType != ParamGroupType.Route))
                        return ParamGroupType.ToString() + iter.ToString();
                    else
                        return ParamGroupType.ToString();
                }
                ++iter;
            }
            return string.Empty;
        }

        public string GetExpression(List<DesignerParam> ParamsList, IZennoDor baseShellProvider)
        {
            // This branch is taken only for consumption parameters whose main settings exist and
            // are not ByExpression. The cast expects a consumption parameter's MainSettings to be
            // ConsumptionMainSettings.
            if(ParamGroupType == ParamGroupType.ConsumptionParameter && MainSettings != null && ((ConsumptionMainSettings)this.MainSettings).ConsumptionType != ConsumptionType.ByExpression)
            {
                ConsumptionType consumptionType = ((ConsumptionMainSettings)this.MainSettings).ConsumptionType;

                if (consumptionType == ConsumptionType.ByFlowmeter)
                {
                    ConsumptionMainSettings mainSettings = this.MainSettings as ConsumptionMainSettings;
                    {
                        string consumptionCoefficientVoRPStr = "";

                        // With the registry in use, the coefficient is the registry parameter name
                        // followed by "(t)", or nothing when no name is set.
                        if (mainSettings.CoefficientVoRP.IsReestrUsed)
                        {
                            if (!string.IsNullOrEmpty(mainSettings.CoefficientVoRP.ParamName))
                                consumptionCoefficientVoRPStr = mainSettings.CoefficientVoRP.ParamName + "(t)";
                        }
                        else
                        {
                            if (mainSettings.CoefficientVoRP.value != null)
                            {
                                double value = mainSettings.CoefficientVoRP.GetValue<double>();
                                // A coefficient of 1 or 0 adds no multiplier. The invariant format
                                // always shows a dot and at least one decimal: 3 becomes "3.0",
                                // 2.5 stays "2.5", and -0.5 becomes "(-0.5)" so that it can follow
                                // the "*" sign.
                                if (value != 1 && value != 0)
                                {
                                    if (value > 0)
                                        consumptionCoefficientVoRPStr = value.ToString("0.0#########", CultureInfo.InvariantCulture);
                                    else if (value < 0)
                                        consumptionCoefficientVoRPStr = "(" + value.ToString("0.0#########", CultureInfo.InvariantCulture) + ")";
                                }
                            }
                        }

                        // With no base field the result is empty, even when a coefficient is set.
                        // Otherwise the field comes first and the coefficient, if any, is joined
                        // with "*": field F with coefficient 2.5 gives "F*2.5".
                        if (string.IsNullOrEmpty(mainSettings.ParamOfConsumptionBaseParamField))
                            return string.Empty;
                        else
                            return mainSettings.ParamOfConsumptionBaseParamField + (string.IsNullOrEmpty(consumptionCoefficientVoRPStr) ? string.Empty : "*" + consumptionCoefficientVoRPStr);
                    }
                }
                else if (((ConsumptionMainSettings)this.MainSettings).ConsumptionType == ConsumptionType.ByTank)
                {
                    // ByTank looks up the bin parameter whose guid the main settings hold and
                    // wraps its field as "($field?0)". A missing tank parameter, or any other
                    // consumption type, ends in the empty string below.
                    Guid id = ((ConsumptionMainSettings)MainSettings).ParamOfConsumptionByTank;
                    DesignerParamExpression param = ParamsList.GetExpressionListByType(ParamGroupType.BinParameter).FirstOrDefault((o) => { return o.ParamGuid == id; });

                    if(param != null)
                        return "($" + param.ParamField + "?0)";
                }
                return string.Empty;
            }
            else
            {
                // The settings result has its first and last characters removed, so "(a+b)"
                // becomes "a+b". Results of two characters or fewer, and a null Settings, give an
                // empty string.
                if (Settings != null)
                {
                    string result = Settings.GetExpression(ParamsList, MainSettings, this, baseShellProvider);
                    if (result.Length > 2)
                        return result.Substring(1, result.Length - 2);
                    else
                        return "";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Uses the same branching as GetExpression but collects parameter kinds; checkList is
        /// passed on only when Settings handles the call.
        /// </summary>
        public SortedSet<GarraTix.DeviceParameterKind> GetParameterKind(List<DesignerParam> ParamsList, IZennoDor baseShellProvider, List<BasicSettings> checkList)
        {
            if (ParamGroupType == ParamGroupType.ConsumptionParameter && MainSettings != null && ((ConsumptionMainSettings)this.MainSettings).ConsumptionType != ConsumptionType.ByExpression)
            {
                ConsumptionType consumptionType = ((ConsumptionMainSettings)this.MainSettings).ConsumptionType;

                if (consumptionType == ConsumptionType.ByFlowmeter)
                {
                    // The flowmeter's base parameter is found by field name among the parameters
                    // that Extenders.GetCanConsumptionDS returns. Its ParameterKind becomes the
                    // only entry; the set is empty when there is no match.
                    string fieldName = ((ConsumptionMainSettings)MainSettings).ParamOfConsumptionBaseParamField;
                    DesignerParamExpression baseParam = Extenders.GetCanConsumptionDS(ParamsList, baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault((o) => { return o.ParamField == fieldName; });

                    SortedSet<GarraTix.DeviceParameterKind> result = new SortedSet<GarraTix.DeviceParameterKind>();

                    if (baseParam != null)
                        result.Add(baseParam.ParameterKind);

                    return result;
                }
                else if (((ConsumptionMainSettings)this.MainSettings).ConsumptionType == ConsumptionType.ByTank)
                {
                    Guid guid = ((ConsumptionMainSettings)MainSettings).ParamOfConsumptionByTank;

                    SortedSet<GarraTix.DeviceParameterKind> result = new SortedSet<GarraTix.DeviceParameterKind>();
                    DesignerParamExpression param = ParamsList.GetExpressionListByType(ParamGroupType.BinParameter).FirstOrDefault((o) => { return o.ParamGuid == guid; });

                    // A tank consumption yields just LocalInfo, and only when the referenced bin
                    // parameter exists.
                    if (param != null)
                        result.Add(GarraTix.DeviceParameterKind.LocalInfo);

                    return result;
                }
                return new SortedSet<GarraTix.DeviceParameterKind>();
            }
            else
            {
                if (Settings != null)
                {
                    return Settings.GetParameterKind(ParamsList, MainSettings, this, baseShellProvider, checkList);
                }
                else
                    return new SortedSet<GarraTix.DeviceParameterKind>();
            }
        }

        /// <summary>
        /// A consumption parameter whose main settings are anything other than ByFlowmeter,
        /// including ByExpression and ByTank, counts as base-only. In every other case Settings
        /// decides, and a null Settings gives false.
        /// </summary>
        public bool HasOnlyBaseParams()
        {
            if (this.ParamGroupType == ParamGroupType.ConsumptionParameter)
            {
                if(this.MainSettings != null && ((ConsumptionMainSettings)this.MainSettings).ConsumptionType != ConsumptionType.ByFlowmeter)
                {
                    return true;
                }    
            }
            return Settings != null && Settings.HasOnlyBaseParams();
        }

        /// <summary>
        /// Looks for this parameter's guid-form reference, "($$" then the parent guid, "~~" and its
        /// own guid. It matches on that prefix only, with no closing delimiter checked.
        /// </summary>
        public bool CheckIfExpressionContainsItself(string expressionInGuids)
        {
            return expressionInGuids.Contains("($$" + ParentGuid.ToString() + "~~" + ParamGuid);
        }

        /// <summary>
        /// True if any child's guid-form reference, built the same way as in
        /// CheckIfExpressionContainsItself, occurs in the expression; an empty child list gives
        /// false.
        /// </summary>
        public bool CheckIfExpressionIsCrossedLinks(string expressionInGuids)
        {
            return childParamsList.Any(o => expressionInGuids.Contains("($$" + o.ParentGuid.ToString() + "~~" + o.ParamGuid));
        }

        /// <summary>
        /// Passes both lists to Settings and then to MainSettings, skipping whichever is null, so
        /// each can remap its stored guid references.
        /// </summary>
        public void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            if (Settings != null)
                Settings.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);

            if (MainSettings != null)
                MainSettings.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);
        }
    }
}

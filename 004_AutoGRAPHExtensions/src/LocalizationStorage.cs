/*
 * Uses reflection to build lists of MemberClassInfo for the attributed members of six GarraTix
 * types, plus a fixed list of switch-structure members. It then overwrites their titles and
 * descriptions with texts from a LocalizationStore. The lists are filled by property initializers,
 * which run before the constructor body, so localization is applied to members that are already
 * collected. LocalizationMapper supplies per-type merge delegates, and the constructor passes them
 * to the ApplyTo helper when filling CommonFields. Localized texts are matched to members only by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarraTix;
using GarraTix.Localization;
using ZennoDor;
using AutoGRAPH.Extensions.Extenders;

namespace AutoGRAPH.Extensions
{
    public class LocalizationStorage
        : ILocalizationStorage
    {
        /// <summary>
        /// Collects the public instance and static members declared directly on t, excluding
        /// inherited ones, that carry AGInfoAttribute. A member is kept only if its field type,
        /// property type or method return type is listed in DevPrmInfo.returnTypes. A method with
        /// parameters is kept only if every parameter passes the checks below. Fields, properties
        /// and parameterless methods get null prms.
        /// </summary>
        private static List<MemberClassInfo> getMembers(Type t)
        {
            List<MemberClassInfo> info = new List<MemberClassInfo>();
            foreach (var mem in t.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static))
            {
                // Members without the attribute are ignored whatever their type.
                var att = Attribute.GetCustomAttribute(mem, typeof(AGInfoAttribute)) as AGInfoAttribute;
                if (att == null)
                    continue;
                // MemberTypes has no member with value 0, so 0 marks members that are neither
                // field, property nor method, such as constructors, events or nested types. The
                // check below drops them.
                MemberTypes memType = 0;
                Type memTypeRef = null;
                if (mem is FieldInfo field)
                {
                    memType = MemberTypes.Field;
                    memTypeRef = field.FieldType;
                }
                else if (mem is PropertyInfo prop)
                {
                    memType = MemberTypes.Property;
                    memTypeRef =prop.PropertyType;
                }
                else if(mem is MethodInfo method)
                {
                    memType = MemberTypes.Method;
                    memTypeRef = method.ReturnType;
                }

                // Array.IndexOf compares Type objects by equality, so only exact types match: a
                // member returning int? is not matched by an entry for int, and a derived type is
                // not matched by its base.
                if (memType != 0 && Array.IndexOf(DevPrmInfo.returnTypes, memTypeRef) >= 0)
                {
                    MemberClassPrmInfo[] prms = null;
                    if (mem is MethodInfo mi)
                    {
                        var ps = mi.GetParameters();
                        if (ps.Length > 0)
                        {
                            // prms[i] always corresponds to the i-th declared parameter, so the
                            // order of parameter descriptions follows the method signature.
                            prms = new MemberClassPrmInfo[ps.Length];
                            bool skip = false;
                            for (int i = 0; i < ps.Length; i++)
                            {
                                var prm = ps[i];
                                var attP = Attribute.GetCustomAttribute(prm, typeof(AGPrmInfoAttribute)) as AGPrmInfoAttribute;
                                // The first parameter without AGPrmInfoAttribute stops the scan.
                                // The flag is needed because a continue here would only advance
                                // the inner for loop.
                                if (attP == null)
                                { skip = true; break; }
                                // For array parameters the element type is checked, so a double[]
                                // parameter passes when double is listed.
                                if (Array.IndexOf(DevPrmInfo.returnTypes, prm.ParameterType.IsArray ? prm.ParameterType.GetElementType() : prm.ParameterType) < 0)
                                { skip = true; break; }
                                prms[i] = new MemberClassPrmInfo(prm.Name, attP);
                            }

                            // This continue advances the outer foreach, dropping the whole method
                            // rather than just the failing parameter.
                            if (skip)
                                continue;
                        }
                    }

                    // Entries carry only the member name, so overloads produce several entries
                    // with the same name, and each later receives the same localized texts.
                    info.Add(new MemberClassInfo(mem.Name, memType, att, prms));
                }
            }

            return info;
        }

        /// <summary>
        /// By the time this body runs, every member list has been filled by its initializer.
        /// CommonFields is filled from source.Fields by the ApplyTo helper, which receives
        /// LocalizationMapper.Mappers as its per-type merge delegates. Each member group is
        /// localized only when the store contains its key; an absent key leaves that list
        /// unchanged. A null source throws NullReferenceException on the first access.
        /// </summary>
        public LocalizationStorage(Localization.LocalizationStore source)
        {
            //fill common fields
            Localization.Extenders_Apply.ApplyTo<CommonFields, TranslatableAttribute>(source.Fields, CommonFields, LocalizationMapper.Mappers);
            //apply member localization
            if (source.Members.TryGetValue("Base", out var i1))
                applyTo(BaseMemberClassInfo, i1);
            // Each lookup is independent, so the store may carry any subset of the keys in any
            // order.
            if (source.Members.TryGetValue("CrdDependent", out var i2))
                applyTo(CrdDepMemberClassInfo, i2);
            if (source.Members.TryGetValue("CrdIndependent", out var i3))
                applyTo(CrdIndMemberClassInfo, i3);
            if (source.Members.TryGetValue("TskIndependent", out var i4))
                applyTo(TskDepMemberClassInfo, i4);
            if (source.Members.TryGetValue("Trip", out var i5))
                applyTo(TripMemberClassInfo, i5);
            if (source.Members.TryGetValue("Final", out var i6))
                applyTo(FinalMemberClassInfo, i6);
        }

        /// <summary>
        /// The localized properties and methods are grouped by name, keeping the first of each
        /// name. Without this, ToDictionary would throw ArgumentException on a duplicate name; for
        /// example, [A, A', B] becomes {A: A, B: B}. When a name appears among both properties and
        /// methods, the property wins. Members with no localized entry keep their current texts.
        /// </summary>
        private void applyTo(List<MemberClassInfo> targetMembers, Localization.LPropertyMethods localizedValues)
        {
            var dictProps = localizedValues.Properties.GroupBy(p => p.Name).ToDictionary(p => p.Key, p => p.First());
            var dictMethods = localizedValues.Methods.GroupBy(p => p.Name).ToDictionary(p => p.Key, p => p.First());
            foreach (var pr in targetMembers)
            {
                if (dictProps.TryGetValue(pr.Name, out var prop))
                {
                    // Properties have no parameters, so parms stays null and only the title and
                    // description change.
                    applyTo(pr, prop);
                }
                else if (dictMethods.TryGetValue(pr.Name, out var met))
                {
                    // Methods pass their parameter-title map so that parameter descriptions are
                    // localized as well.
                    applyTo(pr, met, met.Params);
                }
            }
        }

        /// <summary>
        /// Title and Description are replaced even when the localized values are null. Parameter
        /// titles change only when both the map and the member's prms exist. A parameter whose name
        /// is not in the map keeps its current title.
        /// </summary>
        private void applyTo(MemberClassInfo targetMember, Localization.LProperty localizedValue, Dictionary<string, string> parms = null)
        {
            targetMember.Title = localizedValue.Text;
            targetMember.Description = localizedValue.Tooltip;
            if(parms == null || targetMember.prms == null)
                return;
            foreach (var item in targetMember.prms)
            {
                if (parms.TryGetValue(item.Name, out var tit))
                    item.Title = tit;
            }
        }

        /// <summary>
        /// base parameters from GarraTix.ExpressionBase
        /// </summary>
        public List<MemberClassInfo> BaseMemberClassInfo { get; } = getMembers(typeof(ExpressionBase));

        /// <summary>
        /// car independent parameters from GarraTix.CrdIndependentFields
        /// </summary>
        public List<MemberClassInfo> CrdIndMemberClassInfo { get; } = getMembers(typeof(CrdIndependentFields));

        /// <summary>
        /// car dependent parameters from GarraTix.CrdDependentFields
        /// </summary>
        public List<MemberClassInfo> CrdDepMemberClassInfo { get; } = getMembers(typeof(CrdDependentFields));

        /// <summary>
        /// task dependent parameters from GarraTix.TskDependentFields
        /// </summary>
        public List<MemberClassInfo> TskDepMemberClassInfo { get; } = getMembers(typeof(TskDependentFields));

        /// <summary>
        /// trip parameters from GarraTix.TripFields
        /// </summary>
        public List<MemberClassInfo> TripMemberClassInfo { get; } = getMembers(typeof(TripFields));

        /// <summary>
        /// final parameters from GarraTix.FinalFields
        /// </summary>
        public List<MemberClassInfo> FinalMemberClassInfo { get; } = getMembers(typeof(FinalFields));

        /// <summary>
        /// common fields information from  GarraTix.Localization.CommonFields
        /// </summary>
        public CommonFields CommonFields { get; set; } = new CommonFields();

        /// <summary>
        /// members of the switch parameter structure
        /// </summary>
        public List<MemberClassInfo> StructMemberClassInfo { get; } = new List<MemberClassInfo>
        {
            new MemberClassInfo(
                "u",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("User parameters", "Structure with user defined parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "f",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Final parameters", "Structure with final parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "first",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("First entry", "Structure with first entry", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "count",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Counters", "Counter of switch fronts", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "tcount",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Terminating counters", "Terminating counter of switch fronts", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "duration",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Durations", "Duration in on states", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "distance",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Distances", "Distance in on states", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "valid",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Valid flags", "Structure with user defined parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "level",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Level changes flags", "Structure with user defined parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "spec",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Specific values", "Structure with user defined parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "limit",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Limits", "Structure with user defined parameters", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "min",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Minimal values", "Minimal value in stage", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "max",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Maximal values", "Maximal value in stage", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "average",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Average values", "Average weighted value in stage", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "f_on_time",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("First on times", "First on times", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "f_off_time",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("First off times", "First off times", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "l_on_time",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Last on times", "Last on times", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "l_off_time",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Last off times", "Last off times", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "f_on_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("First on distances", "First on distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "f_off_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("First off distances", "First off distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "l_on_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Last on distances", "Last on distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "l_off_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Last off distances", "Last off distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "min_on_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Minimal on durations", "Minimal on durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "max_on_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Maximal on durations", "Maximal on durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "average_on_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Average on durations", "Average on durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "min_off_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Minimal off durations", "Minimal off durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "max_off_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Maximal off durations", "Maximal off durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "average_off_dur",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Average off durations", "Average off durations", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "min_on_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Minimal on distances", "Minimal on distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "max_on_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Maximal on distances", "Maximal on distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "average_on_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Average on distances", "Average on distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "min_off_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Minimal off distances", "Minimal off distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "max_off_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Maximal off distances", "Maximal off distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
            new MemberClassInfo(
                "average_off_dist",
                System.Reflection.MemberTypes.Custom,
                new AGInfoAttribute("Average off distances", "Average off distances", default(DeviceParameterKind), default(AGInfoGroupType), null),
                null),
        };

        /// <summary>
        /// Starts empty and is not written by this class; contents come only from callers through
        /// the public setter or the dictionary itself.
        /// </summary>
        public Dictionary<string, System.Xml.XmlElement> FormXmlElements { get; set; } = new Dictionary<string, System.Xml.XmlElement>();

        /// <summary>
        /// Starts empty like FormXmlElements, and this class does not fill it either.
        /// </summary>
        public Dictionary<string, System.Xml.XmlElement> UserControlXmlElements { get; set; } = new Dictionary<string, System.Xml.XmlElement>();
    }
    
    /// <summary>
    /// Each delegate receives the original value and the localized value and returns the value to
    /// keep. The array mappers change the original array in place and return that same instance.
    /// </summary>
    public class LocalizationMapper
    {
        /// <summary>
        /// Keys are exact types, so a value whose type differs from a key, even by derivation,
        /// finds no mapper here.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<Type, Localization.LocalizationMapperDelegate> Mappers = new Dictionary<Type, Localization.LocalizationMapperDelegate>()
            {
                //it is a string
                { typeof(string), mapString },
                //it is an array of strings
                { typeof(string[]), mapStringArray },
                //it is json structure of Tuple{Display, String} and Value
                { typeof(LookUpEditItem[]), mapLookupEditItems },
                //it is json structure of Data:string, Description:string, (optionally) Grouping:string

                { typeof(EntryInfo[]), mapEntryInfos},
                //it is a json structure of ID:int, DESCRIPTION:string
                { typeof(EventDescription[]), mapEventDescriptions }
            };

        /// <summary>
        /// The original is ignored and the localized value's ToString result replaces it. A null
        /// localized value throws NullReferenceException.
        /// </summary>
        private static object mapString(object original, object l)
        {
            return l.ToString();
        }
        /// <summary>
        /// Elements are copied pairwise up to the shorter length. For example, 5 originals and 3
        /// translations give the first 3 replaced and the last 2 kept, while surplus translations
        /// are ignored. If either argument is not a string array, the as cast yields null and
        /// Length throws.
        /// </summary>
        private static object mapStringArray(object original, object l)
        {
            var origin = original as string[];
            var loc = l as string[];
            for (int i = 0; i < Math.Min(origin.Length, loc.Length); i++)
            {
                origin[i] = loc[i];
            }

            return original;
        }
        /// <summary>
        /// For each item, the first localized entry is found whose Value equals the item's Value
        /// converted to that entry's runtime type. This lets an int 3 match a localized "3" or a
        /// long 3. Only Display is replaced, and items without a match keep theirs. A value that
        /// cannot be converted makes ChangeType throw, for example "abc" to int raises
        /// FormatException.
        /// </summary>
        private static object mapLookupEditItems(object original, object l)
        {
            var loc = l as Localization.LIDText[];
            var origin = original as LookUpEditItem[];
            for (int i = 0; i < origin.Length; i++)
            {
                var orig = origin[i].Value;
                Localization.LIDText f;
                // The lambda converts orig once per candidate, so a conversion failure on any
                // earlier candidate stops the whole mapping.
                if ((f = loc.FirstOrDefault(p => Object.Equals(p.Value, Convert.ChangeType(orig, p.Value.GetType())))) != null)
                {
                    origin[i].Display = f.Text;
                }
            }
            return original;
        }
        /// <summary>
        /// Matching works on ID in the same way as the lookup items. On a match, Data, Desc and
        /// Group are all overwritten, including with null when the localized entry has none, so an
        /// entry that omits its group clears the existing one.
        /// </summary>
        private static object mapEntryInfos(object original, object l)
        {
            var loc = l as Localization.LEntryInfo[];
            var origin = original as EntryInfo[];
            for (int i = 0; i < origin.Length; i++)
            {
                var orig = origin[i].ID;
                Localization.LEntryInfo f;
                if ((f = loc.FirstOrDefault(p => Object.Equals(p.Value, Convert.ChangeType(orig, p.Value.GetType())))) != null)
                {
                    origin[i].Data = f.Data;
                    origin[i].Desc = f.Text;
                    origin[i].Group = f.Group;
                }
            }
            return original;
        }
        /// <summary>
        /// Matching works on ID in the same way as above, but only the localized Text is taken,
        /// into Desc. Other fields of the event description are left as they were.
        /// </summary>
        private static object mapEventDescriptions(object original, object l)
        {
            var loc = l as Localization.LColorItem[];
            var origin = original as EventDescription[];
            for (int i = 0; i < origin.Length; i++)
            {
                var orig = origin[i].ID;
                Localization.LColorItem f;
                if ((f = loc.FirstOrDefault(p => Object.Equals(p.Value, Convert.ChangeType(orig, p.Value.GetType())))) != null)
                {
                    origin[i].Desc = f.Text;
                }
            }
            return original;
        }
    }
}

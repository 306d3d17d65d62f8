/*
 * Builds the text and structured payloads of a rule notification from a triggered switch point,
 * the subscribed element and its item container. PrepareMessage gets a substitution dictionary
 * from GetParamDictionary and passes each template that is present through the private
 * ReplaceWithPropertyValues chain. That chain first resolves param_values placeholders against
 * registry properties, then property and value_current placeholders, then hour-offset patterns,
 * and last the plain dictionary keys. PrepareObjectXML and PrepareObjectJSON expose a similar set
 * of fields as an XML document or an anonymous object. The shared regular expressions are static
 * and are built once in the static constructor.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Методы, в которых формируется массив значений параметров
    /// для подстановки вместо переменных определённых в полях ввода пользовательского сообщения
    /// правила оповещения,  связанного пользовательским объектом с подпиской
    /// </summary>
    public static class ExtendersPrepareMessage
    {
        /// <summary>
        /// These formats are applied without an explicit culture in GetParamDictionary, so the
        /// colon is the current culture's time separator. Under a culture that uses ':', 21:05:07
        /// gives "21:05" and "21:05:07".
        /// </summary>
        private const string DateFormat = "dd.MM.yyyy", HourFormat = "HH:mm", TimeFormat = "HH:mm:ss";

        /// <summary>
        /// All four Regex fields are assigned only in the static constructor. A Regex instance can
        /// be shared across threads for matching.
        /// </summary>
        private static readonly Regex PropertyPlaceholderRegex;
        private const string PropertyPrefix = "{property.", PropertySuffix = "}";
        private static readonly Regex ValuePlaceholderRegex;
        private const string ValuesPrefix = "{values.", ValuesSuffix = "}";
        private static readonly Regex ParamValuesRegex;
        private static readonly Regex SnapshotKindRegex;


        /// <summary>
        /// GetSnapshotPropertyValue probes these element types in this order, and the first type
        /// whose GUID set contains the element wins.
        /// </summary>
        private static readonly ElementType[] SearchedElementTypes = { ElementType.Target, ElementType.Monitoring, ElementType.Subscription, ElementType.Rule, ElementType.Vehicle };


        #region Методы расширения для класса RuleContainer, предназначенные для подстановки значений в сообщения оповещения


        /// <summary>
        /// Формирует сообщение средствами метода ReplaceWithPropertyValues()
        /// выполняя подстановку значений вместо переменных определённых в полях ввода правила rule;
        /// вычисление словаря подстановок выполняет метод GetParamDictionary();
        /// помимо самого сообщения заполняет тему, а также FileName и AppDataName
        /// в случае, если они заявлены правилом rule
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="elementInfo"></param>
        /// <param name="ni"></param>
        /// <param name="ic"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        public static PreparedMessage PrepareMessage(this RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni,
            ItemContainer ic, string lang = "default")
        {
            #region Момент времени с учётом смещения отображения

            // ToLocalTime uses the server's time zone. An Unspecified DateTime is treated as UTC,
            // and a Local one is returned unchanged.
            var dtLocal = ni.SwitchPoint.DTEvent.ToLocalTime();

            #endregion


            #region В формате, созданном здесь для совместимости со старыми сообщениями

            // A null or empty template is not processed and yields "" in the result.
            var template = rule.Rule.Action.MessageTemplate;
            var templateSubject = rule.Rule.Action.SubjectTemplate;
            
            // The dictionary is built once and reused for all four templates, so subject, body and
            // names see identical values.
            var dict = GetParamDictionary(rule, elementInfo, ni, ic, dtLocal);

            // The item's own properties (ic.Props) are the source for property placeholders, and
            // the switch point's snapshots are the source for value placeholders.
            var sSubject = (!string.IsNullOrEmpty(templateSubject) ?
                templateSubject.ReplaceWithPropertyValues(ni.SwitchPoint, rule.shellProvider, ic.Props, dict) 
                : "");

            var sBody = (!string.IsNullOrEmpty(template) ?
                template.ReplaceWithPropertyValues(ni.SwitchPoint, rule.shellProvider, ic.Props, dict)
                : "");

            // The file name is only expanded when the action is a file action and names a file.
            // Otherwise it stays empty even if a name is set.
            var sFileName = (rule.Rule.Action.IsFile && !string.IsNullOrEmpty(rule.Rule.Action.FileName) ?
                rule.Rule.Action.FileName.ReplaceWithPropertyValues(ni.SwitchPoint, rule.shellProvider, ic.Props, dict) 
                : "");

            // The same rule as for the file name applies here, with IsAppData as the switch.
            var sAppDataName = (rule.Rule.Action.IsAppData && !string.IsNullOrEmpty(rule.Rule.Action.AppDataName) ?
                rule.Rule.Action.AppDataName.ReplaceWithPropertyValues(ni.SwitchPoint, rule.shellProvider, ic.Props, dict) 
                : "");

            // Absent parts are passed as "" rather than null.
            return new PreparedMessage(sSubject, sBody, sFileName, sAppDataName);
            #endregion

        }

        /// <summary>
        /// Составляет словарь подстановок
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="elementInfo"></param>
        /// <param name="ni"></param>
        /// <param name="ic"></param>
        /// <param name="dtLocal"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetParamDictionary(RuleContainer rule, GroupOrElementInfo elementInfo,
            NotifyInfo ni, ItemContainer ic, DateTime dtLocal)
        {

            // The keys have no braces or delimiters, and they are later substituted by plain text
            // replacement wherever that text occurs in a template. The *Local entries use dtLocal
            // and the others use DTEvent as stored. SecondDuration truncates: 90.7 seconds gives
            // "90", and a missing duration gives "0". ItemSerialS uses the "n0" group separators
            // of the current culture, so 1234567 gives "1,234,567" under en-US. Latitude and
            // Longitude always use '.' and six decimals, so 55.7558 gives "55.755800". One key is
            // computed at run time rather than written as a literal.
            var objSubscribProps = new Dictionary<string, string>()
            {
                { "ParameterName",      ni.ParmName },
                { "ParameterDesc",      ni.ParmCaption },
                { "ValueModel",         ni.Value1.Caption },
                { "ValueModel2",        rule.Rule.Condition == Условия.Изменение ? ni.Value2.Caption : "" },
                { "ValueCurrent",       ni.ValueCurrent.Caption },
                { "ValuePrevios",       ni.ValuePrev.Caption },
                { "OnlyDateLocal",      dtLocal.ToString(DateFormat) },
                { "OnlyHourLocal",      dtLocal.ToString(HourFormat) },
                { "OnlyTimeLocal",      dtLocal.ToString(TimeFormat) },
                { "OnlyDate",           ni.SwitchPoint.DTEvent.ToString(DateFormat) },
                { "OnlyHour",           ni.SwitchPoint.DTEvent.ToString(HourFormat) },
                { "OnlyTime",           ni.SwitchPoint.DTEvent.ToString(TimeFormat) },
                { "SecondDuration",     ((int)(ni.SwitchPoint.Duration?.TotalSeconds ?? 0)).ToString() },
                { "Duration",           ni.SwitchPoint.Duration.ToString() },
                { "Address",            ni.SwitchPoint.Address },
                { "ItemSerial",         ic.Serial.ToString() },
                { "ItemSerialS",        ic.Serial.ToString("n0") },
                { "Latitude",           ni.SwitchPoint.Point.latitude.ToString("F6", CultureInfo.InvariantCulture) },
                { "Longitude",          ni.SwitchPoint.Point.longitude.ToString("F6", CultureInfo.InvariantCulture) },
                { "ElementName",        elementInfo.Name ?? "" },
                { ResourceStrings.qu(25573), ic.Serial.ToString() },
                { "GroupName",          elementInfo.Parent?.Name ?? "" },
                { "GroupPath",          elementInfo.GroupPath ?? "" },
                { "ElementUID",         string.Format("{0}", elementInfo.GUID) ?? "" },
                { "GroupUID",           string.Format("{0}", elementInfo.Parent?.GUID ?? Guid.Empty) }
            };

            // This is the same instance under a second name, not a copy.
            var setObjectProperties = objSubscribProps;
            // Each snapshot key is prefixed with its kind and gets a trailing dot, so a current
            // snapshot entry "Speed" becomes the key "value_current.Speed.". The three prefixes
            // differ, so Add cannot collide across snapshots, and each source dictionary already
            // has unique keys.
            var dict = new Dictionary<string, string>();
            foreach (var kvp in ni.SwitchPoint.SnapshotCurrent.Values)
                dict.Add("value_current." + kvp.Key + ".",kvp.Value);
            foreach (var kvp in ni.SwitchPoint.SnapshotPrevious.Values)
                dict.Add("value_previos." + kvp.Key + ".",kvp.Value);
            foreach (var kvp in ni.SwitchPoint.SnapshotFinal.Values)
                dict.Add("value_final." + kvp.Key + ".", kvp.Value);

            // Subscription fields are added after the snapshot entries and overwrite any snapshot
            // key with the same text.
            foreach (var kvp in setObjectProperties)
            {
                if (dict.ContainsKey(kvp.Key))
                {
                    dict[kvp.Key] = kvp.Value;
                }
                else dict.Add(kvp.Key, kvp.Value);
            }

            return dict;
        }

        /// <summary>
        /// Формирует разметку по формату xml для заполнения сообщения в формате xml
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="elementInfo"></param>
        /// <param name="ni"></param>
        /// <param name="ic"></param>
        public static XDocument PrepareObjectXML(this RuleContainer rule, GroupOrElementInfo elementInfo,
            NotifyInfo ni, ItemContainer ic)
        {

            #region Момент времени с учётом смещения отображения

            var dtLocal = ni.SwitchPoint.DTEvent.ToLocalTime();

            #endregion


            // All fields go under a root element named "xxx", which consumers must expect as the
            // document element.
            var doc = XDocument.Parse(@"<xxx/>");
            var root = doc.Element("xxx");
            
            
            #region Объект с полями значений

            // XElement formats non-string content through XmlConvert. Latitude and Longitude are
            // therefore written in invariant form without the F6 rounding of the text path, GUIDs
            // in standard form, and a null Duration as an empty element. Names such as ItemSerial
            // and GroupUID occur more than once at different levels and even among the root's
            // direct children, so readers must not assume unique child names. The four trailing
            // lists come from MakeXMLParameters as name/value attribute pairs.
            root.Add(
                    new XElement("subscrib", 
                        new XElement("ParameterName",   ni.ParmName),
                        new XElement("ParameterDesc",   ni.ParmCaption),
                        new XElement("ValueModel",      ni.Value1.Caption),
                        new XElement("ValueModel2",     rule.Rule.Condition == Условия.Изменение ? ni.Value2.Caption : "")),
                    new XElement("ValueCurrent",        ni.ValueCurrent.Caption),
                    new XElement("ValuePrevios",        ni.ValuePrev.Caption),
                    new XElement("OnlyDateLocal",       dtLocal.ToString("dd.MM.yyyy")),
                    new XElement("OnlyHourLocal",       dtLocal.ToString("HH:mm")),
                    new XElement("OnlyTimeLocal",       dtLocal.ToString("HH:mm:ss")),
                    new XElement("OnlyDate",            ni.SwitchPoint.DTEvent.ToString("dd.MM.yyyy")),
                    new XElement("OnlyHour",            ni.SwitchPoint.DTEvent.ToString("HH:mm")),
                    new XElement("OnlyTime",            ni.SwitchPoint.DTEvent.ToString("HH:mm:ss")),
                    new XElement("SecondDuration",      (int)(ni.SwitchPoint.Duration?.TotalSeconds ?? 0)),
                    new XElement("Duration",            ni.SwitchPoint.Duration),
                    new XElement("Address",             ni.SwitchPoint.Address),
                    new XElement("Latitude",            ni.SwitchPoint.Point.latitude),
                    new XElement("Longitude",           ni.SwitchPoint.Point.longitude),
                    new XElement("ItemSerial",          ic.Serial),
                    new XElement("ItemSerialS",         ic.Serial.ToString("n0")),
                    new XElement("Subscribe",           
                    new XElement("ElementName",         elementInfo.Name ?? ""),
                    new XElement("ItemSerial",          ic.Serial),
                    new XElement("ItemSerialS",         ic.Serial.ToString("n0")),
                    new XElement("GroupName",           elementInfo.Parent?.Name ?? ""),
                    new XElement("GroupPath",           elementInfo?.GroupPath ?? ""),
                    new XElement("ElementUID",          elementInfo.GUID),
                    new XElement("GroupUID",            elementInfo.Parent?.GUID ?? Guid.Empty),
                    new XElement("IDC",                 ic.DataCounter),
                    new XElement("IDCAR",               ic.IDCAR)),
                    new XElement("ItemSerial",          ic.Serial),
                    new XElement("ParentGUID",          ic.ElementID),
                    new XElement("GroupUID",            elementInfo.Parent?.GUID ?? Guid.Empty),
                     MakeXMLParameters("ValueResultValue", "value",             ni.SwitchPoint.SnapshotCurrent.Values),
                     MakeXMLParameters("ValueFinal",       "value",             ni.SwitchPoint.SnapshotFinal.Values),
                     MakeXMLParameters("ValuePrevios",     "value",             ni.SwitchPoint.SnapshotPrevious.Values),
                     MakeXMLParameters("Properties",       "property",          ic.Props));

            #endregion


            // The document is returned unserialized, and the caller decides how to write it.
            return doc;
        }

        /// <summary>
        /// Формирует разметку по формату xml для заполнения сообщения в формате xml
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <param name="set"></param>
        /// <returns></returns>
        private static XElement MakeXMLParameters<T>(string s, string t, Dictionary<string, T> @set)
            => new XElement(s, @set.Select(s => new XElement(t, new XAttribute("name",  s.Key),
                                                                new XAttribute("value", s.Value?.ToString() ?? ""))));

        /// <summary>
        /// Формирует объект для заполнения сообщения в формате json
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="elementInfo"></param>
        /// <param name="ni"></param>
        /// <param name="ic"></param>
        public static object PrepareObjectJSON(this RuleContainer rule, GroupOrElementInfo elementInfo, NotifyInfo ni, ItemContainer ic)
        {
            #region Момент времени с учётом смещения отображения

            // The local time feeds only the *Local fields, and the other time fields use DTEvent
            // as stored.
            var dtLocal = ni.SwitchPoint.DTEvent.ToLocalTime();

            #endregion

            #region Объект со значениями полей
            // The members of the anonymous type become field names when the caller serializes it.
            // Values keep their native types (numbers, Duration, counters) instead of the strings
            // used by GetParamDictionary. ElementUID here comes from ic.ElementID, while the XML
            // form uses elementInfo.GUID. Each snapshot and property list becomes an array of
            // {name, value} objects in dictionary enumeration order.
            var dynamicObj = new
            {
                subscrib = new
                {
                    ParameterName  = ni.ParmName,
                    ParameterDesc  = ni.ParmCaption,
                    ValueModel     = ni.Value1.Caption,
                    ValueModel2    = rule.Rule.Condition == Условия.Изменение ? ni.Value2.Caption : ""
                },
                ValueCurrent       = ni.ValueCurrent.Caption,
                ValuePrevios       = ni.ValuePrev.Caption,
                OnlyDateLocal      = dtLocal.ToString("dd.MM.yyyy"),
                OnlyHourLocal      = dtLocal.ToString("HH:mm"),
                OnlyTimeLocal      = dtLocal.ToString("HH:mm:ss"),
                OnlyDate           = ni.SwitchPoint.DTEvent.ToString("dd.MM.yyyy"),
                OnlyHour           = ni.SwitchPoint.DTEvent.ToString("HH:mm"),
                OnlyTime           = ni.SwitchPoint.DTEvent.ToString("HH:mm:ss"),
                SecondDuration     = (int)(ni.SwitchPoint.Duration?.TotalSeconds ?? 0),
                Duration           = ni.SwitchPoint.Duration,
                Address            = ni.SwitchPoint.Address,
                Latitude           = ni.SwitchPoint.Point.latitude,
                Longitude          = ni.SwitchPoint.Point.longitude,
                ItemSerial         = ic.Serial,
                Subscribe          = new
                {
                    ElementName        = elementInfo.Name ?? "",
                    ItemSerial         = ic.Serial,
                    GroupName          = elementInfo.Parent?.Name ?? "",
                    GroupPath          = elementInfo.GroupPath ?? "",
                    ElementUID         = ic.ElementID.ToString(),
                    GroupUID           = (elementInfo.Parent?.GUID ?? Guid.Empty).ToString(),
                    IDC                = ic.DataCounter,
                    IDCAR              = ic.IDCAR
                },
                   ValueResultValues   = ni.SwitchPoint.SnapshotCurrent.Values.Select(s => new {name = s.Key, value = s.Value}).ToArray(),
                   ValueFinal          = ni.SwitchPoint.SnapshotFinal.Values.Select(s => new {name = s.Key, value = s.Value}).ToArray(),
                   ValuePreviosValues  = ni.SwitchPoint.SnapshotPrevious.Values.Select(s => new {name = s.Key, value = s.Value}).ToArray(),
                   properties          = ic.Props.Select(s => new {name = s.Key, value = s.Value}).ToArray()
            };
            #endregion
            
            // The return type is object, so callers only see the members through serialization or
            // reflection.
            return dynamicObj;
        }


        /// <summary>
        /// Each step works on the output of the previous one, so text inserted by an earlier step
        /// can still be matched by a later replacement, including the final plain key pass.
        /// </summary>
        private static string ReplaceWithPropertyValues(this string s, SwitchPointInfo spi, IZennoDor shellProvider,
            Dictionary<string, object> props, Dictionary<string, string> values)
        {
            // This guard also protects the public overload below, where Regex.Replace would throw
            // ArgumentNullException on null input.
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }

            // param_values placeholders are resolved first, through the registry lookup in
            // GetSnapshotPropertyValue.
            s = s.ReplaceWithPropertyValues(spi, shellProvider);

            // Property placeholders take their values from the item properties, and a missing or
            // null property becomes an empty string.
            s = s.ReplacePlaceholders(PropertyPlaceholderRegex, ResourceStrings.qu(25117), ResourceStrings.qu(25098), props);
            // value_current placeholders take their values from the current snapshot with the same
            // empty-string rule.
            s = s.ReplacePlaceholders(ValuePlaceholderRegex, ResourceStrings.qu(25096), ResourceStrings.qu(25098), spi.SnapshotCurrent.Values);

            // Group 1 of each match is parsed as an invariant decimal number of hours and added to
            // DTEvent before formatting. "1.5" gives a time 1 hour 30 minutes later, and "-3"
            // gives 3 hours earlier. A match that does not parse is left untouched.
            s = Regex.Replace(s, ResourceStrings.qu(25130),
                m => double.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var hours)
                    ? spi.DTEvent.AddHours(hours).ToString(ResourceStrings.qu(24980))
                    : m.Value);
            // This step works the same way as the previous one but with another pattern and output
            // format.
            s = Regex.Replace(s, ResourceStrings.qu(25079),
                m => double.TryParse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var hours)
                    ? spi.DTEvent.AddHours(hours).ToString(ResourceStrings.qu(24961))
                    : m.Value);

            #region Параметры подстановки для свойств пользовательского объекта и снимков значений параметров 
            // Keys are replaced longest first with plain string replacement, so a key that is a
            // prefix of another key cannot consume part of the longer placeholder.
            foreach (var item in values.OrderByDescending(v => v.Key.Length))
            {
                // string.Replace is ordinal and case-sensitive, and every occurrence of the key is
                // replaced.
                s = s.Replace(item.Key, item.Value);
            }

            #endregion

            return s;
        }

        /// <summary>
        /// This method extracts the dictionary key from each regex match by cutting prefix.Length
        /// characters off the front and suffix.Length characters off the end of group 1.
        /// </summary>
        private static string ReplacePlaceholders<T>(this string s, Regex regex, string prefix,
            string suffix, Dictionary<string, T> values)
        {
            // If the prefix does not occur, the regex pass is skipped and the same string is
            // returned.
            if (!s.Contains(prefix))
            {
                return s;
            }

            return regex.Replace(s,
                m =>
                {
                    // With a 10-character prefix and a 1-character suffix, a 16-character match
                    // leaves 6 characters after the first cut and a 5-character key after the
                    // second.
                    var name = m.Groups[1].Value.Substring(prefix.Length);
                    var key = name.Substring(0, name.Length - suffix.Length);
                    // An unknown key and a null value both produce "", so the placeholder
                    // disappears instead of staying visible.
                    if (values.TryGetValue(key, out var value) && value != null)
                    {
                        return value.ToString();
                    }

                    return "";
                });
        }

        /// <summary>
        /// Заменяет переменные в исходном сообщении правила, соответствующие переменным,
        /// сформированным средствами этого класса для автоматической подстановки
        /// </summary>
        /// <param name="source"></param>
        /// <param name="spi"></param>
        /// <param name="shellProvider"></param>
        /// <returns></returns>
        public static string ReplaceWithPropertyValues(this string source, SwitchPointInfo spi, IZennoDor shellProvider)
        {
            // The private overload calls this first, and it can also be called on its own. Text
            // outside param_values placeholders is left as is.
            return ParamValuesRegex.Replace(source,
                s =>
                {
                    // The snapshot kind and the property name are taken from the text after the
                    // bracket (group 3 of the outer match), the parameter from its param: group 2; a
                    // placeholder whose text does not name a known kind is returned as it stands.
                    var Match = SnapshotKindRegex.Match(s.Groups[3].Value);
                    if (!Match.Success)
                    {
                        return s.Value;
                    }

                    // The captured kind is compared with two resource strings. The first selects
                    // the current snapshot and the second the previous one, and any other kind
                    // leaves the placeholder text unchanged.
                    string s2 =
                        Match.Groups[1].Value == ResourceStrings.qu(24971) ?
                        GetSnapshotPropertyValue(spi.SnapshotCurrent,  shellProvider, s.Groups[2].Value, Match.Groups[2].Value) :
                        Match.Groups[1].Value == ResourceStrings.qu(24972) ?
                        GetSnapshotPropertyValue(spi.SnapshotPrevious, shellProvider, s.Groups[2].Value, Match.Groups[2].Value) :
                        s.Value;
                    return s2;
                });
        }


        /// <summary>
        /// This method resolves a snapshot parameter that holds a monitor element identifier into a
        /// registry property of that element.
        /// </summary>
        private static string GetSnapshotPropertyValue(ParametersSnapshotResult snapshot, IZennoDor shellProvider,
            string parameterName, string propertyName)
        {
            // A parameter that is missing from the raw snapshot gets the same resource text as one
            // of the wrong type.
            if (!snapshot.Raw.TryGetValue(parameterName, out var raw))
            {
                return ResourceStrings.qu(25066);
            }

            // Only the two element-UID return types are accepted.
            if (raw.Type != ReturnType.MonitorElementUID && raw.Type != ReturnType.MonitorElementUIDQuadro)
            {
                return ResourceStrings.qu(25066);
            }

            // For a Quadro<Guid> only the first component q1 is used. Any other boxed value
            // becomes the empty GUID.
            Guid guid = raw.Value is Quadro<Guid> quadro ? quadro.q1
                : raw.Value is Guid value ? value
                : Guid.Empty;
            // Without a usable GUID the placeholder becomes an empty string.
            if (guid == Guid.Empty)
            {
                return "";
            }

            foreach (var type in SearchedElementTypes)
            {
                // A type that does not know the GUID is skipped.
                if (!shellProvider.GetElementGuids(type).TryGetValue(guid, out _))
                {
                    continue;
                }

                // The registry lookup fills the property object with the requested name, and a
                // null value becomes "".
                var rp = new RegistryProperty(propertyName);

                shellProvider.PropertiesRegistry.GetProps(type, guid, true, rp);

                return rp.value?.ToString() ?? "";
            }

            // If no searched type knows the element, the GUID's own text is inserted instead of a
            // property.
            return guid.ToString();
        }

        #endregion


        #region Статический конструктор. Инициализация полей-констант


        /// <summary>
        /// Статический конструктор;
        /// вызывается неявно перед вызовом любого метода класса при первом обращении к этому классу
        /// </summary>
        static ExtendersPrepareMessage()
        {
            // Group 1 is the whole placeholder with its braces, for example "{property.Color}",
            // and the name cannot contain '}'.
            PropertyPlaceholderRegex = new Regex(@"(\{property\.[^\}]+\})", RegexOptions.None);
            // This pattern works like the property pattern, but only for "{value_current.}" names.
            ValuePlaceholderRegex = new Regex(@"(\{value_current\.[^\}]+\})", RegexOptions.None);
            // Group 1 is the hex-and-dash identifier, group 2 is everything after "param:" up to
            // ']', and group 3 is the text between ']' and the closing '}'. The marker letters are
            // written as per-letter classes, so upper and lower case are both accepted. Spaces are
            // allowed after the comma. For "…:1f2e-aa, param:Door]value_current.Name}", group 2 is
            // "Door" and group 3 is "value_current.Name".
            ParamValuesRegex = new Regex(@"{param_values\[GUID_[Cc][Oo][Mm][Бб][Ии]_[Кк][Нн][Оо][Пп][Кк][Аа]:([0-9A-Fa-f\-]+),[ ]*param:([^\]]*)]([^}]*)}", RegexOptions.None);
            // The pattern is not anchored and ".+" is greedy, so "value_previos.A.B" gives the
            // kind "value_previos" and the name "A.B".
            SnapshotKindRegex = new Regex(@"(value_current|value_previos)\.(.+)", RegexOptions.None);
        }


        #endregion
    }
}

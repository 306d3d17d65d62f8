/*
 * Keeps a registry of named properties (plain values, directories and tare tables) inside the
 * group settings of device, geofence, driver, implement and task lists. GetSettingsObject hands
 * the host a settings object for each settings and element type it asks about, and
 * SettingsObjectValidate sorts and normalises the property array before it is saved.
 * ImportSettings reads imported header sections, picked by element type and region, and routes
 * each value through the fillDistributedHeader overloads. Every such path ends in the overload
 * taking (ref settings, name, value, …), which edits GrpComSettings.properties in slot 0 of an
 * IAutoGRAPHSettings array and creates that array when settings is null. FireChanges prefills
 * properties when module extra data changes, and GetValidators attaches a GrpComSettings validator
 * for the same five element lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Extenders;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Web;
using NLog;
using GarraTix.Extenders;
using ShellStringExtenders = ZennoDor.Extenders.StringExtenders;
using AGStringExtenders = GarraTix.Extenders.StringExtenders;


namespace ZennoDor.Modules.PropertiesRegistry
{
    [ModuleInfoAttribute("Properties registry", "", "", "PropertiesRegistry", false)]
    public partial class PropertiesRegistry : IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Keys that the bulk import overload never turns into properties; the match is exact and
        /// case-sensitive, because array Contains uses default string equality.
        /// </summary>
        private string[] _excludedParameters = { "DeviceID", "DeviceName", "name", "TelnolioServerSave", "date"};
        protected IZennoDor _baseShellProvider;
        private const string IdentifierName = "Identifier";

        GarraTix.IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor baseShellProvider,
                                                                             SettingsType settingsType,
                                                                             ElementType elementType)
        {
            // Application settings get ViewSettings, module settings get ModComSettings and the
            // five element lists get GrpComSettings; any other combination returns null, meaning
            // this module has no settings there.
            if (settingsType == SettingsType.Application)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            // the host asks a module for its own settings as Common at Module (035 ModuleConstructor)
            if ((settingsType == SettingsType.Device || settingsType == SettingsType.Common) && elementType == ElementType.Module)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            // an element list's group settings, where the host asks them (035 fillSettingsLists: CommonSettings at each list)
            if ((settingsType == SettingsType.CommonSettings)
                && (elementType == ElementType.Device || elementType == ElementType.GeoFence || elementType == ElementType.Driver
                    || elementType == ElementType.Implement || elementType == ElementType.Task))
                return new IAutoGRAPHSettings[] { new GrpComSettings() };
            return null;
        }
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor baseShellProvider,
                                                                       object settingsObject,
                                                                       List<string> errList,
                                                                       Guid senderGuid)
        {
            bool needToUpdate = false;

            // Only an array whose first slot is GrpComSettings with a non-null property list is
            // normalised; anything else is returned unchanged with needToUpdate false.
            if (settingsObject is IAutoGRAPHSettings[] settingsArray && settingsArray.Length >= 1 && settingsArray[0] is GrpComSettings grpComSettings
                && grpComSettings.properties != null)
            {
                // correctByType runs on every property, and any true result marks the settings for
                // update.
                RegistryProperty[] propertiesArray = grpComSettings.properties;
                foreach (RegistryProperty property in propertiesArray)
                    needToUpdate |= property.correctByType();
                // сортируем по алфавиту и сразу убираем дубликаты:
                grpComSettings.properties = grpComSettings.properties
                                                          .OrderBy(prf => prf.name)
                                                          .ToArray();
                // OrderBy is stable, so among equal names the first in the original order survives
                // the grouping. Names are compared case-sensitively here, so "Foo" and "foo" both
                // stay. Sorting alone does not set needToUpdate; only a dropped duplicate does.
                RegistryProperty[] newPropertiesArray = grpComSettings.properties
                                                                      .GroupBy(prf => prf.name).Select(g => g.First())
                                                                      .ToArray();
                if (newPropertiesArray.Length != grpComSettings.properties.Length)
                {
                    needToUpdate = true;
                    grpComSettings.properties = newPropertiesArray;
                }
                // корректируем связь "родитель-потомок" в случае обнаружения циклических ссылок
                RegistryProperty[] directories = grpComSettings.properties
                                                               .Where(prf => prf.IsDirectory)
                                                               .ToArray();
                // Only directories can be parents, so the lookup holds directories alone.
                // ToDictionary throws if two directories share an ID, so directory IDs must be
                // unique by this point.
                Dictionary<Guid, RegistryProperty> dictionary = directories.ToDictionary(prf => prf.ID, prf => prf);
                propertiesArray = directories;
                foreach (RegistryProperty property in propertiesArray)
                {
                    RegistryProperty current = property;
                    HashSet<Guid> parentsChain = new HashSet<Guid>();
                    // Walks up the chain of parents from each directory. The link is cut on the
                    // directory whose parent is either not a known directory or was already
                    // visited, so every chain ends at a root. Example: A has parent B and B has
                    // parent A; starting at A, B is found and A is recorded, then B's parent A is
                    // already in the chain, so B.ParentID becomes empty and A stays under B.
                    while (current.ParentID != Guid.Empty)
                    {
                        if (!dictionary.TryGetValue(current.ParentID, out RegistryProperty parent) || parentsChain.Contains(current.ParentID))
                        {
                            current.ParentID = Guid.Empty;
                            needToUpdate = true;
                            break;
                        }
                        // The current ID is recorded before stepping up, so a directory that names
                        // itself as parent is caught on the next pass of the loop.
                        parentsChain.Add(current.ID);
                        current = parent;
                    }
                }
            }
            // The same object that came in is returned, so the changes above are made in place on
            // it.
            return new SettingsValidateResult(needToUpdate, settingsObject);
        }
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string region, Dictionary<string, string> settings, object shellProvider,
                                             object outProvider, ref object settingsObject, ref object defaultInExport,
                                             ref object defaulCopyToChannel, ref object settingsUpdateHandler, int version)
        {
        }
        void IAutoGRAPHModule.ImportSettings(ElementType elementType,
                                             string region,
                                             Dictionary<string, Dictionary<string, ElementImportData>> downloadedAutoGRAPHsections,
                                             object defaultModSettings,
                                             object shellProvider,
                                             ref object settingsObject,
                                             ref object defaulCopyToChannel,
                                             ref object loaderObject,
                                             ref object defaulInExport,
                                             int version)
        {
            // The host's default module settings are expected as an IAutoGRAPHSettings array; slot
            // 0 becomes null if it is not ModComSettings, and GetPropName then receives that null.
            ModComSettings modSettings = ((IAutoGRAPHSettings[])defaultModSettings)[0] as ModComSettings;
            // The plain key/value pairs come from the "download" section; an empty dictionary
            // stands in when it is missing, so every lookup below simply finds nothing.
            if (!downloadedAutoGRAPHsections.TryGetValue("download", out Dictionary<string, ElementImportData> downloadedSequence))
                downloadedSequence = new Dictionary<string, ElementImportData>();
            bool isDownloadedScheme = region == Header.DownloadedScheme;
            // For the downloaded scheme, every non-excluded entry is imported in bulk, two further
            // values are looked up by key, and nothing else in this method runs.
            if (isDownloadedScheme)
            {
                fillDistributedHeader(elementType, downloadedSequence, ref settingsObject, modSettings);
                // With five arguments, this call binds to the overload that needs a decimal, while
                // the next line, which passes the two nulls, binds to the one that stores trimmed
                // text.
                fillDistributedHeader("key62369", "key57592", downloadedSequence, ref settingsObject, modSettings);
                fillDistributedHeader("key58711", "key59233", downloadedSequence, ref settingsObject, modSettings, null, null);
                return;
            }

            switch (elementType)
            {
                case ElementType.Dataset:
                    if (region == "key60901")
                    {
                        fillDistributedHeader("key59233", "key61088", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key59908", "key57431", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key58453", "key59077", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key61465", "key62046", downloadedSequence, ref settingsObject, modSettings, null, null);
                        if (downloadedSequence.TryGetValue("DWdateTime", out ElementImportData parameter))
                        {
                            // Splitting into at most 13 parts leaves everything after the twelfth
                            // comma in parameters[12]. That field is stored as pauseTimeout only
                            // when it parses as a positive invariant-culture number, so "0" or a
                            // field that still holds commas is ignored.
                            string[] parameters = parameter.Value.Split(new char[] { ',' }, 13, StringSplitOptions.RemoveEmptyEntries);
                            if (parameters.Length >= 13 && decimal.TryParse(parameters[12].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal resultValue) && resultValue > 0)
                                fillDistributedHeader(ref settingsObject, Extenders.GetPropName(modSettings, "pauseTimeout"), resultValue, true, null, null);
                        }
                        if (downloadedSequence.TryGetValue("DWminimalDrillingDuration", out parameter))
                        {
                            // Only the third comma field is kept, as trimmed text; with fewer than
                            // three non-empty fields nothing is written.
                            string[] parameters = parameter.Value.Split(new char[] { ',' }, 3, StringSplitOptions.RemoveEmptyEntries);
                            if (parameters.Length >= 3)
                            {
                                string resultValue = parameters[2].Trim();
                                if (!string.IsNullOrWhiteSpace(resultValue))
                                    fillDistributedHeader(ref settingsObject, Extenders.GetPropName(modSettings, "minAlgorithmStartTimeout"), resultValue, false, null, null);
                            }
                        }
                        if (downloadedSequence.TryGetValue("DWpulseThreshold", out parameter))
                        {
                            // Gathers the tare table numbers used by the four channels. Only
                            // channels whose state is 0 or 1 count, each channel has four
                            // direction slots, and table numbers start at 1, with 0 or less
                            // meaning unused. The SortedSet processes each table once, in
                            // ascending order.
                            TareSettingsDecoder decoder = new TareSettingsDecoder(downloadedSequence);
                            SortedSet<int> indexes = new SortedSet<int>();
                            for (int channel = 0; channel < 4; channel++)
                            {
                                int state = decoder.ChannelStates[channel];
                                if (state >= 0 && state <= 1)
                                    for (int dir = 0; dir < 4; dir++)
                                    {
                                        int index = decoder.TableIndexes[channel, dir];
                                        if (index > 0 && !indexes.Contains(index))
                                            indexes.Add(index);
                                    }
                            }
                            foreach (int index in indexes)
                            {
                                // The table flags are indexed from 0 while table numbers start at
                                // 1. Bit 0x80 sets dependsOnSupply, and the low seven bits choose
                                // Linear when zero and Logarithmic otherwise. Example: 0x81 gives
                                // a supply-dependent logarithmic table, and 0x00 gives a plain
                                // linear one.
                                int data = decoder.TableFlags[index - 1];
                                TareTable tareTable = new TareTable { dependsOnSupply = (data & 0x80) != 0, approximation = (data & 0x7f) == 0 ? ApproximationType.Linear : ApproximationType.Logarithmic };
                                // If the table's value key is missing, the table is still stored
                                // with only the flags above. The last argument is true only for
                                // tables 3 to 8.
                                if (downloadedSequence.TryGetValue(TareSettingsDecoder.TableValueKeys[index], out ElementImportData keyValue))
                                    Extenders.extractTareTable(tareTable, keyValue.Value, index >= 3 && index <= 8);
                                fillDistributedHeader(ref settingsObject, TareSettingsDecoder.TablePropertyNames[index], tareTable, true, null, null);
                            }
                        }
                        if (downloadedSequence.TryGetValue("methodProfile", out ElementImportData methodProfile))
                        {
                            // The parsed method profile entries are joined with commas, while the
                            // tare algorithms below are joined with newlines; an empty parse
                            // writes nothing.
                            List<string> valueParsed = ShellStringExtenders.ParseMethodProfile(methodProfile.Value, false);
                            if (valueParsed.Any())
                                fillDistributedHeader(ref settingsObject, "methodProfile", valueParsed.Aggregate((f, l) => $"{f},{l}"), true, null, null);
                        }
                        if (downloadedSequence.TryGetValue("tareAlgorithms", out ElementImportData tareAlgorithms))
                        {
                            List<string> valueParsed = ShellStringExtenders.ParseMethodProfile(tareAlgorithms.Value, true);
                            if (valueParsed.Any())
                                fillDistributedHeader(ref settingsObject, "tareAlgorithms", valueParsed.Aggregate((f, l) => $"{f}\n{l}"), true, null, null);
                        }
                    }
                    else if (region == "key57409")
                    {
                        // A value made only of whitespace is skipped, so it never replaces an
                        // existing property.
                        if (downloadedSequence.TryGetValue("key59790", out ElementImportData keyValue) && !string.IsNullOrWhiteSpace(keyValue.Value))
                            fillDistributedHeader(ref settingsObject, "key63732", keyValue.Value, false, null, null);
                    }
                    else if (region == "key57514")
                    {
                        // The last two arguments name the directory the property is placed in and
                        // a comment; null means the property goes to the root without a comment.
                        fillDistributedHeader("key59992", "key59081", downloadedSequence, ref settingsObject, modSettings, "key58801", "key57612");
                        fillDistributedHeader("key59550", "key58819", downloadedSequence, ref settingsObject, modSettings, "key58801", "key62338");
                        fillDistributedHeader("key59906", "key63732", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key60969", "key61196", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key60802", "key58306", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key60802", "key58545", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key58258", "key58439", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key61458", "key62729", downloadedSequence, ref settingsObject, modSettings, null, null);
                        // These entries come from their own imported section, not from the
                        // "download" section.
                        if (downloadedAutoGRAPHsections.TryGetValue("key60441", out Dictionary<string, ElementImportData> sectionData))
                        {
                            fillDistributedHeader("key63340", "key60768", sectionData, ref settingsObject, modSettings, "key58801", "key59908");
                            fillDistributedHeader("key58426", "key62030", sectionData, ref settingsObject, modSettings, "key58801", "key61127");
                            fillDistributedHeader("key61487", "key61914", sectionData, ref settingsObject, modSettings, "key58801", "key59200");
                            fillDistributedHeader("key58339", "key59046", sectionData, ref settingsObject, modSettings, "key58801", "key61151");
                            fillDistributedHeader("key63372", "key57914", sectionData, ref settingsObject, modSettings, "key58801", null);
                            fillDistributedHeader("key59992", "key57722", sectionData, ref settingsObject, modSettings, "key58801", "key62411");
                            fillDistributedHeader("key59814", "key63309", sectionData, ref settingsObject, modSettings, "key58801", "key57354");
                            fillDistributedHeader("key62632", "key60854", sectionData, ref settingsObject, modSettings, "key58801", "key61860");
                            fillDistributedHeader("key60397", "key60718", sectionData, ref settingsObject, modSettings, "key58801", "key58146");
                            fillDistributedHeader("key63218", "key60529", sectionData, ref settingsObject, modSettings, "key58801", "key58543");
                            fillDistributedHeader("key63123", "key61612", sectionData, ref settingsObject, modSettings, "key58801", "key63162");
                            fillDistributedHeader("key60373", "key62028", sectionData, ref settingsObject, modSettings, "key58801", "key59860");
                            fillDistributedHeader("key63605", "key62406", sectionData, ref settingsObject, modSettings, "key58801", "key62117");
                            fillDistributedHeader("key58397", "key59521", sectionData, ref settingsObject, modSettings, "key58801", "key59479");
                            fillDistributedHeader("key60130", "key59521", sectionData, ref settingsObject, modSettings, "key58801", "key58278");
                            fillDistributedHeader("key61838", "key60322", sectionData, ref settingsObject, modSettings, "key58801", "key62787");
                            fillDistributedHeader("key57915", "key61644", sectionData, ref settingsObject, modSettings, "key58801", "key60958");
                            fillDistributedHeader("key58307", "key58167", sectionData, ref settingsObject, modSettings, "key58801", "key63177");
                            fillDistributedHeader("key63254", "key57559", sectionData, ref settingsObject, modSettings, "key58801", "key60504");
                            fillDistributedHeader("key57675", "key58212", sectionData, ref settingsObject, modSettings, "key58801", "key58968");
                            fillDistributedHeader("key58357", "key59743", sectionData, ref settingsObject, modSettings, "key58801", "key58259");
                        }
                        // Every entry of these sections becomes a property of the same name,
                        // keeping its description as the comment. Because replace is false, a
                        // property that already exists keeps its value.
                        if (downloadedAutoGRAPHsections.TryGetValue("key58182", out sectionData))
                            foreach (KeyValuePair<string, ElementImportData> kvp in sectionData)
                                fillDistributedHeader(ref settingsObject, kvp.Key, kvp.Value.Value, false, "key58182", kvp.Value.Description);
                        if (downloadedAutoGRAPHsections.TryGetValue("key61047", out sectionData))
                            foreach (KeyValuePair<string, ElementImportData> kvp in sectionData)
                                fillDistributedHeader(ref settingsObject, kvp.Key, kvp.Value.Value, false, "key61047", kvp.Value.Description);
                        // Each entry is parsed as a tare table, and only tables with items are
                        // stored. A positive first output value is also stored under the key with
                        // a suffix. The sum of those outputs is written only when more than one
                        // table contributed. Example: first outputs 10 and 15 give 25, while a
                        // single table writes no sum.
                        if (downloadedAutoGRAPHsections.TryGetValue("key58253", out sectionData))
                        {
                            int count = 0;
                            double total = 0d;
                            foreach (KeyValuePair<string, ElementImportData> kvp in sectionData)
                            {
                                TareTable tareTable = new TareTable();
                                Extenders.extractTareTable(tareTable, kvp.Value.Value, false);
                                if (tareTable.items.Any())
                                {
                                    fillDistributedHeader(ref settingsObject, kvp.Key, tareTable, false, null, kvp.Value.Description);
                                    double firstOutput = tareTable.items.First().outputVal.GetValueOrDefault();
                                    if (firstOutput > 0d)
                                    {
                                        fillDistributedHeader(ref settingsObject, kvp.Key + "key58374", firstOutput, false, null, null);
                                        count++;
                                        total += firstOutput;
                                    }
                                }
                            }
                            if (count > 1 && total > 0d)
                                fillDistributedHeader(ref settingsObject, "key57355", total, false, null, null);
                        }
                    }
                    break;
                case ElementType.Template:
                    if (region == "key61371")
                    {
                        fillDistributedHeader("key58453", "key59077", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key57657", "key58545", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key58343", "key59233", downloadedSequence, ref settingsObject, modSettings, null, null);
                        if (downloadedSequence.TryGetValue("key62427", out ElementImportData keyValue))
                        {
                            string text = keyValue.Value;
                            // Up to six comma-separated integers are read in the order period,
                            // reserved, offset, first limit, week days, second limit. The && chain
                            // stops at the first failure, so later fields keep their defaults, and
                            // those defaults (0 or -1) fall under the write conditions below.
                            int position = 0;
                            int period = 0;
                            int reserved = -1;
                            int offset = -1;
                            int weekDays = -1;
                            int secondLimit = 0;
                            int firstLimit = 0;
                            if (AGStringExtenders.ScanNumber(text, ref position, ref period) && AGStringExtenders.PassComma(text, ref position)
                                && AGStringExtenders.ScanNumber(text, ref position, ref reserved) && AGStringExtenders.PassComma(text, ref position)
                                && AGStringExtenders.ScanNumber(text, ref position, ref offset) && AGStringExtenders.PassComma(text, ref position)
                                && AGStringExtenders.ScanNumber(text, ref position, ref firstLimit) && AGStringExtenders.PassComma(text, ref position)
                                && AGStringExtenders.ScanNumber(text, ref position, ref weekDays) && AGStringExtenders.PassComma(text, ref position))
                                AGStringExtenders.ScanNumber(text, ref position, ref secondLimit);
                            // Period is capped at 600, and both limits are capped at 90.
                            if (period > 600)
                                period = 600;
                            if (weekDays > 127)
                                weekDays = 127;
                            // Rotates the seven-bit mask left by one, so bit 6 moves to bit 0.
                            // Example: 64 becomes 1, 1 becomes 2, and 3 becomes 6. A value of 0
                            // still passes the check below and is written as 0.
                            if (weekDays > 0)
                                weekDays = ((weekDays << 1) | ((weekDays >> 6) & 1)) & 127;
                            if (secondLimit > 90)
                                secondLimit = 90;
                            if (firstLimit > 90)
                                firstLimit = 90;
                            if (period > 0)
                                fillDistributedHeader(ref settingsObject, "key60138", Convert.ToDecimal(period), true, null, null);
                            if (weekDays >= 0)
                                fillDistributedHeader(ref settingsObject, "key59547", (FDayOfWeek)weekDays, true, null, null);
                            if (offset >= 0)
                                fillDistributedHeader(ref settingsObject, "key60285", Convert.ToDecimal(offset), true, null, null);
                            if (secondLimit > 0)
                                fillDistributedHeader(ref settingsObject, "key57386", Convert.ToDecimal(secondLimit), true, null, null);
                            if (firstLimit > 0)
                                fillDistributedHeader(ref settingsObject, "key63420", Convert.ToDecimal(firstLimit), true, null, null);
                        }
                    }
                    else if (region == "key62826" || region == "key61565")
                    {
                        // The whole ElementImportData is passed, so the overload that does the
                        // work unwraps its Value and uses its Description as the comment.
                        if (downloadedSequence.ContainsKey("key59557"))
                            fillDistributedHeader(ref settingsObject, "key59557", downloadedSequence["key59557"], true, null, null);
                        // Keys beginning with "$s01" are stored under the name left after that
                        // prefix is stripped, replacing any existing value.
                        foreach (KeyValuePair<string, ElementImportData> kvp in downloadedSequence.Where(p => p.Key.StartsWith("$s01")))
                            fillDistributedHeader(ref settingsObject, kvp.Key.Substring("$s01".Length), kvp.Value, true, null, null);
                    }
                    break;
                case ElementType.Graph:
                case ElementType.Map:
                    // For these two Graph regions only one value is imported; Map never takes this
                    // path.
                    if (elementType == ElementType.Graph && (region == "key60675" || region == "key59069"))
                    {
                        fillDistributedHeader("key57657", "key58545", downloadedSequence, ref settingsObject, modSettings, null, null);
                        return;
                    }
                    if (region == "key57514")
                    {
                        fillDistributedHeader("key60098", "key58306", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key60098", "key58545", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key58049", "key59557", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key63516", "key63732", downloadedSequence, ref settingsObject, modSettings, null, null);
                        fillDistributedHeader("key58582", "key60431", downloadedSequence, ref settingsObject, modSettings, null, null);
                        if (downloadedAutoGRAPHsections.TryGetValue("key58259", out Dictionary<string, ElementImportData> sectionData))
                            foreach (KeyValuePair<string, ElementImportData> kvp in sectionData)
                                fillDistributedHeader(ref settingsObject, kvp.Key, kvp.Value.Value, false, null, kvp.Value.Description);
                    }
                    break;
            }

        }
        /// <summary>
        /// Bulk import: each non-excluded entry is deserialized and stored, replacing any current
        /// value. An entry that deserializes to an empty string instead removes an existing plain
        /// property of that name, unless the property is a directory, holds a PropertyTable or
        /// already holds the empty string. Entries that deserialize to null are skipped.
        /// </summary>
        private void fillDistributedHeader(ElementType elementType,
                                           IDictionary<string, ElementImportData> dataKeyValue,
                                           ref object settings,
                                           ModComSettings modSettings)
        {
            foreach (KeyValuePair<string, ElementImportData> kvp in dataKeyValue.Where(distributedHeaderNeedToBeFilled))
            {
                // For Template elements these three keys are never imported.
                if (elementType == ElementType.Template
                    && (kvp.Key == "key60817" || kvp.Key == "key59279" || kvp.Key == "key60905"))
                    continue;
                object value = GlobalSettingsExtenders.DeserializeSettings(kvp.Value.Value);
                if (value == null)
                    continue;
                if (!(value is string) || !value.Equals(string.Empty))
                {
                    fillDistributedHeader(ref settings, kvp.Key, value, true, null, null);
                    continue;
                }
                // With no settings yet, an empty value has nothing to remove, so no settings
                // object is created for it.
                if (settings == null)
                    continue;
                GrpComSettings grpComSettings = (GrpComSettings)((IAutoGRAPHSettings[])settings)[0];
                List<RegistryProperty> tmpArray = grpComSettings.properties != null
                                                ? grpComSettings.properties.ToList()
                                                : new List<RegistryProperty>(1);
                // The name match ignores case and takes the first match, which may be a directory;
                // in that case nothing is removed.
                RegistryProperty propertyValue = tmpArray.FirstOrDefault(pv => string.Compare(pv.name, kvp.Key, true) == 0);
                if (propertyValue == null || propertyValue.value is PropertyTable || propertyValue.IsDirectory || value.Equals(propertyValue.value))
                    continue;
                tmpArray.Remove(propertyValue);
                grpComSettings.properties = tmpArray.ToArray();
            }
        }
        private void fillDistributedHeader(string key,
                                           string propertyName,
                                           IDictionary<string, ElementImportData> dataKeyValue,
                                           ref object settings,
                                           ModComSettings modSettings)
        {
            // Stores the value as a decimal, parsed with the current culture after trimming. A
            // missing key, blank text or a value that does not parse leaves the settings
            // untouched. An existing property is replaced.
            if (!dataKeyValue.TryGetValue(key, out ElementImportData keyValue))
                return;
            if (string.IsNullOrWhiteSpace(keyValue.Value))
                return;
            if (!decimal.TryParse(keyValue.Value.Trim(), out decimal result))
                return;
            fillDistributedHeader(ref settings, Extenders.GetPropName(modSettings, propertyName), result, true, null, null);
        }
        private void fillDistributedHeader(string key,
                                           string propertyName,
                                           IDictionary<string, ElementImportData> dataKeyValue,
                                           ref object settings,
                                           ModComSettings modSettings,
                                           string parentProperty = null, string parentAdvanced = null)
        {
            // Stores the trimmed text as a string property. Because replace is false, an existing
            // property of that name keeps its value.
            if (!dataKeyValue.TryGetValue(key, out ElementImportData keyValue))
                return;
            if (string.IsNullOrWhiteSpace(keyValue.Value))
                return;
            string result = keyValue.Value.Trim();
            fillDistributedHeader(ref settings, Extenders.GetPropName(modSettings, propertyName), result, false, parentProperty, parentAdvanced);
        }
        /// <summary>
        /// Sets the property of the element's registry (the group settings in settings, made when there are none) to the
        /// value read from the imported header: a property of that name is added (in the directory parentProperty when one
        /// is named, made if missing), or, when replace is set, given the new value; comment, when given, is its comment.
        /// </summary>
        private void fillDistributedHeader(ref object settings, string name, object value, bool replace, string parentProperty, string comment)
        {
            if (string.IsNullOrEmpty(name) || value == null)
                return;
            // An ElementImportData is stored as its text. Its description becomes the comment only
            // when no comment was passed.
            if (value is ElementImportData data)
            {
                value = data.Value;
                comment = comment ?? data.Description;
            }
            // This is where the settings array is created on first write, so callers may start
            // with null. The array is expected to hold GrpComSettings in slot 0.
            if (settings == null)
                settings = new IAutoGRAPHSettings[] { new GrpComSettings() };
            GrpComSettings grpComSettings = (GrpComSettings)((IAutoGRAPHSettings[])settings)[0];
            // Works on a copy of the list, which is written back as a new array only at the end of
            // the method.
            List<RegistryProperty> properties = grpComSettings.properties != null
                                              ? grpComSettings.properties.ToList()
                                              : new List<RegistryProperty>(1);
            Guid parentId = Guid.Empty;
            if (!string.IsNullOrEmpty(parentProperty))
            {
                // The directory is matched by name ignoring case and created at the root when
                // missing; its ID becomes the parent of a newly added property.
                RegistryProperty directory = properties.FirstOrDefault(p => p.IsDirectory && string.Compare(p.name, parentProperty, true) == 0);
                if (directory == null)
                    properties.Add(directory = RegistryProperty.CreateDirectory(parentProperty));
                parentId = directory.ID;
            }
            // The lookup ignores ParentID, so a property of the same name under any directory is
            // the one reused. Replacing a value never moves a property to another directory.
            RegistryProperty property = properties.FirstOrDefault(p => !p.IsDirectory && string.Compare(p.name, name, true) == 0);
            if (property == null)
                properties.Add(property = new RegistryProperty(name) { ParentID = parentId });
            else if (!replace)
                return;
            property.value = value;
            // The type is chosen from the runtime type of the value. Any decimal, fractional or
            // not, is typed Integer, and any other type, including string, is typed String.
            property.type = value is TareTable ? PropType.TareTable
                          : value is decimal ? PropType.Integer
                          : value is double ? PropType.Double
                          : value is bool ? PropType.Bool
                          : value is DateTime ? PropType.Date
                          : PropType.String;
            // A null comment leaves an existing comment in place.
            if (comment != null)
                property.comment = comment;
            grpComSettings.properties = properties.ToArray();
        }
        private bool distributedHeaderNeedToBeFilled(KeyValuePair<string, ElementImportData> kvp)
        {
            // Used only as the filter for the bulk import overload.
            return !_excludedParameters.Contains(kvp.Key);
        }
        void IAutoGRAPHModule.Initialize(GarraTix.IZennoDor baseShellProvider)
        {
        }
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type) => null;

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid) => null;

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types,
            ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Prefilling runs only when extra data changed for the module itself and the host's
            // device-level module settings hold ModComSettings in slot 0. It is called with the
            // _baseShellProvider field, not with the shellProvider argument.
            if (types.HasFlag(SettingsType.ExtraData)
                && element == ElementType.Module && (shellProvider.GetMySettings(SettingsType.Device, ElementType.Module)?[0] is ModComSettings mcs))
                mcs.PropertiesRegistrySettings.PrefillProperties(_baseShellProvider);
        }
        void IAutoGRAPHModule.Close(GarraTix.IZennoDor shellProvider) {
        }
        public IEnumerable<ISettingsValidator> GetValidators(ElementType elementType, SettingsValidatorParams validatorPrm)
        {
            // Validators are given to the same five element lists that receive GrpComSettings from
            // GetSettingsObject; every other element type gets an empty sequence.
            switch (elementType)
            {
                case ElementType.Device:
                case ElementType.GeoFence:
                case ElementType.Driver:
                case ElementType.Implement:
                case ElementType.Task:
                    return new ISettingsValidator[] { new GrpComSettingsValidator(validatorPrm) };
            }
            return Enumerable.Empty<ISettingsValidator>();
        }
    }
}

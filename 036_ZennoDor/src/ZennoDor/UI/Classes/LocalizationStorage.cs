/*
 * Loads translation dictionaries for the program and for each available module, and holds the
 * reflected descriptions of the expression field classes. The constructor keeps the language code,
 * the target container and the module list. LoadDictionary then calls LoadProgramDictionary and
 * then LoadLibrariesDictionary, unless the language is "en". LoadLibrariesDictionary reads one XML
 * file per module, finds the module's elements with a case-insensitive XPath and hands the matched
 * type element to the module's translate method. It also collects the Form and UserControl
 * elements of that module's assembly into two dictionaries keyed by full type name. The six
 * reflected member lists are built by the static GetClassMemberInfos while the instance is
 * created, and the struct list is a fixed table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI;
using FastReport.Forms;

namespace ZennoDor.UI.Classes
{
    public partial class LocalizationStorage : ILocalizationStorage
    {
        /// <summary>
        /// Set only through the constructor in this code, where a null argument becomes an empty
        /// string. Exactly "en" (case-sensitive) suppresses all loading in LoadDictionary.
        /// </summary>
        public string Lang { get; set; }
        /// <summary>
        /// Starts as a fresh instance, so it is never null unless a caller assigns null.
        /// </summary>
        public CommonFields CommonFields { get; set; } = new CommonFields();

        // все доступные модули
        private List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();

        /// <summary>
        /// The 26 character codes starting at 97 are ASCII 'a' through 'z', so this is
        /// "abcdefghijklmnopqrstuvwxyz".
        /// </summary>
        private static readonly string lowerLetters = new string((from code in Enumerable.Range(97, 26) select (char)code).ToArray());
        /// <summary>
        /// Same letters in uppercase, in matching positions, so translate() below maps each
        /// uppercase letter to its lowercase counterpart.
        /// </summary>
        private static readonly string upperLetters = lowerLetters.ToUpper();
        /// <summary>
        /// XPath 1.0 has no lower-case function, so translate() folds the Name attribute to
        /// lowercase before comparing it with the {0} argument. For that reason {0} must already be
        /// lowercase, which is why every caller passes ToLower(). Example: Name="HeatLib" becomes
        /// "heatlib" and matches the argument "heatlib". Only ASCII letters are folded; any other
        /// character is compared as is.
        /// </summary>
        public static readonly string XPathIgnoreCaseFilter = @"/DLLs/DLL[translate(@Name, '" + upperLetters + @"', '" + lowerLetters + @"') ='{0}']";
        internal static readonly char DirectorySeparator = Path.DirectorySeparatorChar;

        // в Dictionary элементы находятся по полным именам классов (с namespace)
        public Dictionary<string, XmlElement> FormXmlElements { get; set; }
        /// <summary>
        /// This and FormXmlElements stay null until LoadLibrariesDictionary finds a first
        /// "UserControls" or "Forms" element. Readers must therefore handle null. Keys are full
        /// type names including the namespace, and a later module with the same full name
        /// overwrites an earlier entry.
        /// </summary>
        public Dictionary<string, XmlElement> UserControlXmlElements { get; set; }

        /// <summary>
        /// Each getter returns the same list instance that was built at construction, so a change
        /// made through one reader is seen by every later reader.
        /// </summary>
        public List<MemberClassInfo> BaseMemberClassInfo { get { return baseMemberClassInfo; } }
        public List<MemberClassInfo> CrdIndMemberClassInfo { get { return crdIndMemberClassInfo; } }
        public List<MemberClassInfo> CrdDepMemberClassInfo { get { return crdDepMemberClassInfo; } }
        public List<MemberClassInfo> TskDepMemberClassInfo { get { return tskDepMemberClassInfo; } }
        public List<MemberClassInfo> TripMemberClassInfo { get { return tripMemberClassInfo; } }
        public List<MemberClassInfo> FinalMemberClassInfo { get { return finalMemberClassInfo; } }
        public List<MemberClassInfo> StructMemberClassInfo { get { return structMemberClassInfo; } }

        public Font DefaultFont { get; set; }
        public Font MenuFont { get; set; }

        /// <summary>
        /// Stored as passed to the constructor, including null. The loading methods in this class
        /// do not read it.
        /// </summary>
        public ContainerControl Form;

        /// <summary>
        /// Instance field initializers run before the constructor body, so every new
        /// LocalizationStorage reflects over these six types again. The lists are ready before
        /// LoadDictionary can be called.
        /// </summary>
        private readonly List<MemberClassInfo> baseMemberClassInfo = GetClassMemberInfos(typeof(ExpressionBase));
        private readonly List<MemberClassInfo> crdIndMemberClassInfo = GetClassMemberInfos(typeof(CrdIndependentFields));
        private readonly List<MemberClassInfo> crdDepMemberClassInfo = GetClassMemberInfos(typeof(CrdDependentFields));
        private readonly List<MemberClassInfo> tskDepMemberClassInfo = GetClassMemberInfos(typeof(TskDependentFields));
        private readonly List<MemberClassInfo> tripMemberClassInfo = GetClassMemberInfos(typeof(TripFields));
        private readonly List<MemberClassInfo> finalMemberClassInfo = GetClassMemberInfos(typeof(FinalFields));
        /// <summary>
        /// Unlike the reflected lists, this one is a fixed table. Its names start with "." and use
        /// MemberTypes.Custom, and no parameter descriptions are given. Reflected entries use the
        /// bare member name, without the leading dot.
        /// </summary>
        private readonly List<MemberClassInfo> structMemberClassInfo = new List<MemberClassInfo>(new MemberClassInfo[] {
            new MemberClassInfo(".AGKf16", MemberTypes.Custom, new AGInfoAttribute("Коэффициент для матричного параметра AGp16 - AGPrsMatrixM16",  "Вычисляет коэффициент для матричного параметра AGp16.")),
            new MemberClassInfo(".AGKfct", MemberTypes.Custom, new AGInfoAttribute("Коэффициент для матричного параметра AGp16 - AGPrsMatrixM16/Гибридная схема",  "Вычисляет коэффициент для матричного параметра AGp16 при обучении 2-секционным блокам для гибридной схемы.")),
            new MemberClassInfo(".AG_ZERO1", MemberTypes.Custom, new AGInfoAttribute("Проверка равенства значения параметра нулю - AG_ZERO1",  "Возвращает признак (0 или 1) равенства проверяемого целочисленного значения параметра нулю (нулевое значение параметра возможно как после выполнения алгоритма, так и при ошибке вычислений).")),
            new MemberClassInfo(".WDBCCpt0", MemberTypes.Custom, new AGInfoAttribute("Теплоемкость WDBCC при температуре C и токе 0 - WDBCCpt",  "Вычисляет теплоемкость WDBCC при заданных температуре C и токе 0.")),
            new MemberClassInfo(".WDBCCpt2", MemberTypes.Custom, new AGInfoAttribute("Теплоемкость WDBCC при температуре TFinal и токе 0 - WDBCCpt",  "Вычисляет теплоемкость WDBCC при точке Tf (конечная температура) и токе 0.")),
            new MemberClassInfo(".WDBCC_Hpt2", MemberTypes.Custom, new AGInfoAttribute("Скорость выделения тепла HWDBCC при температуре TFinal - WDBCC_Hpt",  "Вычисляет скорость выделения тепла HWDBCC при температуре TFinal.")),
            new MemberClassInfo(".WDBCC_QFRc", MemberTypes.Custom, new AGInfoAttribute("Скорость изменения скорости выделения тепла QEFWDBCC при квазистационарном нагреве в WDBCC - WDBCC_QEFRc",  "Возвращает скорость изменения скорости выделения тепла QEFWDBCC при квазистационарном нагреве в WDBCC.")),
            new MemberClassInfo(".WDBCC_QFR0", MemberTypes.Custom, new AGInfoAttribute("Скорость изменения скорости джоулевого нагрева QRWDBCC при квазистационарном нагреве в WDBCC - WDBCC_QRWDBCC_0",  "Возвращает скорость изменения скорости джоулевого нагрева QRWDBCC при квазистационарном нагреве в WDBCC.")),
            new MemberClassInfo(".WDBCC_QRWDBCC_0", MemberTypes.Custom, new AGInfoAttribute("Расчет мощности джоулева тепла в первой ветви WDBCC - WDBCC_QRWDBCC_0",  "Вычисляет мощность джоулева тепла QRWDBCC в первой ветви WDBCC.")),
            new MemberClassInfo(".WDBCC_QRWDBCC_2", MemberTypes.Custom, new AGInfoAttribute("Расчет мощности джоулева тепла в второй ветви WDBCC - WDBCC_QRWDBCC_2",  "Вычисляет мощность джоулева тепла QRWDBCC во второй ветви WDBCC.")),
            new MemberClassInfo(".WDBCC_QRWDBCC_2B", MemberTypes.Custom, new AGInfoAttribute("Расчет мощности джоулева тепла в второй ветви WDBCC для остальных баков - WDBCC_QRWDBCC_2B",  "Вычисляет мощность джоулева тепла QRWDBCC во второй ветви WDBCC для остальных баков.")),
            new MemberClassInfo(".WDBCC_QRWDBCC_B", MemberTypes.Custom, new AGInfoAttribute("Расчет мощности джоулева тепла в первой ветви WDBCC - WDBCC_QRWDBCC_B",  "Вычисляет мощность джоулева тепла QRWDBCC в первой ветви WDBCC.")),
            new MemberClassInfo(".WDBCC_QRWDBCC_S", MemberTypes.Custom, new AGInfoAttribute("Расчет мощности джоулева тепла WDBCC - WDBCC_QRWDBCC_S",  "Возвращает мощность джоулева тепла QRWDBCC в WDBCC.")),
            new MemberClassInfo(".WDBCC_Ro", MemberTypes.Custom, new AGInfoAttribute("Удельное сопротивление токоввода WDBCC - WDBCC_Ro",  "Вычисляет удельное сопротивление токоввода WDBCC.")),
            new MemberClassInfo(".WDBCC_Tfi", MemberTypes.Custom, new AGInfoAttribute("Точка Ti (начальная температура) WDBCC при температуре Tf - WDBCC_Tf",  "Вычисляет точку Tf (конечная температура) WDBCC при температуре Tf.")),
            new MemberClassInfo(".WDBCC_Tfibi", MemberTypes.Custom, new AGInfoAttribute("Точка Ti (начальная температура) WDBCC при температуре Tf и токе I0 - WDBCC_Tfi_bi",  "Вычисляет точку Tf (конечная температура) WDBCC при температуре Tf и токе I0.")),
            new MemberClassInfo(".WDBCC_Tfibi_K", MemberTypes.Custom, new AGInfoAttribute("Точка Ti (начальная температура) WDBCC при температуре Tf и токе K*I0 - WDBCC_Tfi_bi_k",  "Вычисляет точку Tf (конечная температура) WDBCC при температуре Tf и токе K*I0.")),
            new MemberClassInfo(".WDBCC_Ti", MemberTypes.Custom, new AGInfoAttribute("Точка Ti (начальная температура) WDBCC - WDBCC_Ti",  "Вычисляет точку Ti (начальная температура) WDBCC.")),
            new MemberClassInfo(".WDBCC_TimeRise", MemberTypes.Custom, new AGInfoAttribute("Время стыковки при обучении соединения в WDBCC - WDBCC_TimeRise",  "Вычисляет время стыковки при обучении соединения в WDBCC.")),
            new MemberClassInfo(".WDBCC_TimeRiseB", MemberTypes.Custom, new AGInfoAttribute("Время стыковки при обучении первого бака WDBCC - WDBCC_TimeRiseB",  "Вычисляет время стыковки при обучении первого бака WDBCC.")),
            new MemberClassInfo(".WDBCC_TimeRise_kB", MemberTypes.Custom, new AGInfoAttribute("Временной интервал, необходимый для роста сопротивления WDBCC - WDBCC_TimeRise_kB",  "Возвращает временной интервал, необходимый для роста сопротивления WDBCC.")),
            new MemberClassInfo(".WDBCC_rho", MemberTypes.Custom, new AGInfoAttribute("Интеграл удельного сопротивления в WDBCC - WDBCC_rho",  "Вычисляет интеграл удельного сопротивления в WDBCC.")),
            new MemberClassInfo(".AGHTSPR", MemberTypes.Custom, new AGInfoAttribute("Плохая растечка тепла по радиусу - AGHTSPR", "Возвращает признак (TRUE/FALSE) плохой растечки тепла по радиусу. " + Environment.NewLine + "Этот признак вычисляется как логическая сумма двух условий: " + Environment.NewLine + "1) плохая растечка тепла в обмотке (параметр soHeatC групповой опции HeatCalcOpts > 0), выявленная при моделировании квазистационарного нагрева обмотки; " + Environment.NewLine +  "2) последний слой обмотки квазистационарно равномерно нагрет (модуль разности скоростей выделения и теплоотвода в самом горячем и самом холодном витках последнего слоя <= 0.0001, значение в диапазоне 0-1), но наружняя поверхность обмотки охлаждается (отрицательное значение скорости изменения скорости выделения тепла на самом горячем или самом холодном витках последнего слоя), то есть головной слой не подогревает выходной слой и растечка тепла в направлении от головного слоя к выходному не выполняется. " + Environment.NewLine + "Значения признака: TRUE - плохая растечка тепла по радиусу, FALSE - хорошая. " + Environment.NewLine + "Признак вычисляется по выполнении AGHeatCalcOpts на этапе формирования дополнительных и окончательных аналитических результатов квазистационарного нагрева обмотки для заданного набора (GCntPost > 0), описанного K параметрами типа AGRepHSRZ (многослойная суперизоляция, первый слой или головные сверхпроводниковые слои).")),
            new MemberClassInfo(".FTIPC", MemberTypes.Custom, new AGInfoAttribute("Типовой проводник - FTIPC", "Возвращает тип и номер типового проводника обмотки.")),
            new MemberClassInfo(".FTIPCF", MemberTypes.Custom, new AGInfoAttribute("Типовой проводник - FTIPCF", "Возвращает тип и номер типового проводника обмотки, указанной в таблице результатов оценки теплового режима (номер обмотки <= 0). Параметры: ")),
            new MemberClassInfo(".IC2C", MemberTypes.Custom, new AGInfoAttribute("Критический ток секции обмотки по способу ее соединения - IC2C", "Возвращает критический ток секции обмотки (на лицевой линии X = 1.5) по способу ее соединения. " + Environment.NewLine + "Возвращаемое значение: > 0 - успешное выполнение, = 0 - выполнение неуспешно. ")),
            new MemberClassInfo(".INSISUPERSARE", MemberTypes.Custom, new AGInfoAttribute("Расчет величины тока срабатывания AGInsiSuPerSare", "Вычисляет универсальное значение тока срабатывания AGInsiSuPerSare обмотки.")),
            new MemberClassInfo(".KIC1", MemberTypes.Custom, new AGInfoAttribute("Расчет величины тока секции I0 с учетом нагрева обмотки - KIC", "Вычисляет величину тока секции I0 с учетом нагрева обмотки.")),
            new MemberClassInfo(".MARGAV", MemberTypes.Custom, new AGInfoAttribute("Средние значения запаса TCS HSL обмотки - MARGAV", "Возвращает средние значения запаса TCS HSL обмотки.")),
            new MemberClassInfo(".OGHSR", MemberTypes.Custom, new AGInfoAttribute("Момент перехода в нормальное состояние от головного слоя проводника - OGHSR", "Возвращает первый момент перехода в нормальное состояние от головного слоя проводника.")),
            new MemberClassInfo(".SBTDS", MemberTypes.Custom, new AGInfoAttribute("Быстрый алгоритм расчета времени срабатывания секции обмотки - SBTDS", "Вычисляет время развития короткого замыкания секции обмотки при ogt2B = 1  (плохом теплоотводе головного слоя, tTSA = 0) с учетом ТП.")),
            new MemberClassInfo(".SBTDSF", MemberTypes.Custom, new AGInfoAttribute("Быстрый алгоритм расчета времени срабатывания секции обмотки - SBTDSF", "Вычисляет время развития короткого замыкания секции обмотки при ogt2B = 1  (плохом теплоотводе головного слоя, tTSA = 0) с учетом ТП.")),
            new MemberClassInfo(".SBTREC", MemberTypes.Custom, new AGInfoAttribute("Алгоритм расчета времени срабатывания секции обмотки при ogt2B = 1  (плохом теплоотводе головного слоя, tTSA = 0) - SBTREC", "Вычисляет время срабатывания секции обмотки TrueSwitchingTime рекомендуемым алгоритмом AGp20TSmex (когда dY/dX < 0) с учетом ТП.")),
            new MemberClassInfo(".SBTRECF", MemberTypes.Custom, new AGInfoAttribute("Алгоритм расчета времени срабатывания секции обмотки при ogt2B = 1 (плохом теплоотводе головного слоя, tTSA = 0) - SBTRECFOIL", "Вычисляет время срабатывания секции обмотки TrueSwitchingTime рекомендуемым алгоритмом AGp20TSmex (когда dY/dX < 0) с учетом ТП фольгами."))
        });
        /// <summary>
        /// availableModules is kept as the same list reference, not copied, so later changes to the
        /// caller's list affect which modules are loaded. It must not be null if the modules folder
        /// exists, because it is enumerated outside the per-module try block.
        /// </summary>
        public LocalizationStorage(string lang, ContainerControl form, List<ModuleClassInfo> availableModules)
        {
            this.Lang = lang ?? "";
            this.Form = form;
            this.availableModules = availableModules;
        }

        /// <summary>
        /// The program dictionary is loaded before the library dictionaries. Because Lang is never
        /// null after the constructor, an empty language still passes this check and triggers both
        /// loads.
        /// </summary>
        public void LoadDictionary()
        {
            if (Lang != "en")
            {
                LoadProgramDictionary(Lang, null);

                LoadLibrariesDictionary(Lang);
            }
        }

        /// <summary>
        /// Загрузка словаря для библиотек
        /// </summary>
        /// <param name="lng"></param>
        /// <returns></returns>
        public bool LoadLibrariesDictionary(string lng)
        {
            // A missing modules folder means there is nothing to translate, so the method returns
            // without touching the dictionaries. Every path of the method returns true, so callers
            // cannot detect per-module failures from the result. Those failures are only logged.
            if (!new DirectoryInfo(GlobalSettings.modulesFolder).Exists)
                return true;

            // загрузка словарей для каждой библиотеки
            foreach (var module in availableModules.Where(m => !String.IsNullOrEmpty(m.GroupName)))
            {
                // The try block wraps one module at a time, so a broken dictionary or assembly is
                // logged and the loop moves on to the next module.
                try
                {
                    // лоадируем файл словаря
                    string loadedDllName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(module.Assembly.Location));
                    // Calling GetFileNameWithoutExtension twice strips up to two extensions from
                    // the assembly path. Example: ".../Heat.Module.dll" becomes "Heat.Module" and
                    // then "Heat". With lng "RU" the file name is then "Heat.ru.xml".
                    string dictFileName = loadedDllName + '.' + lng.ToLower() + ".xml";
                    // The folder string is concatenated directly with the DLL name, so
                    // intLanguagesFolder must end with a separator. For the example above the path
                    // is intLanguagesFolder + "Heat" combined with "Heat.ru.xml".
                    string dictPath = Path.Combine(GlobalSettings.intLanguagesFolder + loadedDllName, dictFileName);

                    // A missing dictionary is not an error. It logs a warning with the file name
                    // only and the module stays untranslated.
                    if (!File.Exists(dictPath))
                    {
                        GlobalSettings.LogWarn("Файл со словарем '{0}' не обнаружен в '{1}'. Для корректного отображения наименований параметров расчета необходим файл словаря.", Path.GetFileName(dictPath), "\\bin");
                        continue;
                    }

                    var dictDoc = new XmlDocument();
                    // Malformed XML throws here, and the general catch below logs it against this
                    // module's assembly.
                    dictDoc.Load(dictPath);

                    // lowercase для совместимости с mono
                    var xPath = String.Format(XPathIgnoreCaseFilter, loadedDllName.ToLower());
                    // Takes the first DLL element whose folded Name equals the lowercased DLL
                    // name. If none matches, the module is skipped silently.
                    var mainElement = dictDoc.SelectSingleNode(xPath) as XmlElement;
                    if (mainElement == null)
                        continue;

                    var asmM = module.Assembly;
                    // The element name "PrivateDictElements" is matched case-sensitively, unlike
                    // the Name attribute filter.
                    var privDictElements = mainElement.SelectSingleNode("PrivateDictElements") as XmlElement;
                    if (privDictElements == null)
                        continue;

                    // The same case-insensitive filter is formatted with the module's TypeName,
                    // also lowercased.
                    var xPk = String.Format(XPathIgnoreCaseFilter, module.TypeName.ToLower());
                    var xmlTypeNode = privDictElements.SelectSingleNode(xPk) as XmlElement;
                    if (xmlTypeNode == null)
                        continue;
                    // The module translates itself before forms and controls are collected. If
                    // translate throws, the Form and UserControl entries for this module are not
                    // recorded.
                    module.translate(xmlTypeNode);

                    // ищем формы
                    var forms = xmlTypeNode.SelectSingleNode("Forms") as XmlElement;
                    // Dictionaries are created lazily, so they exist only once at least one module
                    // supplies the matching section.
                    if (forms != null)
                    {
                        if (FormXmlElements == null)
                            FormXmlElements = new Dictionary<string, XmlElement>();

                        // GetTypes can throw ReflectionTypeLoadException when dependent types fail
                        // to load, which the dedicated catch below reports. Forms derived from
                        // CustomMainForm or BaseDialogForm are excluded. The child element is
                        // looked up by the simple type name but stored under the full name, so two
                        // types with the same simple name in different namespaces get the same XML
                        // element.
                        foreach (var asmType in asmM.GetTypes().Where(t => typeof(System.Windows.Forms.Form).IsAssignableFrom(t) && !typeof(CustomMainForm).IsAssignableFrom(t) && !typeof(BaseDialogForm).IsAssignableFrom(t)))
                        {
                            // The simple type name is used directly as a child-element XPath, so
                            // the XML element must be named exactly like the class.
                            var form = forms.SelectSingleNode(asmType.Name) as XmlElement;
                            if (form != null)
                                FormXmlElements[asmType.FullName] = form;
                        }
                    }

                    // ищем контролы
                    var ucontrols = xmlTypeNode.SelectSingleNode("UserControls") as XmlElement;
                    // Handled the same way as Forms, but for the "UserControls" section.
                    if (ucontrols != null)
                    {
                        if (UserControlXmlElements == null)
                            UserControlXmlElements = new Dictionary<string, XmlElement>();

                        // GetTypes is called a second time here. UserControl types derived from
                        // ModuleControl are excluded.
                        foreach (var asmType in asmM.GetTypes().Where(t => typeof(UserControl).IsAssignableFrom(t) && !typeof(ModuleControl).IsAssignableFrom(t)))
                        {
                            var control = ucontrols.SelectSingleNode(asmType.Name) as XmlElement;
                            if (control != null)
                                UserControlXmlElements[asmType.FullName] = control;
                        }
                    }
                }
                catch (ReflectionTypeLoadException rtlEx)
                {
                    // The main exception is logged first, then each loader exception separately,
                    // because the outer message alone does not say which types failed to load.
                    GlobalSettings.LogError("Словарь переводов в '{0}' не обновлен. Причина: {1}.", rtlEx, null, module.Assembly.Location, GetUnhandledErrorMessage(rtlEx));

                    // This null check guards only the array itself before its entries are logged.
                    if (rtlEx.LoaderExceptions != null)
                    foreach (Exception ex in rtlEx.LoaderExceptions)
                        GlobalSettings.LogError("Словарь переводов в '{0}' не обновлен. Причина: {1}.", ex, null, module.Assembly.Location, GetUnhandledErrorMessage(ex));
                }
                catch (Exception ex)
                {
                    // Covers XML, IO and any other failure for this module, with the same message
                    // format.
                    GlobalSettings.LogError("Словарь переводов в '{0}' не обновлен. Причина: {1}.", ex, null, module.Assembly.Location, GetUnhandledErrorMessage(ex));
                }
            }
            // Reached after every module has been tried, whether or not any succeeded.
            return true;
        }
        /// <summary>
        /// Загрузка переведённых невалидируемых полей класса
        /// </summary>
        /// <param name="translatabletype"></param>
        /// <returns></returns>
        static List<MemberClassInfo> GetClassMemberInfos(Type translatabletype)
        {
            // получаем все общие поля
            var prpM = translatabletype.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);

            // Collects one entry for each public, declared (not inherited) instance or static
            // member that passes the checks below.
            var list = new List<MemberClassInfo>();
            // Members without AGInfoAttribute are dropped first, so undescribed members never
            // reach the type checks.
            foreach (var member in prpM)
            {
                var attr1 = (AGInfoAttribute)Attribute.GetCustomAttribute(member, typeof(AGInfoAttribute));
                if (attr1 == null)
                    continue;

                // memberType stays 0 for constructors, events and nested types, since none of them
                // is a FieldInfo, PropertyInfo or MethodInfo. Those members, and any whose value
                // type is absent from DevPrmInfo.returnTypes, are skipped before an entry is
                // built.
                MemberTypes memberType = 0;
                Type valueType = null;

                var fldInfo = member as FieldInfo;
                if (fldInfo != null)
                {
                    memberType = MemberTypes.Field;
                    valueType = fldInfo.FieldType;
                }
                else
                {
                    var prpInfo = member as PropertyInfo;
                    if (prpInfo != null)
                    {
                        memberType = MemberTypes.Property;
                        valueType = prpInfo.PropertyType;
                    }
                    else
                    {
                        var methodInfo = member as MethodInfo;
                        if (methodInfo != null)
                        {
                            memberType = MemberTypes.Method;
                            valueType = methodInfo.ReturnType;
                        }
                    }
                }

                // пропускаем неважные типы
                if (memberType == 0 || Array.IndexOf(DevPrmInfo.returnTypes, valueType) < 0)
                    continue;

                // info remains null for fields, properties and parameterless methods, so only
                // methods with parameters carry parameter descriptions.
                MemberClassPrmInfo[] info = null;
                var method = member as MethodInfo;

                if (method != null)
                {
                    var methodPrms = method.GetParameters();

                    // Every parameter must have AGPrmInfoAttribute and an accepted type, otherwise
                    // the whole method is dropped. Example: for a method with two parameters where
                    // the second lacks the attribute, the loop stops at i = 1 and no entry is
                    // added.
                    if (methodPrms.Length != 0)
                    {
                        info = new MemberClassPrmInfo[methodPrms.Length];
                        bool idle = false;
                        for (int i = 0; i < methodPrms.Length; i++)
                        {
                            var prm = methodPrms[i];
                            var attr = Attribute.GetCustomAttribute(prm, typeof(AGPrmInfoAttribute)) as AGPrmInfoAttribute;

                            if (attr == null)
                            {
                                idle = true;
                                break;
                            }

                            // For array parameters the element type is checked, so a double[]
                            // parameter is accepted exactly when double is in returnTypes.
                            if (Array.IndexOf(DevPrmInfo.returnTypes, prm.ParameterType.IsArray ? prm.ParameterType.GetElementType() : prm.ParameterType) < 0)
                            {
                                idle = true;
                                break;
                            }

                            // если описание присутствует, то валидный
                            info[i] = new MemberClassPrmInfo(prm.Name, attr);
                        }

                        // This continue applies to the outer member loop, discarding the partly
                        // filled info array.
                        if (idle)
                            continue;
                    }
                }

                // Overloaded methods that all pass the checks produce separate entries with the
                // same name.
                list.Add(new MemberClassInfo(member.Name, memberType, attr1, info));
            }
            return list;
        }

        /// <summary>
        /// Отдает Message InnerException, если он есть, и Message входного Exception в противном случае
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string GetUnhandledErrorMessage(Exception ex)
        {
            // Only one level of nesting is unwrapped. A deeper inner exception's message is not
            // reached, and the outer message is used when there is no inner exception.
            var exc = ex.InnerException;
            if (exc == null)
                exc = ex;
            return exc.Message;
        }
    }
}

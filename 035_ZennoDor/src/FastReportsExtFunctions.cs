using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GarraTix;
using FastReport;
using FastReport.Utils;
using ZennoDor.Classes;
using Res = ZennoDor.Properties.Resources;
using DevExpress.XtraEditors;
using ZennoDor.FastReportsExtFunctions;
using GarraTix.UI;
using AutoGraphReports;

namespace ZennoDor.UI.FastReportsExtFunctions
{
    public class FastReportsExtFunctions
    {
        public static readonly object syncObject = new object();
        /// <summary>
        /// Конвертация строки в TimeSpan
        /// </summary>
        /// <param name="str">строковый объект для конвертации</param>
        /// <returns>TimeSpan</returns>
        public static TimeSpan StrToTimeSpan(string str)
        {
            try
            {
                return TimeSpan.Parse(str);
            }
            catch
            {
                return TimeSpan.Zero;
            }
        }
        /// <summary>
        /// Получение свойства по групповому идентификатору и группе устройств
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство из реестра</returns>
        public static RegistryProperty FindProp(string name, Guid guid, DateTime dt = new DateTime())
        {
            // The same prop instance is passed to every pass, so the first element type that fills
            // Value wins and the loop stops there; later types are never queried once a value is
            // found.
            RegistryProperty prop = new RegistryProperty(name);
            foreach (ElementType et in Enum.GetValues(typeof(ElementType)))
            {
                // None and Global are skipped, so an account-wide value is reached here only if
                // some other element type returns it.
                if (et == ElementType.None || et == ElementType.Global)
                    continue;
                // getProps is a static delegate that stays null until assigned, so calling this
                // before setup throws; the Prm* wrappers with try blocks turn that into their
                // default value.
                getProps(et, guid, ElementType.NoSetup, true, new[] { prop }, dt);
                if (prop.value != null)
                    break;
            }
            return prop;
        }
        /// <summary>
        /// Получение свойства списка по групповому идентификатору и группе устройств
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Список PropertyTableItemFR</returns>
        public static List<PropertyTableItemFR> GetPropTable(string name, Guid guid)
        {
            RegistryProperty prop = new RegistryProperty(name);
            foreach (ElementType et in Enum.GetValues(typeof(ElementType)))
            {
                if (et == ElementType.None || et == ElementType.Global)
                    continue;
                getPropsTable(et, guid, ElementType.NoSetup, true, prop);
                if (prop.value != null)
                    if (prop.value is PropertyTable)
                        return (prop.value as PropertyTable).Entries.Select(p => (PropertyTableItemFR)(p)).ToList();
            }
            return null;
        }
        /// <summary>
        /// Получение булева свойства по его идентификатору и идентификатору ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static bool PrmBool(string name, Guid guid)
        {
            RegistryProperty prop = FindProp(name, guid);
            if (prop.value is bool)
                return (bool)prop.value;
            else
                return false;
        }
        /// <summary>
        /// Получение целочисленного свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static int PrmInt(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                return prop.value == null ? 0 : Convert.ToInt32(prop.value);
            }
            catch (Exception)
            {

                return 0;
            }
        }
        /// <summary>
        /// Получение дробного свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static double PrmDouble(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                return prop.value == null ? 0 : Convert.ToDouble(prop.value);
            }
            catch (Exception)
            {

                return 0;
            }
        }
        /// <summary>
        /// Получение свойства даты по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static DateTime PrmDate(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, default(DateTime));
                return prop.value is DateTime ? (DateTime)prop.value : DateTime.MinValue;
            }
            catch (Exception)
            {

                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Получение свойства времени по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static TimeSpan PrmTime(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                var dt = (DateTime)prop.value;
                return prop.value is DateTime ? dt.TimeOfDay : TimeSpan.MinValue;
            }
            catch (Exception)
            {

                return TimeSpan.MinValue;
            }
        }
        /// <summary>
        /// Получение цветового свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static Color PrmColor(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                return prop.value is Color ? (Color)prop.value : Color.Empty;
            }
            catch (Exception)
            {

                return Color.Empty;
            }
        }
        /// <summary>
        /// Получение строкового свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static string PrmString(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                return prop.value is string ? (string)prop.value : String.Empty;
            }
            catch (Exception)
            {

                return String.Empty;
            }
        }
        /// <summary>
        /// Получение изображения по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <returns>Свойство</returns>
        public static Bitmap PrmImage(string name, Guid guid)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid);
                // This placeholder is returned unchanged unless the value is
                // RegistryPropertyBinaryData.
                Bitmap img = new Bitmap(10, 10);
                var rpbd = prop.value as RegistryPropertyBinaryData;
                if (rpbd != null)
                {
                    using (var stream = new MemoryStream(rpbd.content))
                    {
                        img = new Bitmap(stream);
                    }
                }
                return img;
            }
            catch (Exception)
            {

                return new Bitmap(10, 10);
            }
        }


        /// <summary>
        /// Получение булева свойства по его идентификатору и идентификатору ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static bool PrmBoolOnDate(string name, Guid guid, DateTime dt)
        {

            RegistryProperty prop = FindProp(name, guid, dt);
            if (prop.value is bool)
                return (bool)prop.value;
            else
                return false;
        }
        /// <summary>
        /// Получение целочисленного свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static int PrmIntOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                return prop.value == null ? 0 : Convert.ToInt32(prop.value);
            }
            catch (Exception)
            {

                return 0;
            }
        }
        /// <summary>
        /// Получение дробного свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static double PrmDoubleOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                return prop.value == null ? 0 : Convert.ToDouble(prop.value);
            }
            catch (Exception)
            {

                return 0;
            }
        }
        /// <summary>
        /// Получение свойства даты по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static DateTime PrmDateOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                return prop.value is DateTime ? (DateTime)prop.value : DateTime.MinValue;
            }
            catch (Exception)
            {

                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Получение свойства времени по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static TimeSpan PrmTimeOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                if (prop.value is DateTime)
                {
                    var dtt = (DateTime)prop.value;
                    return dtt.TimeOfDay;
                }
                return TimeSpan.MinValue;
            }
            catch (Exception)
            {

                return TimeSpan.MinValue;
            }
        }
        /// <summary>
        /// Получение цветового свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static Color PrmColorOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                return prop.value is Color ? (Color)prop.value : Color.Empty;
            }
            catch (Exception)
            {

                return Color.Empty;
            }
        }
        /// <summary>
        /// Получение строкового свойства по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static string PrmStringOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                return prop.value is string ? (string)prop.value : string.Empty;
            }
            catch (Exception)
            {

                return string.Empty;
            }
        }
        /// <summary>
        /// Получение изображения по его идентификатору и Id ТС
        /// </summary>
        /// <param name="name">Идентификатор свойства</param>
        /// <param name="guid">Групповой идентификатор</param>
        /// <param name="dt">Дата, на которую берется свойство</param>
        /// <returns>Свойство</returns>
        public static Image PrmImageOnDate(string name, Guid guid, DateTime dt)
        {
            try
            {
                RegistryProperty prop = FindProp(name, guid, dt);
                Bitmap img = new Bitmap(10, 10);
                if (prop.value is RegistryPropertyBinaryData)
                {
                    using (var stream = new MemoryStream((prop.value as RegistryPropertyBinaryData).content))
                    {
                        img = new Bitmap(stream);
                    }
                }
                return img;
            }
            catch (Exception)
            {

                return new Bitmap(10, 10);
            }
        }

        /// <summary>
        /// Получение значения свойства по его идентификатору и серийному номеру ТС
        /// </summary>
        /// <param name="ParamName">Идентификатор свойства</param>
        /// <param name="sernum">Серийынй номер</param>
        /// <returns>Значение свойства</returns>
        public static string ExCarValue(string ParamName, int sernum)
        {
            try
            {
                // If no element matches, this stays Guid.Empty and the property lookup below still
                // runs with it.
                Guid ServiceGuid = Guid.Empty;
                foreach (ElementNode en in currentSettings.Devices.ElementGuids.Values)
                {
                    int? ser = getSerialNo(en.GUID, ElementType.NoSetup);
                    if (ser != null && ser.Value == sernum)
                    {
                        ServiceGuid = en.GUID;
                        break;
                    }
                }
                RegistryProperty prop = new RegistryProperty(ParamName);
                // Only the Device element type is queried here, unlike FindProp, which tries every
                // type.
                getProps(ElementType.Device, ServiceGuid, ElementType.NoSetup, true, new RegistryProperty[] { prop }, default(DateTime));
                // Convert.ToString formats numbers and dates with the current culture.
                return prop.value == null ? string.Empty : Convert.ToString(prop.value);
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// Получение значения свойства ЛК по его идентификатору
        /// </summary>
        /// <param name="ParamName">Идентификатор свойства</param>
        /// <returns>Значение свойства</returns>
        public static string ExCmnValue(string ParamName)
        {
            try
            {
                var prop = new RegistryProperty(ParamName);
                getProps(ElementType.Device, currentSettings.Devices.ElementGuids.Values.First(p => p.Parent == null).GUID, ElementType.NoSetup, true, new RegistryProperty[] { prop }, default(DateTime));
                return prop.value == null ? string.Empty : Convert.ToString(prop.value);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the first installed module that implements IReporter. Returns "" when there is no
        /// such module or no time zone. The text is TimeZoneInfo.ToString(), which is the display
        /// name, not the Id.
        /// </summary>
        public static string GetDeviceTimeZone(Guid guid)
        {
            var reporter = currentSettings.installedModules
                .FirstOrDefault(p => p.Module is IReporter);
            if (reporter != null)
            {
                TimeZoneInfo timeZone = reporter.ShellProvider.GetDeviceTimeZone(guid);
                if (timeZone != null)
                    return timeZone.ToString();
            }
            return "";
        }

        /// <summary>
        /// Получение выбранной техники
        /// </summary>
        /// <returns>Список CarGRParams</returns>
        public static List<CarGRParams> GetCheckedCars()
        {
            List<CarGRParams> cars = new List<CarGRParams>();
            var reporter = currentSettings.installedModules
                .FirstOrDefault(p => p.Module is IReporter);
            if (reporter != null)
            {
                var shellProvider = reporter.ShellProvider;
                foreach (Guid guid in shellProvider.GetElementNodes(ElementType.Device, default(Guid), true).Select(n => n.GUID))
                {
                    GroupOrElementInfo info = shellProvider.GetElementNodeInfo(ElementType.Device, guid);
                    if (info != null)
                    {
                        // The name property is looked up again for each element, so every car gets
                        // its own RegistryProperty to fill.
                        RegistryProperty car = new RegistryProperty("ТС_Наименование");
                        shellProvider.PropertiesRegistry.GetProps(ElementType.Device, guid, false, new[] { car });
                        string name = info.Name;
                        // Null when the property is unset or is not a string.
                        string description = car.value as string;
                        // An element with no group index is given 0.
                        int groupIndex = shellProvider.GetGroupIndex(guid) ?? 0;
                        // info.Name is passed both as the element name and as name. The last
                        // argument marks whether the entry is a node.
                        cars.Add(new CarGRParams(guid, info.Parent.GUID, info.Name, info.Parent.Name, groupIndex, name, description, info.Type == GroupNodeType.Node));
                    }
                }
            }
            return cars;
        }
        /// <summary>
        /// Получение списка устройств
        /// </summary>
        /// <returns>Список ElementsInfo</returns>
        public static List<ElementsInfo> GetDevicesArray()
        {
            return GlobalFundFunctions.GetElementsArray(ElementType.Device);
        }
        /// <summary>
        /// Получение списка водителей
        /// </summary>
        /// <returns>Список ElementsInfo</returns>
        public static List<ElementsInfo> GetDriversList()
        {
            return GlobalFundFunctions.GetElementsArray(ElementType.Driver);
        }
        /// <summary>
        /// Получение списка геозон
        /// </summary>
        /// <returns>Список ElementsInfo</returns>
        public static List<ElementsInfo> GetGeoFencesArray()
        {
            return GlobalFundFunctions.GetElementsArray(ElementType.Geofence);
        }
        /// <summary>
        /// Получение списка орудий
        /// </summary>
        /// <returns>Список ElementsInfo</returns>
        public static List<ElementsInfo> GetImplementsArray()
        {
            return GlobalFundFunctions.GetElementsArray(ElementType.Implement);
        }
        static bool isRegistered;
        const string CAT_NAME = "АвтоГРАФ";
        const string CAT_DESC = "Функции АвтоГРАФа";
        /// <summary>
        /// Регистрация функций в FastReport
        /// </summary>
        public static void RegisterFastReportsFunctions()
        {
            // Registration runs at most once per process. Adding the category and the functions
            // again would register them twice in FastReport. The flag is set only after every
            // AddFunction call has succeeded.
            if (isRegistered)
                return;
            RegisteredObjects.AddFunctionCategory(CAT_NAME, CAT_DESC);
            // Every report function here whose first parameter is the property's name (FindProp, GetPropTable, the
            // Prm* and Prm*OnDate readers) is added.
            foreach (MethodInfo mi in typeof(FastReportsExtFunctions).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(p => p.GetParameters().Length > 0 && p.GetParameters()[0].Name == "name"))
                RegisteredObjects.AddFunction(mi, CAT_NAME);
            isRegistered = true;
        }

        /// <summary>
        /// The running settings the program hands FastReportsContainer; ExCarValue and ExCmnValue read its devices.
        /// </summary>
        public static GlobalSettings currentSettings => FastReportsContainer.CurrentSettings;
        #region FastReport
        /// <summary>
        /// The delegates the program sets on FastReportsContainer. Every property lookup here goes
        /// through them, so they must be set before a report runs.
        /// </summary>
        internal static GetPropsDelegate getProps => FastReportsContainer.GetPropsDelegate;
        internal static GetPropsTableDelegate getPropsTable => FastReportsContainer.GetPropsTableDelegate;
        internal static GetMySettingsDelegate getMySettings => FastReportsContainer.GetMySettingsDelegate;
        internal static GetSerialNumber getSerialNo => FastReportsContainer.GetSerialNumberDelegate;
        #endregion
    }
}

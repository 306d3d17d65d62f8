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

namespace ZennoDor.FastReportsExtFunctions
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
            RegistryProperty prop = d000.mmcPropFindByUniName(name);
            foreach (ElementType et in Enum.GetValues(typeof(ElementType)))
            {
                // None and Global are skipped, so an account-wide value is reached here only if
                // some other element type returns it.
                if (et == ElementType.None || et == ElementType.Global)
                    continue;
                // getProps is a static delegate that stays null until assigned, so calling this
                // before setup throws; the Prm* wrappers with try blocks turn that into their
                // default value.
                getProps(et, guid, ElementType.House, true, new[] { prop }, dt);
                if (prop.Value != null)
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
            RegistryProperty prop = d000.mmcPropFindByUniName(name);
            foreach (ElementType et in Enum.GetValues(typeof(ElementType)))
            {
                if (et == ElementType.None || et == ElementType.Global)
                    continue;
                getPropsTable(et, guid, ElementType.House, true, prop);
                if (prop.Value != null)
                    if (prop.Value is PropertyTable)
                        return (prop.Value as PropertyTable).Select(p => (PropertyTableItemFR)(p)).ToList();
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
            if (prop.Value is bool)
                return (bool)prop.Value;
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
                return prop.Value == null ? 0 : Convert.ToInt32(prop.Value);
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
                return prop.Value == null ? 0 : Convert.ToDouble(prop.Value);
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
                return prop.Value is DateTime ? (DateTime)prop.Value : DateTime.MinValue;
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
                var dt = (DateTime)prop.Value;
                return prop.Value is DateTime ? dt.TimeOfDay : TimeSpan.MinValue;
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
                return prop.Value is Color ? (Color)prop.Value : Color.Empty;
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
                return prop.Value is string ? (string)prop.Value : String.Empty;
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
                var rpbd = prop.Value as RegistryPropertyBinaryData;
                if (rpbd != null)
                {
                    using (var stream = new MemoryStream(rpbd.GetData()))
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
            if (prop.Value is bool)
                return (bool)prop.Value;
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
                return prop.Value == null ? 0 : Convert.ToInt32(prop.Value);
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
                return prop.Value == null ? 0 : Convert.ToDouble(prop.Value);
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
                return prop.Value is DateTime ? (DateTime)prop.Value : DateTime.MinValue;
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
                if (prop.Value is DateTime)
                {
                    var dtt = (DateTime)prop.Value;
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
                return prop.Value is Color ? (Color)prop.Value : Color.Empty;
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
                return prop.Value is string ? (string)prop.Value : string.Empty;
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
                if (prop.Value is RegistryPropertyBinaryData)
                {
                    using (var stream = new MemoryStream((prop.Value as RegistryPropertyBinaryData).GetData()))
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
                foreach (ElementNode en in currentSettings.Elements)
                {
                    int? ser = getSerialNo(null, en.GUID, null, null, null, ElementType.House, currentSettings.Elements, currentSettings.deviceGuids, null, null);
                    if (ser != null && ser.Value == sernum)
                    {
                        ServiceGuid = en.GUID;
                        break;
                    }
                }
                RegistryProperty prop = d000.mmcPropFindByUniName(ParamName);
                // Only the Device element type is queried here, unlike FindProp, which tries every
                // type.
                getProps(ElementType.Device, ServiceGuid, ElementType.House, true, new RegistryProperty[] { prop });
                // Convert.ToString formats numbers and dates with the current culture.
                return prop.Value == null ? string.Empty : Convert.ToString(prop.Value);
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
                var prop = d000.mmcPropFindByUniName(ParamName);
                getProps(ElementType.Device, currentSettings.Elements[0].GUID, ElementType.House, true, new RegistryProperty[] { prop });
                return prop.Value == null ? string.Empty : Convert.ToString(prop.Value);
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
            var reporter = ShellUtility.CurrentShellInfo.installedModules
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
            var reporter = ShellUtility.CurrentShellInfo.installedModules
                .FirstOrDefault(p => p.Module is IReporter);
            if (reporter != null)
            {
                var shellProvider = reporter.ShellProvider;
                foreach (Guid guid in shellProvider.GetMainGroup().GetGroupElementsList(true))
                {
                    GroupOrElementInfo info = shellProvider.GetGroupElementInfo(ElementType.Device, guid);
                    if (info != null)
                    {
                        // The name property is looked up again for each element, so every car gets
                        // its own RegistryProperty to fill.
                        RegistryProperty car = d000.mmcPropFindByUniName("ТС_Наименование");
                        shellProvider.GetProperty(ElementType.Device, guid, false, new[] { car });
                        string name = info.Name;
                        // Null when the property is unset or is not a string.
                        string description = car.Value as string;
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
            // Functions are chosen by reflection on parameter names. Renaming the name, guid,
            // sernum or dt parameters, or reordering methods, changes which methods First picks.
            MethodInfo[] miArray = typeof(FastReportsExtFunctions).GetMethods();
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "sernum"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == ""), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[1].Name == "guid"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            RegisteredObjects.AddFunction(miArray.First(p => p.GetParameters()[0].Name == "name" && p.GetParameters()[2].Name == "dt"), CAT_NAME);
            isRegistered = true;
        }

        /// <summary>
        /// Must be set before ExCarValue or ExCmnValue is called. Both read Elements from it.
        /// </summary>
        public static GlobalSettings currentSettings;
        #region FastReport
        /// <summary>
        /// These delegates are assigned from outside this class. Every property lookup here goes
        /// through them, so they must be set before a report runs.
        /// </summary>
        internal static GetPropsDelegate getProps = null;
        internal static GetPropTableDelegate getPropsTable = null;
        internal static GetMySettingsDelegate getMySettings = null;
        internal static GetSerialNoDelegate getSerialNo = null;
        #endregion
    }
}

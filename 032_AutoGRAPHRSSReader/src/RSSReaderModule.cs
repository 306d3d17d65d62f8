namespace AutoGRAPHRSSReader
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Collections;
    using System.Drawing;
    using GarraTix;

    #region Module
    /// <summary>
    /// Модуль
    /// </summary>
    [ModuleInfo("RSSReader", "Additional", "RSSReader", "RSSReader", true)]
    public class RSSReaderModule : IAutoGRAPHModule
    {
        /// <summary>
        /// Инициализация модуля сразу же после его загрузки
        /// </summary>
        public virtual void Initialize(IZennoDor shellProvider)
        {
        }

        #region IAutoGRAPHModule Members
        /// <summary>
        /// Получение объекта - настроек модуля
        /// </summary>
        /// <param name="shellProvider">IShellProvider</param>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType stype, ElementType etype)
        {
            // Only view-item settings and the module's individual settings (the feed: the host asks them at
            // Module on install, the options window shows them) get an object; every other combination falls through to null.
            switch (stype)
            {
                case SettingsType.ViewItem:
                    // A fresh ViewSettings each call, so LastCheckTime and Height start at their
                    // defaults.
                    return new IAutoGRAPHSettings[] { new ViewSettings() };

                case SettingsType.Individual:
                    // Individual settings of anything other than the module break out and return
                    // null.
                    if (etype == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModIndSettings() };
                    break;
            }

            // Null rather than an empty array signals that this module has no settings for the
            // requested type.
            return null;
        }
        /// <summary>
        /// Вызывается при закрытии Графика, после применения всех добавления/изменения/и т.п.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        /// <summary>
        /// Вызывается при закрытии Графика, перед Dispose формы
        /// </summary>
        public virtual void Close(IZennoDor shellProvider)
        {
        }
        /// <summary>
        /// Тип сторонний объект. Для передачи объекта не позволяет использовать технологию Type.ReflectionOnlyLoadFrom()
        /// </summary>
        /// <param name="classType">Type</param>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type classType)
        {
            // Null means no recommended class name is offered for any type.
            return null;
        }
        /// <summary>
        /// Проверка того, что объект SettingsObject корректен
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object newSettings, List<string> affectRecalc, Guid senderGuid)
        {
            //Авторизация не требуется

            //Текущие настройкти в таком виде актуальны
            return new SettingsValidateResult(false, newSettings);
        }

        /// <summary>
        /// Слияние обрабатываемого элемента и настроек из загружаемой формы
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string exportVersion, Dictionary<string, string> uidChange, object element, object settingsObject, ref object settings, ref object prevSettings, ref object principalSettings, ref object formulaSettings, int formulaPackIndex)
        {
        }

        /// <summary>
        /// Слияние обрабатываемого элемента и настроек из загружаемой формы
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string exportVersion, Dictionary<string, Dictionary<string, ElementImportData>> uidChange, object element, object settingsObject, ref object settings, ref object prevSettings, ref object principalSettings, ref object formulaSettings, int formulaPackIndex)
        {
        }

        /// <summary>
        /// Все настройки, которые затрагивают пересчет Индикаторов при открытии Графика
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
        {
            // An empty sequence: no setting here affects indicator recalculation when a chart
            // opens.
            yield break;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Настроки просмотра
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Описание в том виде, как оно будет показано в списке
        /// </summary>
        public string[] Descriptions
        {
            // No list description is provided for view settings.
            get { return null; }
        }

        /// <summary>
        /// Картинка для показа в списке
        /// </summary>
        public Image Image
        {
            get { return null; }
        }

        /// <summary>
        /// The time the feed was last checked; defaults to DateTime.MinValue until set.
        /// </summary>
        public DateTime LastCheckTime { get; set; }
        /// <summary>
        /// Height of the panel; zero until set.
        /// </summary>
        public int Height { get; set; }
    }

    /// <summary>
    /// Настройки вставки
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        public ModIndSettings()
        {
            // Interval between feed checks in seconds; 3600 is one hour.
            CheckInterval = 3600;
            Url = "http://4pda.ru/feed/";
            // Exact time is on by default for new indicators.
            ExactTime = true;
        }

        /// <summary>
        /// Описание в том виде, как оно будет показано в списке
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            // A single entry; the text before the bar is the title and the text after it describes
            // the settings.
            get { return new string[] { "RSS-reader|Url of resource, checking interval" }; }
        }

        public int CheckInterval { get; set; }
        public string Url { get; set; }
        public bool ExactTime { get; set; }
    }
}

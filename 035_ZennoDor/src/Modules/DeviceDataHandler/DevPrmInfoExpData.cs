/*
 * Groups device-processing data types. SharerClass1 to SharerClass8 form a single inheritance
 * chain, each class adding one int property. DevPrmInfoExpData keeps the settings objects it is
 * given and, when parameter settings are present, asks them to split their parameters into five
 * arrays. AddrSettings holds a single string value.
 */
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Root of the eight-level chain, so SharerClass8 exposes index1 through index8 at once. Every
    /// property is a plain get/set over its own private field and reads 0 until set.
    /// </summary>
    public class SharerClass1 {
        private int index1E;

        public int index1 {
            get { return index1E; }
            set { index1E = value; }
        }
    }
    /// <summary>
    /// Adds index2 to the inherited index1. Each later class adds the next index in the same way.
    /// </summary>
    public class SharerClass2 : SharerClass1 {
        private int index2E;

        public int index2 {
            get { return index2E; }
            set { index2E = value; }
        }

    }
    public class SharerClass3 : SharerClass2 {
        private int index3E;

        public int index3 {
            get { return index3E; }
            set { index3E = value; }
        }

    }
    public class SharerClass4 : SharerClass3 {
        private int index4E;

        public int index4 {
            get { return index4E; }
            set { index4E = value; }
        }

    }
    public class SharerClass5 : SharerClass4 {
        private int index5E;

        public int index5 {
            get { return index5E; }
            set { index5E = value; }
        }

    }
    public class SharerClass6 : SharerClass5 {
        private int index6E;

        public int index6 {
            get { return index6E; }
            set { index6E = value; }
        }

    }
    public class SharerClass7 : SharerClass6 {
        private int index7E;

        public int index7 {
            get { return index7E; }
            set { index7E = value; }
        }

    }
    public class SharerClass8 : SharerClass7 {
        private int index8E;

        public int index8 {
            get { return index8E; }
            set { index8E = value; }
        }

    }
    /// <summary>
    /// Keeps the settings values exactly as passed to the constructor, with no null checks, so any
    /// of them may be null.
    /// </summary>
    public class DevPrmInfoExpData
    {
        public ModComSettings modComSettings;                                           // Настройки отбора устройства обработки
        public CalcPrmsSettings calcPrmsSettings;                                       // Настройки параметров
        public TasksSettings tasksSettings;                                             // Настройки задач
        public FltrCorrSettings fltrCorrSettings;                                       // Настройки фильтрации и коррекции
        public CorrByPrmsSettings corrByPrmsSettings;                                   // Настройки коррекции по параметрам
        public TemplatesSettings templatesSettings;                                     // Настройки шаблонов
        public TrackColoringSettings trackColoringSettings;                             // Настройки раскраски треков
        public ElmDevComSettings elmDevComSettings;                                     // Настройки дополнительных (навесных) устройств связи
        /// <summary>
        /// These five arrays are only filled by the constructor's call to separateParameters. When
        /// calcPrmsSettings is null they stay null, so code that reads them must allow for null.
        /// </summary>
        public DeviceParameter[] tabularCrdIndParameters;                               // Табличные параметры, не зависящие от координат
        public DeviceParameter[] tabularCrdDepParameters;                               // Табличные параметры, зависящие от координат
        public DeviceParameter[] tabularTskDepParameters;                               // Табличные параметры, зависящие от задач
        public DeviceParameter[] tripParameters;                                        // Параметры рейсов
        public DeviceParameter[] finalParameters;                                       // Результирующие параметры

        /// <summary>
        /// Starts as an empty list, not null, and the constructor never adds to it, so other code
        /// must fill it after construction.
        /// </summary>
        public List<QuadTreeGeoFence<ElementNode>> quadTreeList = new List<QuadTreeGeoFence<ElementNode>>();      //QUADTREEгеозоны
        public DevPrmInfoExpData(ModComSettings modComSettings, CalcPrmsSettings calcPrmsSettings, TasksSettings tasksSettings, FltrCorrSettings fltrCorrSettings,
            CorrByPrmsSettings corrByPrmsSettings, TemplatesSettings templatesSettings, TrackColoringSettings trackColoringSettings, ElmDevComSettings elmDevComSettings)
        {
            this.modComSettings = modComSettings;
            this.tasksSettings = tasksSettings;
            this.calcPrmsSettings = calcPrmsSettings;
            this.fltrCorrSettings = fltrCorrSettings;
            this.corrByPrmsSettings = corrByPrmsSettings;
            this.templatesSettings = templatesSettings;
            this.trackColoringSettings = trackColoringSettings;
            this.elmDevComSettings = elmDevComSettings;

            // Only calcPrmsSettings is checked for null. The call fills the arrays as out
            // arguments in this order: coordinate-independent, coordinate-dependent,
            // task-dependent, trip, then final.
            if (calcPrmsSettings != null)
                calcPrmsSettings.separateParameters(out tabularCrdIndParameters, out tabularCrdDepParameters, out tabularTskDepParameters, out tripParameters, out finalParameters, false);
        }
    }
    /// <summary>
    /// The parameterless constructor leaves Aga2Location null. The other constructor sets it
    /// through the property setter, which stores the string without checking it.
    /// </summary>
    public sealed class AddrSettings
    {
        private string aga2LocationE;

        public AddrSettings()
        {
        }
        public AddrSettings(string Aga2Location)
        {
            this.Aga2Location = Aga2Location;
        }

        public string Aga2Location
        {
            get { return this.aga2LocationE; }
            set { this.aga2LocationE = value; }
        } //Расположение таблиц ФИАС
    }
}

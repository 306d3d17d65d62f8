/*
 * Exposes processed-area calculation to the host as a module and keeps the tractor unit list in
 * portable application settings. Initialize must run first, since it stores the shell and creates
 * the calculator that CalculateArea and CheckOutOfMemory use. Units reach the settings by two
 * paths: ImportSettings rebuilds them from flat "Unit..." records, and SetUnits writes them
 * through the shell. GetUnits reads them back for a given guid.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Threading;
using System.Linq;

using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// Модуль расчета обработанной площади
    /// </summary>
    [ModuleInfo("Processed area calculation", "", "", "ProcessedAreaCalculation", false)]
    public class ProcessedAreaCalculationModule : IAutoGRAPHModule, IProcessedAreaCalculation
    {
        #region Поля и свойства
        /// <summary>
        /// Created in Initialize as a ProcessedAreaCalculationHybrid; null until then, so
        /// calculation calls made earlier fail.
        /// </summary>
        private ProcessedAreaCalculation processedAreaCalculation;
        private IZennoDor shellProvider;
        protected IZennoDor baseShellProvider;
        #endregion

        public ProcessedAreaCalculationModule()
        {
        }

        #region IAutoGRAPHModule
        void IAutoGRAPHModule.Initialize(IZennoDor shell)
        {
            shellProvider = shell;
            processedAreaCalculation = new ProcessedAreaCalculationHybrid(shell);
        }

        /// <summary>
        /// A settings object is supplied only for portable settings of the application element;
        /// every other combination gets null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shell, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Portable && element == ElementType.Application)
            {
                return new IAutoGRAPHSettings[] { new GrpComSettings() };
            }
            return null;
        }

        /// <summary>
        /// Only application records are imported; each key starting with "Unit" (for example
        /// "Unit3") becomes one unit in the resulting array, and other keys are ignored.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType type, string version, Dictionary<string, string> record, object tgtSettings, object parent, ref object settings, ref object syncRoot, ref object syncPoint, ref object topTask, int groupId)
        {
            if (type != ElementType.Application)
            {
                return;
            }

            // Picks the first existing settings entry when settings is a non-empty array, so
            // already known units can be reused by name.
            GrpComSettings grpComSettings = settings is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])settings).Length > 0 ? ((IAutoGRAPHSettings[])settings)[0] as GrpComSettings : null;
            List<Unit> units = new List<Unit>();
            foreach (KeyValuePair<string, string> parameter in record)
            {
                if (parameter.Key.StartsWith("Unit"))
                {
                    // Each value needs at least four semicolon-separated fields: name, width,
                    // offset, sensor. For example, "Plough;12.5;0.3;S1" gives Name Plough, Width
                    // 12.5, Offset 0.3, Sensor S1 (with a dot decimal separator).
                    string[] unitInfo = parameter.Value.Split(';');
                    Unit unit = null;
                    if (grpComSettings != null && grpComSettings.Units != null)
                    {
                        foreach (var u in grpComSettings.Units)
                        {
                            // Names match without regard to case, and the first match is updated
                            // in place. If two records share a name, the same object is added
                            // twice and keeps the later record's values.
                            if (u.Name.Equals(unitInfo[0], StringComparison.OrdinalIgnoreCase))
                            {
                                unit = u;
                                unit.Width = double.Parse(unitInfo[1]);
                                unit.Offset = double.Parse(unitInfo[2]);
                                unit.Sensor = unitInfo[3];
                                break;
                            }
                        }
                    }

                    // A name with no existing match gets a new Unit built from the same four
                    // fields.
                    if (unit == null)
                    {
                        unit = new GarraTix.Unit() { Name = unitInfo[0], Width = double.Parse(unitInfo[1]), Offset = double.Parse(unitInfo[2]), Sensor = unitInfo[3] };
                    }

                    units.Add(unit);
                }
            }

            // A non-null settings value must already be an array whose first element is a
            // GrpComSettings, because the assignment below casts to both types; the new array
            // replaces the whole Units list.
            if (settings == null)
            {
                settings = new IAutoGRAPHSettings[] { new GrpComSettings() };
            }
            ((GrpComSettings)((IAutoGRAPHSettings[])settings)[0]).Units = units.ToArray();
        }

        void IAutoGRAPHModule.ImportSettings(ElementType type, string version, Dictionary<string, Dictionary<string, ElementImportData>> data, object tgtSettings, object parent, ref object settings, ref object syncRoot, ref object syncPoint, ref object topTask, int groupId)
        {
        }

        // интерфейсный метод расчета площади
        public AreaInfo CalculateArea(Guid areaId, DeviceTrack[] deviceTracks, bool areaMode, ImageFormat imageFormat, CancellationToken cancel, ReportProgress progress)
        {
            // Forwards to the calculator and adds true as the last argument, which callers of this
            // method cannot change.
            return processedAreaCalculation.CalculateArea(areaId, deviceTracks, areaMode, imageFormat, cancel, progress, true);
        }

        /// <summary>
        /// Метод получения выбранных конструктивных элементов тракторов
        /// </summary>
        public Unit[] GetUnits(Guid guid)
        {
            // Gives null when nothing is stored for the guid; a stored settings object can still
            // hold a null Units array.
            GrpComSettings caec = GetGrpComSettings(guid);

            if (caec == null)
            {
                return null;
            }

            return caec.Units;
        }

        /// <summary>
        /// Метод установки конструктивных элементов тракторов 
        /// </summary>
        public void SetUnits(Guid guid, Unit[] units)
        {
            GrpComSettings caec = GetGrpComSettings(guid);
            if (caec == null)
            {
                // With nothing stored yet, a new settings object is created so the units are saved
                // anyway.
                caec = new GrpComSettings();
            }

            caec.Units = units;
            // Saved under the same portable application scope that GetGrpComSettings reads, so
            // GetUnits returns these units.
            shellProvider.SetMySettings(new IAutoGRAPHSettings[] { caec }, SettingsType.Portable, ElementType.Application, guid);
        }

        /// <summary>
        /// Метод формировани файла привязки
        /// </summary>
        public string CreateBindingFileText(IList<BindingPoint> bindingPoints, string polygonName, System.Drawing.Size size, string filePath)
        {
            // A static call, so it works even before Initialize has created the calculator.
            return ProcessedAreaCalculation.CreateBindingFileText(bindingPoints, polygonName, size, filePath);
        }

        public bool CheckOutOfMemory()
        {
            return processedAreaCalculation.IsOutOfMemory();
        }

        private GrpComSettings GetGrpComSettings(Guid guid)
        {
            // Reads with portable inheritance and takes only the first element; an element of any
            // other type gives null.
            var settings = shellProvider.GetMySettings(SettingsType.Portable, ElementType.Application, guid, InheritType.Portable);
            if (settings == null || settings.Length < 1)
            {
                return null;
            }

            return settings[0] as GrpComSettings;
        }

        System.Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shell, object settings, List<string> paths, Guid workerId)
        {
            return new SettingsValidateResult(false, settings);
        }

        void IAutoGRAPHModule.FireChanges(IZennoDor shell, SettingsType type, ElementType elementType, PrevSettingsDelegates settingsDelegates, Guid workerId)
        {
        }

        void IAutoGRAPHModule.Close(IZennoDor shell)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid itemId)
        {
            // Yields an empty sequence: no settings of this module are reported as affecting
            // calculation.
            yield break;
        }
        #endregion
    }
}

/*
 * Checks proposed names and aliases of device parameters and passes the synchronizer's collected
 * parameters into calculation settings. checkParameterName runs a chain of checks and returns the
 * first failing message, or an empty string if all pass: ASCII-only, syntax, reserved titles,
 * prefixes and postfixes, then duplicates among the DeviceParameter entries of grpsAndPrms.
 * checkParameterAlias applies a shorter chain of the same kind to aliases. Both read the shared
 * fields designerParamsList and grpsAndPrms, and checkParameterName also reads the reserved-word
 * lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using GarraTix;
using AGIFaces = GarraTix;
using ZennoDor.Classes;


using NLog;

using System.Runtime.Loader;
using System.Text;
using GeoClasses;
using Microsoft.CodeAnalysis.Text;
using BrariNo;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerSynchronizer
    {
        /// <summary> Задает настройки расчетных параметров и параметров коррекции для сихронизируемого устуйства </summary>
        public void setSettings(CalcPrmsSettings settings, CorrByPrmsSettings corrByPrmsSettings)
        {
            // Empty collections are passed as null rather than as empty lists.
            settings.designerParamsList = designerParamsList.Count > 0 ? designerParamsList : null;
            // ToArray hands the settings a snapshot, so later edits to grpsAndPrms are not seen by
            // these settings.
            settings.parameters = grpsAndPrms.Count > 0 ? grpsAndPrms.ToArray() : null;
            settings.namedPrms = namedPrms.Count > 0 ? namedPrms.ToArray() : null;
            // Runs after the three assignments so that the valuators are built from the values
            // just set.
            settings.createValuators(loadContext, null, corrByPrmsSettings, false, null);
        }

        /// <summary> проверяет слово и возвращает сообщение об ошибке
        /// если слово содержит нелатинские символы </summary>
        public string nameHasOnlyASCIIChars(string str)
        {
            // UTF-8 uses one byte per char only for chars 0 to 127, so the counts match only for
            // pure ASCII. "Temp" gives 4 bytes for 4 chars and passes. "Темп" gives 8 bytes for 4
            // chars and returns the warning. A null str makes GetByteCount throw.
            if (Encoding.UTF8.GetByteCount(str) != str.Length)
                return str_NameASCIISymbolsWarning;
            // An empty string means the check passed; callers test the result with IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary> проверяет слово и возвращает сообщение об ошибке
        /// если слово содержит нелатинские символы </summary>
        public string aliasHasOnlyASCIIChars(string str)
        {
            // Same ASCII rule as for names, but with the alias message.
            if (Encoding.UTF8.GetByteCount(str) != str.Length)
                return str_AliasASCIISymbolsWarning;
            return string.Empty;
        }

        /// <summary>
        /// Проверяет на оригинальность имя параметра, а также на
        /// пренадлежность имени параметра запрещенному диапазону ключевых слов
        /// </summary>
        /// <param name="newName">Имя проверяемого параметра</param>
        /// <param name="list">Имя списка в котором проверяется уникальность</param>
        /// <returns>пустую строку, если параметр уникален, в противном случае
        /// возвращается строка сообщения</returns>
        public string checkParameterName(string oldName, string newName, ParamGroupType prmType, DevPrmsType list = DevPrmsType.All)
        {
            // Order matters: the first failing check decides the returned message, so a non-ASCII
            // name is never reported as reserved or duplicate.
            var err = nameHasOnlyASCIIChars(newName);
            if (!string.IsNullOrEmpty(err))
                return err;
            if (!DeviceParametersGroup.checkParameterName(newName))
                return str_InvalidParameterNameError;
            // Exact, case-sensitive match; the name is formatted into the message.
            if (reservedTitles.Any(w => w == newName))
                return string.Format(areaReservedNamesWarinig, newName);
            // Prefixes and postfixes are compared here by whole-name equality, not by StartsWith
            // or EndsWith. Display is a format string that receives Value.
            LookUpEditItem item = reservedPrefixes.FirstOrDefault(i => i.Value.Equals(newName));
            if (item != null) return string.Format(item.Display, item.Value);
            item = reservedPostfixes.FirstOrDefault(i => i.Value.Equals(newName));
            if (item != null) return string.Format(item.Display, item.Value);
            // The body does not depend on expr. The suffix test runs only if at least one
            // DigitalInput expression exists, and its result is the same on every pass.
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.DigitalInput))
            {
                item = gfReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.VirtualSensor))
            {
                item = sensorReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.AccelerationLevel))
            {
                item = levelReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.Tank))
            {
                item = tankReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.Engine))
            {
                item = engineReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            // Platform and world acceleration and gyroscope types use the same
            // levelReservedPostfixes as AccelerationLevel.
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.AccelerationPlatform))
            {
                item = levelReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.GyroscopePlatform))
            {
                item = levelReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.AccelerationPlatformWorld))
            {
                item = levelReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }
            foreach (DesignerParamExpression expr in designerParamsList.GetExpressionListByType(ParamGroupType.GyroscopePlatformWorld))
            {
                item = levelReservedPostfixes.FirstOrDefault(i => newName.EndsWith(i.Value.ToString()));
                if (item != null) return string.Format(item.Display, item.Value);
            }

            // Only DeviceParameter entries count; other items in grpsAndPrms are ignored for
            // uniqueness.
            var prms = grpsAndPrms.OfType<DeviceParameter>();
            // RS485core and Bluetooth narrow the search to parameters whose list flags contain
            // that bit. Any other value, including All, keeps every parameter.
            switch (list)
            {
                case DevPrmsType.RS485core:
                    prms = prms.Where(p => (p.list & DevPrmsType.RS485core) != 0);
                    break;

                case DevPrmsType.Bluetooth:
                    prms = prms.Where(p => (p.list & DevPrmsType.Bluetooth) != 0);
                    break;
            }
            // Engine parameters skip the plain duplicate check and are checked only through their
            // postfixed names below.
            if (prmType != ParamGroupType.Engine)
            {
                // The parameter being renamed is excluded, so keeping its own name is not a
                // duplicate. If oldName matches nothing, dp is null and any parameter already
                // named newName conflicts.
                var dp = prms.FirstOrDefault(p => p.name == oldName);
                bool cp = prms.Any(p => p != dp && p.name == newName);
                //! Если найден другой параметр кроме указанного, возвращаем сообщение
                if (cp)
                    return str_SameParameterNameError;
            }
            IEnumerable<LookUpEditItem> postfixes;
            // Selects the postfixes that this group type adds to derived parameter names; other
            // types get null and skip the loop.
            switch (prmType)
            {
                case ParamGroupType.DigitalInput:
                    postfixes = gfReservedPostfixes;
                    break;
                case ParamGroupType.VirtualSensor:
                    postfixes = sensorReservedPostfixes;
                    break;
                case ParamGroupType.AccelerationLevel:
                case ParamGroupType.AccelerationPlatform:
                case ParamGroupType.GyroscopePlatform:
                case ParamGroupType.AccelerationPlatformWorld:
                case ParamGroupType.GyroscopePlatformWorld:
                    postfixes = levelReservedPostfixes;
                    break;
                case ParamGroupType.Tank:
                    postfixes = tankReservedPostfixes;
                    break;
                case ParamGroupType.Engine:
                    postfixes = engineReservedPostfixes;
                    break;
                default:
                    postfixes = null;
                    break;
            }
            if (postfixes != null)
            {
                foreach (var pf in postfixes)
                {
                    // Example with a postfix value "_L", oldName "Fuel" and newName "Oil". The
                    // renamed parameter's own derived entry "Fuel_L" is excluded, and the check
                    // fails if another parameter is named "Oil_L". A null Value appends nothing,
                    // which compares the bare names.
                    string oldTst = oldName + pf.Value?.ToString();
                    var dpp = prms.FirstOrDefault(p => p.name == oldTst);
                    string tst = newName + pf.Value?.ToString();
                    bool cpp = prms.Any(p => p != dpp && p.name == tst);
                    if (cpp)
                        return str_SameParameterNameError;
                }

            }
            // No check failed.
            return string.Empty;
        }
        
        public string checkParameterAlias(string name, string newAlias, DevPrmsType list = DevPrmsType.All)
        {
            // An empty or null alias is accepted at once, so aliases are optional.
            if (string.IsNullOrEmpty(newAlias))
                return string.Empty;
            string err = aliasHasOnlyASCIIChars(newAlias);
            if (!string.IsNullOrEmpty(err))
                return err;
            // Aliases follow the same syntax rule as names but get their own message.
            if (!DeviceParametersGroup.checkParameterName(newAlias))
                return str_InvalidParameterAliasError;
            var prms = grpsAndPrms.OfType<DeviceParameter>();
            switch (list)
            {
                case DevPrmsType.RS485core:
                    prms = prms.Where(p => (p.list & DevPrmsType.RS485core) != 0);
                    break;

                case DevPrmsType.Bluetooth:
                    prms = prms.Where(p => (p.list & DevPrmsType.Bluetooth) != 0);
                    break;
            }
            
            // The owner is found by name, not by alias, and excluded. The alias must then be
            // unique within the filtered parameters. If no parameter has that name, dp is null and
            // every existing use of newAlias counts as a conflict.
            var dp = prms.FirstOrDefault(p => p.name == name);
            bool cp = prms.Any(p => p != dp && p.alias == newAlias);
            //! Если найден другой параметр кроме указанного, возвращаем сообщение
            if (cp)
                return str_SameParameterAliasError;
            return string.Empty;
        }
    }
}

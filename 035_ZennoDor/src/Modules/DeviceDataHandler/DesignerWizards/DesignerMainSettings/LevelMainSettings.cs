using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix;

using Newtonsoft.Json;

using ZennoDor.Classes;

using MsgPack.Serialization;

using DryIoc;


#pragma warning disable CS0612

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    //Основные настройки этапа
    public class LevelMainSettings : BasicMainSettings
    {
        private ValueOrReestrParam _MinValueVoRP;
        private ValueOrReestrParam _MaxValueVoRP;

        public LevelMainSettings()
        {
            FiltrationExpressionGuidList = new List<Guid>();
            FiltrationBaseParamFieldList = new List<string>();

            NullificationExpressionGuidList = new List<Guid>();
            NullificationBaseParamFieldList = new List<string>();
            NoiseTolerance = 1;
            tareTable = new TareTable();
        }

        public bool IsSummaryLevel { get; set; }
        public bool RemoveThrows { get; set; }
        public bool Averaging { get; set; }
        public bool ReduceNoise { get; set; }
        
        /// <summary>
        /// Список полей выражения в FiltrationExpressionGuidList отвечающих за фильтрацию/сиквенсирование этапов через "и"
        /// FiltrationExpressionGuidList и FiltrationBaseParamFieldList - итоговое условие фильтрации это FiltrationExpressionGuidList AND FiltrationBaseParamFieldList
        /// </summary>
        public List<Guid> FiltrationExpressionGuidList { get; set; }
        /// <summary>
        /// Список полей базовых параметров условия фильтрации/сиквенсирования
        /// </summary>
        public List<string> FiltrationBaseParamFieldList { get; set; }
        /// <summary>
        /// Список полей выражения отвечающих за фильтрацию/сиквенсирование этапов через "или"
        /// NullificationExpressionGuidList И NullificationBaseParamFieldList - итоговое условие null-фильтрации это NullificationExpressionGuidList OR NullificationBaseParamFieldList
        /// </summary>
        public List<Guid> NullificationExpressionGuidList { get; set; }
        /// <summary>
        /// Список полей базовых параметров условия null-фильтрации/сиквенсирования
        /// </summary>
        public List<string> NullificationBaseParamFieldList { get; set; }
        /// <summary>
        /// Отключаемая верхняя граница времени каждого цикла при фильтрации/сиквенсировании по усилию каждого цикла
        /// </summary>
        public decimal?OffUpperLimit { get; set; }
        /// <summary>
        /// Отключаемая нижняя граница времени каждого цикла при фильтрации/сиквенсировании по усилию каждого цикла
        /// </summary>
        public decimal?OffLowerLimit { get; set; }
        /// <summary>
        /// Время (сек.), предшествующее результирующему времени выполнения проверки, но не ранее переключения реле при достижении верхней заданной границы первого цикла, 
        /// исключаемое из обработки
        /// </summary>
        public decimal SkipAfterOn { get; set; }
        /// <summary>
        /// Время (сек.), предшествующее момен времени переключения реле при достижении заданного отключаемого условия сиквенсирования проверки, исключаемое из обработки
        /// </summary>
        public decimal SkipBeforeOff { get; set; }
        public decimal? _MinValue { get; set; }

        /// <summary>
        /// Минимальное усилие
        /// </summary>
        [Obsolete]
        public decimal? MinValue
        {
            get => _MinValue;
            set
            {
#pragma warning disable CS0612 // Тип или член устарел
                var tValue = _MinValue;
                if (tValue != -666m && value != -666m)
                {
                    MinValueVoRP.value = value;
                    _MinValue = -666m;
                }
#pragma warning restore CS0612 // Тип или член устарел
            }
        }

        /// <summary>
        /// Минимальное усилие
        /// </summary>
        public ValueOrReestrParam MinValueVoRP
        {
            get
            {
                return _MinValueVoRP ?? (_MinValueVoRP = new ValueOrReestrParam());
            }
            set
            {
                if (value != null) _MinValueVoRP = value;
            }
        }

        public decimal? _MaxValue { get; set; }
        /// <summary>
        /// Максимальное усилие
        /// </summary>
        [Obsolete]
        public decimal? MaxValue
        {
            get => _MaxValue;
            set
            {
#pragma warning disable CS0612 // Тип или член устарел
                var tValue = _MaxValue;
                if (tValue != -666m && value != -666m)
                {
                    MaxValueVoRP.value = value;
                    _MaxValue = -666m;
                }
#pragma warning restore CS0612 // Тип или член устарел
            }
        }

        /// <summary>
        /// Максимальное усилие
        /// </summary>
        public ValueOrReestrParam MaxValueVoRP
        {
            get
            {
                return _MaxValueVoRP ?? (_MaxValueVoRP = new ValueOrReestrParam());
            }
            set
            {
                if (value != null) _MaxValueVoRP = value;
            }
        }

        /// <summary>
        /// Удаление выбросов
        /// </summary>
        public decimal MathematicalExpectation { get; set; }
        /// <summary>
        /// Приемлемое отклонение
        /// </summary>
        public decimal AcceptableDeviation { get; set; }
        public decimal NoiseTolerance { get; set; }

        /// <summary>
        /// Таблица тарировок
        /// </summary>
        public TareTable tareTable { get; set; }
        /// <summary>
        /// Строковый параметр,  в котором указано какой параметр встречался последний раз
        /// </summary>
        public String TareRegistryName { get; set; }

        /// <summary>
        /// Текущая локаль
        /// </summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        [MessagePackIgnore]
        [JsonIgnore]
        private string locale => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        /// <summary>
        /// Сообщение верхней критической границы. Для формата сериализации SharpSerializer, простой MessagePack не может сериализовать ErrorDescription
        /// </summary>
        [JsonProperty("_UpperCriticalDescription")]
        public StoreMultiCaption UpperCriticalDescription { get; set; }

        /// <summary>
        /// Сообщение верхней критической границы. Для формата сериализации Json(в том числе MessagePack) см. UpperCriticalDescription
        /// </summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        [MessagePackIgnore]
        [JsonProperty("UpperCriticalDescription")]
        public string _UpperCriticalDescription
        {
            get
            {
                return UpperCriticalDescription != null ? UpperCriticalDescription.get(UpperCriticalDescription.IndividualCaption, locale) : "";
            }
            set
            {
                if (UpperCriticalDescription != null) UpperCriticalDescription.set(UpperCriticalDescription.IndividualCaption, value, locale);
            }
        }
        /// <summary>
        /// Верхняя критическая граница
        /// </summary>
        public decimal? UpperCriticalLimit { get; set; }
        /// <summary>
        /// Картинка " - " при выходе за верхнюю критическую границу
        /// </summary>
        public string UpperCriticalImage { get; set; }
        /// <summary>
        /// Сообщение верхней warning границы. Для формата сериализации SharpSerializer, простой MessagePack не может сериализовать описание ошибки
        /// </summary>
        [JsonProperty("_UpperWarningDescription")]
        public StoreMultiCaption UpperWarningDescription { get; set; }
        /// <summary>
        /// Сообщение верхней warning границы. Для формата сериализации Json см. UpperWarningDescription
        /// </summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        [MessagePackIgnore]
        [JsonProperty("UpperWarningDescription")]
        public string _UpperWarningDescription
        {
            get
            {
                return UpperWarningDescription != null ? UpperWarningDescription.get(UpperWarningDescription.IndividualCaption, locale) : "";
            }
            set
            {
                if (UpperWarningDescription != null) UpperWarningDescription.set(UpperWarningDescription.IndividualCaption, value, locale);
            }
        }
        /// <summary>
        /// Верхняя warning граница
        /// </summary>
        public decimal? UpperWarningLimit { get; set; }
        /// <summary>
        /// Картинка " - " при выходе за верхнюю warning границу
        /// </summary>
        public string UpperWarningImage { get; set; }
        /// <summary>
        /// Сообщение нижней warning границы. Для формата сериализации SharpSerializer, простой MessagePack не может сериализовать описание ошибки
        /// </summary>
        [JsonProperty("_LowerWarningDescription")]
        public StoreMultiCaption LowerWarningDescription { get; set; }
        /// <summary>
        /// Сообщение нижней warning границы. Для формата сериализации Json см. LowerWarningDescription
        /// </summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        [MessagePackIgnore]
        [JsonProperty("LowerWarningDescription")]
        public string _LowerWarningDescription
        {
            get
            {
                return LowerWarningDescription != null ? LowerWarningDescription.get(LowerWarningDescription.IndividualCaption, locale) : "";
            }
            set
            {
                if (LowerWarningDescription != null) LowerWarningDescription.set(LowerWarningDescription.IndividualCaption, value, locale);
            }
        }
        /// <summary>
        /// Нижняя warning граница
        /// </summary>
        public decimal? LowerWarningLimit { get; set; }
        /// <summary>
        /// Картинка " - " при выходе за нижнюю warning границу
        /// </summary>
        public string LowerWarningImage { get; set; }
        /// <summary>
        /// Сообщение нижней критической границы. Для формата сериализации SharpSerializer, простой MessagePack не может сериализовать описание ошибки
        /// </summary>
        [JsonProperty("_LowerCriticalDescription")]
        public StoreMultiCaption LowerCriticalDescription { get; set; }
        /// <summary>
        /// Сообщение нижней критической границы. Для формата сериализации Json см. LowerCriticalDescription
        /// </summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        [MessagePackIgnore]
        [JsonProperty("LowerCriticalDescription")]
        public string _LowerCriticalDescription
        {
            get
            {
                return LowerCriticalDescription != null ? LowerCriticalDescription.get(LowerCriticalDescription.IndividualCaption, locale) : "";
            }
            set
            {
                if (LowerCriticalDescription != null) LowerCriticalDescription.set(LowerCriticalDescription.IndividualCaption, value, locale);
            }
        }
        /// <summary>
        /// Нижняя критическая граница
        /// </summary>
        public decimal? LowerCriticalLimit { get; set; }
        /// <summary>
        /// Картинка " - " при выходе за нижнюю критическую границу
        /// </summary>
        public string LowerCriticalImage { get; set; }
        #region Methods
        /// <summary>
        /// Возвращает строку выражения на основе списка его составляющих ParamField и контролов в формате "х*100 >= 30 AND x<=56", где x - имя выражения
        /// </summary>
        /// <param name="ParamsList"></param>
        /// <returns></returns>
        public string GetFiltrationExpression(List<DesignerParam> ParamsList)
        {
            string Expression = string.Empty;

            foreach (var guid in FiltrationExpressionGuidList)
                if (ParamsList.GetExpressionByGuid(guid) != null)
                    Expression += "not ( " + ParamsList.GetExpressionByGuid(guid).ParamField + " ) and ";

            foreach (var testGuid in FiltrationBaseParamFieldList)
                Expression += testGuid + " and ";

            if (OffLowerLimit != null) Expression += OffLowerLimit.Value + " <= CycleEventTimeGood and ";
            if (OffUpperLimit != null) Expression += "CycleEventTimeGood < " + OffUpperLimit.Value + " and ";

            return (!string.IsNullOrEmpty(Expression)) ? Expression.Remove(Expression.Length - 5) : "";
        }
        
        /// <summary>
        /// Возвращает строку выражения на основе списка его составляющих ParamField и контролов в формате "not ( x*100 >= 30 AND x<=56) and y>100", где x - имя выражения
        /// </summary>
        /// <param name="ParamsList"></param>
        /// <returns></returns>
        public string GetNullificationExpression(List<DesignerParam> ParamsList)
        {
            string Expression = string.Empty;

            foreach (var guid in NullificationExpressionGuidList)
                if (ParamsList.GetExpressionByGuid(guid) != null)
                    Expression += "( " + ParamsList.GetExpressionByGuid(guid).ParamField + " ) or ";

            foreach (var testGuid in NullificationBaseParamFieldList)
                Expression += testGuid + " or ";

            return (!string.IsNullOrEmpty(Expression))
                ? ("not ( " + Expression.Remove(Expression.Length - 4) + " )")
                : "";
        }
        /// <inheritdoc />
        public override bool IsUsedParam(Guid guid)
        {
            return !IsSummaryLevel && (FiltrationExpressionGuidList.Any(a => a == guid)
                && NullificationExpressionGuidList.Any(a => a == guid));
        }
        /// <inheritdoc />
        public override void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            for (var i = 0; i < FiltrationExpressionGuidList.Count; i++)
            {
                var NewGuid = FindGuidForUpdate(FiltrationExpressionGuidList[i], copyParamsList, currentParamsList);
                if (NewGuid != Guid.Empty)
                    FiltrationExpressionGuidList[i] = NewGuid;
            }

            for (int i = 0; i < NullificationExpressionGuidList.Count; i++)
            {
                var newGuid = FindGuidForUpdate(NullificationExpressionGuidList[i], copyParamsList,
                    currentParamsList);
                if (newGuid != Guid.Empty)
                    NullificationExpressionGuidList[i] = newGuid;
            }
        }
        #endregion
    }
}

/*
 * Holds the settings for a tank sensor that detects level raises and lowerings, on top of the
 * shared BasicSettings. The raise and lowering sections mirror each other: each has a detection
 * type, a threshold, a tolerated reverse change stored as a sign plus an absolute value, a return
 * time, a contrast flag, limit criteria for moving and parked states, and optional extra
 * conditions. The guid-valued fields among these are what IsUsedParam reports as dependencies and
 * what UpdateGuidsAfterPaste remaps after a copy. GetExpression produces code text that looks the
 * selected source up through dsList.
 */
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.TimeSpanSelector;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Each raise field has a lowering counterpart, so a change to one section usually needs the
    /// same change in the other.
    /// </summary>
    public class TankSettings : BasicSettings
    {
        public bool IsAutocistern { get; set; } = false;
        public bool PresentDataAsFuelUp { get; set; } = false;

        public RefuelObjectType RefuelObject { get; set; }

        private ValueOrReestrParam tankVolumeVoRP;

        public ValueOrReestrParam TankVolumeVoRP
        {
            // The backing field is created on first read, so this getter never returns null.
            get { return tankVolumeVoRP ?? (tankVolumeVoRP = new ValueOrReestrParam()); }
            // Null assignments are ignored, so the previous or lazily created instance stays in
            // place.
            set { if (value != null) tankVolumeVoRP = value; }
        }

        /// <summary>
        /// Тип обнаружения подъемов
        /// </summary>
        public ChangesDetectionType TypeRaising { get; set; }

        /// <summary>
        /// Предельные значения детектирования подъемов
        /// </summary>
        public double MinimalRaising { get; set; } = 0;

        /// <summary>
        /// Допустимое обратное изменение сигнала
        /// </summary>
        [Obsolete("Use TolerantRasingSign and TolerantRasingAbsValue")]
        public int TolerantRasing
        {
            // The obsolete property always reads as 0; writing to it only converts an old signed
            // value into TolerantRasingSign and TolerantRasingAbsValue.
            get { return 0; }
            set
            {
                // A zero leaves both replacement properties untouched, so their earlier values
                // survive.
                if (value == 0)
                    return;
                // Because zero has already returned, this branch only sees positive values: 15
                // gives Positive and 15, while -15 gives Negative and 15.
                if (value >= 0)
                    TolerantRasingSign = TolerantBackChangeType.Positive;
                else
                    TolerantRasingSign = TolerantBackChangeType.Negative;
                TolerantRasingAbsValue = Math.Abs(value);
            }
        }

        public TolerantBackChangeType TolerantRasingSign { get; set; }

        /// <summary>
        /// Абсолютное значение допустимого обратного изменения сигнала
        /// </summary>
        public int TolerantRasingAbsValue { get; set; } = 0;

        /// <summary>
        /// Время, которое рассматевается, как возврат сигнала после подьема
        /// </summary>
        public int TolerantBackChangeTime { get; set; } = 600;


        /// <summary>
        /// Контрастировать значения на факте подъема
        /// </summary>
        public bool RasingContrast { get; set; } = true;

        //дополнительные условия для фиксации операции подъема

        public bool IsAdditionalLimitRaising { get; set; } = false;

        public ParamType AdditionalLimitsExpRaisingIsBaseParam { get; set; }

        /// <summary>
        /// IsUsedParam checks this guid only while IsAdditionalLimitRaising is set and TypeRaising
        /// is Excessive. UpdateGuidsAfterPaste remaps it unconditionally.
        /// </summary>
        public Guid AdditionalLimitsExpRaisingExpressionGuid { get; set; }

        public string AdditionalLimitsExpRaisingBaseParamField { get; set; }

        //критерии оценки величины подъема

        public int LimitTypeIndexInMovingRaising { get; set; } = 0;
        /// <summary>
        /// Guid.Empty is the default when no expression is chosen. IsUsedParam checks this guid
        /// whenever TypeRaising is Excessive.
        /// </summary>
        public Guid LimitTypeExprInMovingRaisingGuid { get; set; } = Guid.Empty;

        public int LimitTypeIndexOnParkRaising { get; set; } = 0;
        public Guid LimitTypeExprOnParkRaisingGuid { get; set; } = Guid.Empty;

        public int OffLimitInMovingRaising { get; set; } = 0;
        public int OnLimitInMovingRaising { get; set; } = 0;

        public int OffLimitOnParkRaising { get; set; } = 0;
        public int OnLimitOnParkRaising { get; set; } = 0;

        /// <summary>
        /// Тип обнаружения сливов
        /// </summary>
        public ChangesDetectionType TypeLowering { get; set; }

        /// <summary>
        /// Предельные значения детектирования сливов
        /// </summary>
        public double MinimalLowering { get; set; } = 0;

        /// <summary>
        /// Допустимое обратное изменение сигнала
        /// </summary>
        [Obsolete("Use TolerantLoweringSign and TolerantLoweringAbsValue")]
        public int TolerantLowering
        {
            // Mirrors TolerantRasing: reads always return 0, and writes are split into
            // TolerantLoweringSign and TolerantLoweringAbsValue.
            get { return 0; }
            set
            {
                // A zero keeps the current sign and absolute value.
                if (value == 0)
                    return;
                if (value >= 0)
                    TolerantLoweringSign = TolerantBackChangeType.Positive;
                else
                    TolerantLoweringSign = TolerantBackChangeType.Negative;
                // For example, -8 stores Negative and 8.
                TolerantLoweringAbsValue = Math.Abs(value);
            }
        }

        public TolerantBackChangeType TolerantLoweringSign { get; set; }

        /// <summary>
        /// Абсолютное значение допустимого обратного изменения сигнала
        /// </summary>
        public int TolerantLoweringAbsValue { get; set; } = 0;

        /// <summary>
        /// Время, которое рассматевается, как возврат сигнала после слива
        /// </summary>
        public int TolerantBackChangeTimeLowering { get; set; } = 600;


        /// <summary>
        /// Контрастировать значения на факте слива
        /// </summary>
        public bool LoweringContrast { get; set; } = true;

        //критерии оценки величины слива

        public int LimitTypeIndexInMovingLowering { get; set; } = 0;
        public Guid LimitTypeExprInMovingLoweringGuid { get; set; } = Guid.Empty;

        public int LimitTypeIndexOnParkLowering { get; set; } = 0;
        public Guid LimitTypeExprOnParkLoweringGuid { get; set; } = Guid.Empty;

        public int OffLimitInMovingLowering { get; set; } = 0;
        public int OnLimitInMovingLowering { get; set; } = 0;

        public int OffLimitOnParkLowering { get; set; } = 0;
        public int OnLimitOnParkLowering { get; set; } = 0;

        //дополнительные условия для фиксации операции слива

        public bool IsAdditionalLimitLowering { get; set; } = false;

        public ParamType AdditionalLimitsExpLoweringIsBaseParam { get; set; }

        /// <summary>
        /// IsUsedParam checks this guid only while IsAdditionalLimitLowering is set and
        /// TypeLowering is Excessive.
        /// </summary>
        public Guid AdditionalLimitsExpLoweringExpressionGuid { get; set; }

        public string AdditionalLimitsExpLoweringBaseParamField { get; set; }

        /// <summary>
        /// Builds a string of source code, not a value. A base parameter is referenced by field
        /// name plus a type signature; any other parameter is referenced by the ParamField of the
        /// expression found for ExpressionGuid.
        /// </summary>
        public override string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings,
            DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            // If the referenced expression is missing, the method returns an empty string here.
            // This also keeps the lookup in the final concatenation from dereferencing null.
            if (IsBaseParam != ParamType.BaseParam)
            {
                var dsParam = paramsList.GetExpressionByGuid(ExpressionGuid);
                if (dsParam == null)
                    return "";
            }

            // The bare field name is used unless a matching tank data source expression is found
            // below.
            string guidSearchParam = BaseParamField;
            if (IsBaseParam == ParamType.BaseParam)
            {
                // Takes the first tank data source expression whose ParamField equals
                // BaseParamField; if none matches, guidSearchParam stays as the plain field name.
                var expr = Extenders.GetTankDS(paramsList, baseShellProvider, null)
                    .OfType<DesignerParamExpression>()
                    .FirstOrDefault(a => a.ParamField == BaseParamField);
                if (expr != null)
                {
                    guidSearchParam = BaseParamField;
                    if (expr.prms != null)
                    {
                        // Appends a signature built from the parameter return types. With one
                        // parameter the result is Field(type1), with two it is Field(type1,
                        // type2), and with none it is Field(null). With three or more parameters
                        // nothing is appended.
                        switch (expr.prms.Count())
                        {
                            case 0:
                                guidSearchParam += "(null)";
                                break;
                            case 1:
                                guidSearchParam += "(" +
                                                   Miscellanea.GetExpression(expr.prms[0]
                                                       .returnType) +
                                                   ")";
                                break;
                            case 2:
                                guidSearchParam += "(" +
                                                   Miscellanea.GetExpression(expr.prms[0]
                                                       .returnType) + ", " +
                                                   Miscellanea.GetExpression(expr.prms[1]
                                                       .returnType) +
                                                   ")";
                                break;
                        }
                    }
                }
            }

            // A base parameter yields dsList?.GetExpressionByGuid(Field(type1)). Otherwise
            // ".ParamField" is joined directly to the found field name, so a name Level yields
            // dsList?.GetExpressionByGuid(.ParamFieldLevel).
            return "dsList?.GetExpressionByGuid(" +
                   (IsBaseParam == ParamType.BaseParam
                       ? guidSearchParam
                       : ".ParamField" + paramsList.GetExpressionByGuid(ExpressionGuid).ParamField) +
                   ")";
        }

        /// <summary>
        /// Returns true if the base settings, or any raise or lowering limit expression that
        /// applies to the current detection types, refer to the given guid.
        /// </summary>
        public override bool IsUsedParam(Guid guid)
        {
            //при поиске дополнительных зависимостей
            //требуется проходить по каждому параметру детектирования и проверять его на вхождение в guid

            bool base_ = base.IsUsedParam(guid);
            if (base_)
            {
                return true;
            }

            var rising = TypeRaising;
            switch (rising)
            {
                case ChangesDetectionType.Excessive:
                    // Because && binds tighter than ||, the additional-limit guid counts only when
                    // its flag is set. The moving and parked limit guids count whenever
                    // TypeRaising is Excessive.
                    if (IsAdditionalLimitRaising && 
                        AdditionalLimitsExpRaisingExpressionGuid == guid || 
                        (LimitTypeExprInMovingRaisingGuid == guid) || 
                        (LimitTypeExprOnParkRaisingGuid == guid))
                        return true;
                    break;
            }
            // When TypeRaising is not Excessive, its switch does nothing and control falls through
            // to the lowering check.
            switch (TypeLowering)
            {
                case ChangesDetectionType.Excessive:
                    if (IsAdditionalLimitLowering && AdditionalLimitsExpLoweringExpressionGuid == guid || 
                        (LimitTypeExprInMovingLoweringGuid == guid) ||
                        (LimitTypeExprOnParkLoweringGuid == guid))
                        return true;
                    break;
                // When lowering detection is not Excessive, none of the lowering guids are
                // examined.
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Called after pasting copied parameters so this object's guid references point at the
        /// pasted copies instead of the originals.
        /// </summary>
        public override void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList,
            List<DesignerParamExpression> currentParamsList)
        {
            // The base class remaps the shared ExpressionGuid first; the six detection guids are
            // handled below.
            base.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);

            Guid temp = Guid.Empty;

            // An empty result means no replacement was found, so the existing guid is kept. Every
            // guid is remapped regardless of detection type or flags.
            temp = FindGuidForUpdate(AdditionalLimitsExpRaisingExpressionGuid, copyParamsList,
                currentParamsList);
            if (temp != Guid.Empty)
                AdditionalLimitsExpRaisingExpressionGuid = temp;

            temp = FindGuidForUpdate(LimitTypeExprInMovingRaisingGuid, copyParamsList, currentParamsList);
            if (temp != Guid.Empty)
                LimitTypeExprInMovingRaisingGuid = temp;

            temp = FindGuidForUpdate(LimitTypeExprOnParkRaisingGuid, copyParamsList, currentParamsList);
            if (temp != Guid.Empty)
                LimitTypeExprOnParkRaisingGuid = temp;

            temp = FindGuidForUpdate(AdditionalLimitsExpLoweringExpressionGuid, copyParamsList,
                currentParamsList);
            if (temp != Guid.Empty)
                AdditionalLimitsExpLoweringExpressionGuid = temp;

            temp = FindGuidForUpdate(LimitTypeExprInMovingLoweringGuid, copyParamsList, currentParamsList);
            if (temp != Guid.Empty)
                LimitTypeExprInMovingLoweringGuid = temp;

            temp = FindGuidForUpdate(LimitTypeExprOnParkLoweringGuid, copyParamsList, currentParamsList);
            if (temp != Guid.Empty)
                LimitTypeExprOnParkLoweringGuid = temp;
        }
    }
}

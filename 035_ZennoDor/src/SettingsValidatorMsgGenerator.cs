using System;
using System.Linq;
using GarraTix;
using GarraTix.Localization;
using System.Text.RegularExpressions;

namespace ZennoDor;

/// <summary>
/// Генератор сообщений для SettingsValidator
/// </summary>
public class SettingsValidatorMsgGenerator
{
    private CommonFields _commonFields;//Поля с переводами

    /// <summary>
    /// re для замены в тексте ошибки пути до файла 
    /// </summary>
    private string _reSearchCSpath = @"(C:\\Users(.*).cs)";

    /// <summary>
    /// Конструктор SettingsValidatorMsgGenerator
    /// </summary>
    /// <param name="commonFields">Поля с переводами</param>
    public SettingsValidatorMsgGenerator(CommonFields commonFields)
    {
        _commonFields = commonFields;
    }

    #region Путь к ошибке не известен, единичные догадки

    /// <summary>
    /// Проверка свойства: свойство с неверным типом/нет свойства
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="description">локализованное название параметра, в котором свойство</param>
    /// <param name="needType">нужный тип свойства</param>
    public SettingsValidatorMessage MsgPropIncorrectType(ValidatorMessageType type, string expressionTitle, RegistryProperty prop, StoreMultiCaption description, PropType needType)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}: {4}.\r\n{5}: {6}.\r\n{7}: {8}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Type,
            PropTypeDescription(prop.type),
            _commonFields.SettingsValidator_NeededType,
            PropTypeDescription(needType))
            );
    }

    /// <summary>
    /// Проверка свойства: не заполнены значения свойства
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="description">локализованное название параметра, в котором свойство</param>
    /// <param name="needType">нужный тип свойства</param>
    public SettingsValidatorMessage MsgPropEmptyValue(ValidatorMessageType type, string expressionTitle, RegistryProperty prop, StoreMultiCaption description, PropType needType)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}: {4}.\r\n{5}: {6}.\r\n{7}",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Type,
            PropTypeDescription(prop.type),
            _commonFields.SettingsValidator_EmptyValues)
            );
    }

    /// <summary>
    /// Проверка свойства: свойство отсутствует
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="description">локализованное название параметра, в котором свойство</param>
    /// <param name="needType">нужный тип свойства</param>
    public SettingsValidatorMessage MsgPropNotExist(ValidatorMessageType type, string expressionTitle, RegistryProperty prop, StoreMultiCaption description, PropType needType)
    {
return new SettingsValidatorMessage(
    svLevel: SettingsValidatorLevel.ERROR,
    type,
    string.Format(
    "{0}: {1}.\r\n{2}{3}: {4}.\r\n{5}: {6}.\r\n{7}.",
    _commonFields.SettingsValidator_Parameter,
    description,
    expressionTitle,
    _commonFields.SettingsValidator_Property,
    prop.name,
    _commonFields.SettingsValidator_Type, 
    PropTypeDescription(needType), 
    _commonFields.SettingsValidator_NotExist));
    }


    /// <summary>
    /// Проверка свойства: в таблице свойств отсутствует запись для указанного периода
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="description">локализованное название параметра, в котором свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="entry">запись таблицы свойства</param>
    public SettingsValidatorMessage MsgPropNodeNotExist(ValidatorMessageType type, string expressionTitle, StoreMultiCaption description, RegistryProperty prop, PropertyTableItem entry)
    {

        if (entry.startDT == null && entry.endDT == null &&
            (!(prop.value is PropertyTable table) || table.Entries.Length <= 1))
            return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}: {4}.\r\n{5}: {6}.\r\n{7}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Value,
            entry.value,
            _commonFields.SettingsValidator_ElementNotExist));
        else
            return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}: {4}.\r\n{5}: {6}.\r\n{7}: {8}.\r\n{9}: {10}.\r\n{11}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Value,
            entry.value,
            _commonFields.SettingsValidator_StartDT,
            entry.startDT == null ? "-" : entry.startDT.ToString(),
            _commonFields.SettingsValidator_EndDT,
            entry.endDT == null ? "-" : entry.endDT.ToString(),
            _commonFields.SettingsValidator_ElementNotExist));
    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="caption">локализованное название классов, в котором проверяется параметр</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgNotExistPrmOrProp(ValidatorMessageType type, string caption, string prmName)
    {
        return new SettingsValidatorMessage(
        svLevel: SettingsValidatorLevel.ERROR,
        type,
        string.Format("{0}.\r\n{1} {2} {3}: {4}. {5}",
            caption,
            _commonFields.SettingsValidator_TabularParameter,
            _commonFields.SettingsValidator_Or,
            _commonFields.SettingsValidator_Property,
            prmName,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка свойства: свойство имеет не допустимый тип функции
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="caption">локализованное название классов, в котором проверяется свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="needType">допустимый тип свойства</param>
    public SettingsValidatorMessage MsgPropInvalidReturnType(ValidatorMessageType type, string caption, RegistryProperty prop, PropType needType)
    {
        return new SettingsValidatorMessage(
        svLevel: SettingsValidatorLevel.ERROR,
        type,
        string.Format("{0}.\r\n{1}: {2}.\r\n{3}: {4}.\r\n{5}: {6}.",
            caption,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Type,
            PropTypeDescription(prop.type),
            _commonFields.SettingsValidator_NeededType,
            PropTypeDescription(needType)));
    }

    /// <summary>
    /// Проверка свойства: значение свойства  вышло за допустимые пределы 
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="prop">проверяемое свойство</param>
    /// <param name="description">локализованное название параметра, в котором свойство</param>
    /// <param name="value">значение свойства</param>
    /// <param name="baseMemberPrm">описание проверяемого параметра с допустимыми пределами</param>
    /// <param name="entry">запись таблицы свойства</param>
    public SettingsValidatorMessage MsgPropValueOutOfRange(ValidatorMessageType type, string expressionTitle, RegistryProperty prop, StoreMultiCaption description, double value, AGBaseMemberPrm baseMemberPrm, PropertyTableItem entry)
    {
        if (entry.startDT == null && entry.endDT == null &&
            (!(prop.value is PropertyTable table) || table.Entries.Length <= 1))
            return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}.\r\n{4}: {5}.\r\n{6}: {7}.\r\n{8}: {9}",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            baseMemberPrm.title,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Value,
            value,           
            _commonFields.SettingsValidator_OutOfRange,
            baseMemberPrm.rangeInfo));
        else
            return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}{3}.\r\n{4}: {5}.\r\n{6}: {7}.\r\n{8}: {9}.\r\n{10}: {11}.\r\n{12}: {13}",
            _commonFields.SettingsValidator_Parameter,
            description,
            expressionTitle,
            baseMemberPrm.title,
            _commonFields.SettingsValidator_Property,
            prop.name,
            _commonFields.SettingsValidator_Value,
            value,
            _commonFields.SettingsValidator_StartDT,
            entry.startDT == null? "-": entry.startDT.ToString(),
            _commonFields.SettingsValidator_EndDT,
            entry.endDT == null ? "-" : entry.endDT.ToString(),
            _commonFields.SettingsValidator_OutOfRange,
            baseMemberPrm.rangeInfo));
    }

    /// <summary>
    /// Проверка параметра: ошибки в функции параметра
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя параметра</param>
    /// <param name="title">заголовок параметра</param>
    /// <param name="message">текст ошибки</param>
    public SettingsValidatorMessage MsgPrmCompileError(ValidatorMessageType type, string prmName, string title, string message)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0}[{1}]: {2}", prmName, title,
            Regex.Replace(message, _reSearchCSpath, string.Empty)));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип выходного параметра
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="imageProp">изображение проверяемого параметра </param>
    public SettingsValidatorMessage MsgPrmInvalidRetTypeWithLine(ValidatorMessageType type, int i, ElementImageProps imageProp)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}.\r\n{4}",
            _commonFields.SettingsValidator_Line,
            i + 1,
            _commonFields.SettingsValidator_Parameter,
            imageProp.parameter,
            _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип выходного итерируемого параметра
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">проверяемый параметр </param>
    public SettingsValidatorMessage MsgPrmInvalidRetType(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0}: {1}.\r\n{2}",
            _commonFields.SettingsValidator_TabularOrFinalParameter,
            prmName,
            _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип выходного итерируемого параметра
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="prmName">проверяемый параметр </param>
    public SettingsValidatorMessage MsgPrmInvalidRetTypeWithLine(ValidatorMessageType type, int i, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}.\r\n{4}",
            _commonFields.SettingsValidator_Line,
            i + 1,
            _commonFields.SettingsValidator_TabularOrFinalParameter,
            prmName,
            _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип параметра на входе
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">проверяемый параметр </param>
    public SettingsValidatorMessage MsgPrmInvalidReturnType(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0}: {1}.\r\n{2}",
            _commonFields.SettingsValidator_TabularCrdIndParameter,
            prmName,
            _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgNotExistPrm(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0}: {1}. {2}",
            _commonFields.SettingsValidator_TabularCrdIndParameter,
            prmName,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: отсутствует табличный параметр\параметр отчета
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя отсутствующего табличного параметра\ параметра отчета</param>
    public SettingsValidatorMessage MsgNotExistTabularPrm(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0}: {1}. {2}",
            _commonFields.SettingsValidator_TabularOrFinalParameter,
            prmName,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgNotExistPrmWithLine(ValidatorMessageType type, int i, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}. {4}",
            _commonFields.SettingsValidator_Line,
            i + 1,
            _commonFields.SettingsValidator_TabularOrFinalParameter,
            prmName,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="imageProp">изображение проверяемого параметра </param>
    public SettingsValidatorMessage MsgNotExistPrmWithLine(ValidatorMessageType type, int i, ElementImageProps imageProp)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}. {4}",
            _commonFields.SettingsValidator_Line,
            i + 1,
            _commonFields.SettingsValidator_Parameter,
            imageProp.parameter,            
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: в  параметре отсутствуют выдаваемые статусы \\ признаки
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgTabularPrmNoStatuses(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(            
            svLevel: SettingsValidatorLevel.ERROR,
            type,string.Format("{0}: {1}. {2}", 
                _commonFields.SettingsValidator_TabularOrFinalParameter,
                prmName,
                _commonFields.SettingsValidator_NotHasStatuses));
    }

    /// <summary>
    /// Проверка  элемента: отсутствует элемент в репозитории
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="Guid">Идентификатор элемента репозитория</param>
    /// <param name="description">локализованное название элемента</param>
    public SettingsValidatorMessage MsgDesignerPrmNotExist(ValidatorMessageType type, Guid Guid, StoreMultiCaption description)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\nGuid: {2}.\r\n{3} {4}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            Guid,            
            _commonFields.SettingsValidator_Parameter,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: в параметре отсутствуют выдаваемые статусы \\ признаки
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgPrmNoStatuses(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,string.Format("{0}: {1}. {2}", 
                _commonFields.SettingsValidator_TabularCrdIndParameter,
                prmName,
                _commonFields.SettingsValidator_NotHasStatuses));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип параметра на входе
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="prmName">проверяемый параметр </param>
    public SettingsValidatorMessage MsgPrmInvalidReturnType(ValidatorMessageType type, int i, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}.\r\n{4}",
                _commonFields.SettingsValidator_Line,
                i + 1,
                _commonFields.SettingsValidator_TabularCrdIndParameter,
                prmName,
                _commonFields.SettingsValidator_InvalidreturnType));

    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="i">номер проверяемого параметра</param>
    /// <param name="prmName">имя параметра</param>
    public SettingsValidatorMessage MsgNotExistPrm(ValidatorMessageType type, int i, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format("{0} {1}. {2}: {3}. {4}",
                _commonFields.SettingsValidator_Line,
                i + 1,
                _commonFields.SettingsValidator_TabularCrdIndParameter,
                prmName,
                _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка геозоны: геозона \ геополигон \ геоточка отсутствует
    /// </summary>
    /// <param name="gf">идентификатор геозоны\геополигона\геоточки</param>
    public SettingsValidatorMessage MsgPrmNoStatuses(Guid gf)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_CRDINDICATOR_OUTSTATUSES,
            string.Format("{0}: {1}. {2}", 
                _commonFields.SettingsValidator_Geofence, 
                gf,
                _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: запрещенный итерируемый тип выходного параметра
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="caption">описание проверяемого класса</param>
    /// <param name="prmName">имя проверяемого параметра</param>
    public SettingsValidatorMessage MsgTabularPrmInvalidReturnType(ValidatorMessageType type, string caption, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type, 
            string.Format("{0}: {1}: {2}. {3}",
                caption,
                _commonFields.SettingsValidator_TabularParameter,
                prmName,
                _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка настроек:  в настройках содержится несуществующий элемент
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="settingsName">полное \ краткое название настроек, к которым отностся параметр</param>
    /// <param name="description">локализованное название параметра, описывающего данные</param>
    public SettingsValidatorMessage MsgPrmNotExist(ValidatorMessageType type, string settingsName, string description)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1} {2}. {3}.",
            settingsName,
            _commonFields.SettingsValidator_Parameter,
            description,
            _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка свойства: узел отсутствует в репозитории
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="gfGuid">Guid узла</param>
    /// <param name="description">локализованное название параметра, описывающего данные узел</param>
    public SettingsValidatorMessage MsgNodeNotExist(ValidatorMessageType type, Guid gfGuid, StoreMultiCaption description)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.\r\nGuid: {2}.\r\n{3}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            gfGuid,
            _commonFields.SettingsValidator_ElementNotExist)
            );
    }

    /// <summary>
    /// Проверка параметра: узел отсутствует в репозитории
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="settingsName">полное \ краткое название настроек, к которым отностся параметр</param>
    /// <param name="gfGuid">Guid узла</param>
    /// <param name="description">локализованное название параметра, описывающего данные узел</param>
    public SettingsValidatorMessage MsgNodeNotExist(ValidatorMessageType type, string settingsName, Guid gfGuid, string description)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}.{2}.\r\nGuid: {3}.\r\n{4}.",
            settingsName,
            _commonFields.SettingsValidator_Parameter,
            description,
            gfGuid,
            _commonFields.SettingsValidator_ElementNotExist)
            );
    }

    /// <summary>
    /// Проверка параметра: узел не задан
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="description">локализованное название параметра, описывающего данные узел</param>
    public SettingsValidatorMessage MsgNodeNotSet(ValidatorMessageType type, StoreMultiCaption description)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.WARNING,
            type,
            string.Format(
            "{0}: {1}.\r\n{2}.",
            _commonFields.SettingsValidator_Parameter,
            description,
            _commonFields.SettingsValidator_ElementsNotSet)
        );
    }

    /// <summary>
    /// Проверка свойства: в свойста не задано значение
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="expressionTitle">заголовок параметра, в котором находится свойство</param>
    /// <param name="description">локализованное название параметра, описывающего данные узел</param>
    public SettingsValidatorMessage MsgNotSetProperty(ValidatorMessageType type, string expressionTitle, StoreMultiCaption description)
    {
        return new SettingsValidatorMessage(
               svLevel: SettingsValidatorLevel.WARNING,
               type,
               string.Format(
               "{0}: {1}.{2}{3}",
               _commonFields.SettingsValidator_Parameter,
               description,
               Environment.NewLine,
               expressionTitle + _commonFields.SettingsValidator_NotSetPropertyValue)
           );
    }

    /// <summary>
    /// Проверка настроек: в плане отсутствует геозона
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="settingsName">полное \ краткое название настроек, к которым отностся параметр</param>
    /// <param name="gfGuid">Guid геозоны</param>
    public SettingsValidatorMessage MsgNodeInStepNotExist(ValidatorMessageType type, string settingsName, Guid gfGuid)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            string.Format(
            "{0}: {1}: {2}.\r\n{3}.",
            settingsName,
            _commonFields.SettingsValidator_Geofence,
            gfGuid,
            _commonFields.SettingsValidator_ElementNotExist)
        );
    }

    /// <summary>
    /// Проверка настроек: отсутствует разделение рейсов по площади
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="caption">описание проверяемого класса</param>
    public SettingsValidatorMessage MsgNoTripSharerByArea(ValidatorMessageType type, string caption)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            type,
            caption + Environment.NewLine + _commonFields.SettingsValidator_NoAreaSharer           
        );
    }

    /// <summary>
    /// Проверка свойства:  значение свойства prop больше значения свойства prop2
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    /// <param name="val1">Значение проверяемого свойства</param>
    /// <param name="prop2">Свойство для сравнения</param>
    /// <param name="val2">Значение свойства для сравнения</param>
    public SettingsValidatorMessage MsgPropLargerThenProp2(SettingsValidatorLevel level, RegistryProperty prop, decimal val1, RegistryProperty prop2, decimal val2)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
        string.Format("Значение {0} {1}: {2}, {3}: {4} {5}: {6}.",
            prop.name, _commonFields.SettingsValidator_Value, val1, _commonFields.SettingsValidator_LargerThan, prop2.name, _commonFields.SettingsValidator_Value, val2
                ));
    }
    

    /// <summary>
    /// Проверка свойства: имя свойства пустая строка
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    public SettingsValidatorMessage MsgIncorrectName(SettingsValidatorLevel level, RegistryProperty prop)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
        _commonFields.SettingsValidator_EmptyNullName + Environment.NewLine);
    }


    /// <summary>
    /// Проверка свойства:  неверный тип свойства
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    public SettingsValidatorMessage MsgIncorrectType(SettingsValidatorLevel level, RegistryProperty prop, PropType needType)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
        string.Format("{0}.{4}{2}: {1}.{5}{3}: {6}",
            prop.name, PropTypeDescription(prop.type),
            _commonFields.SettingsValidator_Type,
            _commonFields.SettingsValidator_NeededType,
            Environment.NewLine, Environment.NewLine, PropTypeDescription(needType)));
    }

    /// <summary>
    /// Проверка свойства: проверка неотрицательности единственного свойства
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    public SettingsValidatorMessage MsgNonNegative(SettingsValidatorLevel level, RegistryProperty prop)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
        string.Format("{0}.{3}{1}: {2}{3}{4}",
            prop.name, _commonFields.SettingsValidator_Value, prop.value, (Environment.NewLine),
            _commonFields.SettingsValidator_NeedNonNegative));
    }


    /// <summary>
    /// Проверка свойства: проверка неотрицательности  свойства в таблицу параметров
    /// </summary>
    public SettingsValidatorMessage MsgNonNegative(SettingsValidatorLevel level, RegistryProperty prop, PropertyTableItem entry)
    {
        if (entry.startDT == null && entry.endDT == null &&
    (!(prop.value is PropertyTable table) || table.Entries.Length <= 1))
            return new SettingsValidatorMessage(
            svLevel: level,
            svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
             string.Format("{0}.{3}{1}: {2}{3}{4}",
            prop.name, _commonFields.SettingsValidator_Value, entry.value, (Environment.NewLine),
            _commonFields.SettingsValidator_NeedNonNegative));
        else
            return new SettingsValidatorMessage(
            svLevel: level,
            svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
            string.Format("{0}.{3}{1}: {2}{3}{4}:   {5}{3}{6}:   {7}{3}{8}",
            prop.name, _commonFields.SettingsValidator_Value, entry.value, (Environment.NewLine),
            _commonFields.SettingsValidator_StartDT,
            entry.startDT == null ? "-" : entry.startDT.ToString(),
            _commonFields.SettingsValidator_EndDT,
            entry.endDT == null ? "-" : entry.endDT.ToString(),

            _commonFields.SettingsValidator_NeedNonNegative));
    }

    /// <summary>
    /// Проверка свойства: проверка положительности единственного свойства
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    public SettingsValidatorMessage MsgPositive(SettingsValidatorLevel level, RegistryProperty prop)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL,
        string.Format("{0}.{3}{1}: {2}{3}{4}",
            prop.name, _commonFields.SettingsValidator_Value, prop.value, (Environment.NewLine),
            _commonFields.SettingsValidator_NeedPositive));
    }

    /// <summary>
    /// Проверка свойства: проверка положительности  свойства в таблицу параметров
    /// </summary>
    public SettingsValidatorMessage MsgPositive(SettingsValidatorLevel level, RegistryProperty prop, PropertyTableItem entry)
    {
        if (entry.startDT == null && entry.endDT == null &&
    (!(prop.value is PropertyTable table) || table.Entries.Length <= 1))
            return new SettingsValidatorMessage(
            svLevel: level,
            svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
             string.Format("{0}.{3}{1}: {2}{3}{4}",
            prop.name, _commonFields.SettingsValidator_Value, entry.value, (Environment.NewLine),
            _commonFields.SettingsValidator_NeedPositive));
        else
            return new SettingsValidatorMessage(
            svLevel: level,
            svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
            string.Format("{0}.{3}{1}: {2}{3}{4}:   {5}{3}{6}:   {7}{3}{8}",
            prop.name, _commonFields.SettingsValidator_Value, entry.value, (Environment.NewLine),
            _commonFields.SettingsValidator_StartDT,
            entry.startDT == null ? "-" : entry.startDT.ToString(),
            _commonFields.SettingsValidator_EndDT,
            entry.endDT == null ? "-" : entry.endDT.ToString(),

            _commonFields.SettingsValidator_NeedPositive));
    }

    /// <summary>
    /// Проверка свойства: свойство не существует
    /// </summary>
    /// <param name="prop">Проверяемое свойство</param>
    public SettingsValidatorMessage MsgNotExist(SettingsValidatorLevel level, RegistryProperty prop)
    {
        return new SettingsValidatorMessage(
        svLevel: level,
        svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
        string.Format("{0}{3}{1}: {2}{3}{4}.",
            prop.name, _commonFields.SettingsValidator_Value, prop.value, (Environment.NewLine),
            _commonFields.SettingsValidator_ElementNotExist
            ));
    }

    ///<summary>
    ///Проверка свойства: элемент из таблицы параметров не существует
    ///</summary>
    public SettingsValidatorMessage MsgNotExist(SettingsValidatorLevel level, RegistryProperty prop, PropertyTableItem entry)
    {
        if (entry.startDT == null && entry.endDT == null &&
    (!(prop.value is PropertyTable table) || table.Entries.Length <= 1))
            return new SettingsValidatorMessage(
            svLevel: level,
            svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
            string.Format("{0}.{4}{1}: {2}.{4}{5}: {3}.{4}{6} ",
           prop.name, _commonFields.SettingsValidator_Type, PropTypeDescription(prop.type), entry.value, Environment.NewLine,
           _commonFields.SettingsValidator_Value, _commonFields.SettingsValidator_ElementNotExist));
        else
            return new SettingsValidatorMessage(
               svLevel: level,
               svType: ValidatorMessageType.ALL, //Не проверяется. Всегда ошибка. Убираем warning
               string.Format("{0}.{7}{1}: {2}.{7}{3}: {4}.{7}{5}:   {6}.{7}{8}:   {9}.{7}{10} ",
               prop.name, 
               _commonFields.SettingsValidator_Type,
               PropTypeDescription(prop.type), 
               _commonFields.SettingsValidator_Value,
               entry.value, 
               _commonFields.SettingsValidator_StartDT,
               entry.startDT == null ? "-" : entry.startDT.ToString(),
               Environment.NewLine,

                _commonFields.SettingsValidator_EndDT,
                entry.endDT == null ? "-" : entry.endDT.ToString(),

                _commonFields.SettingsValidator_ElementNotExist));
    }



    /// <summary>
    /// Проверка параметра: в табличном параметре отсутствуют выдаваемые статусы \ признаки
    /// </summary>
    /// <param name="caption1">локализованное название класса, в котором проверяется параметр</param>
    /// <param name="caption2">локализованное название свойства, в котором проверяется параметр</param>
    /// <param name="caption3">имя проверяемого параметра</param>
    /// <param name="prmName">имя табличного параметра</param>
    public SettingsValidatorMessage MsgPrmNoStatuses(String caption1, String caption2,
        String caption3, String prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}: {4}. {5}",
                caption1,
                caption2,
                caption3,
                _commonFields.SettingsValidator_TabularParameter,
                prmName,
                _commonFields.SettingsValidator_NotHasStatuses));
    }

    /// <summary>
    /// Проверка свойства: Отсутствует выбор способа задания площади нарушения
    /// </summary>
    public SettingsValidatorMessage MsgSetAreaOption(String caption1, String caption2, String caption3)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}", caption1, caption2, caption3, _commonFields.SettingsValidator_AreaCaclOption));
    }

    /// <summary>
    /// Проверка свойства: параметр не задан
    /// </summary>
    public SettingsValidatorMessage MsgNotSetPrm(String caption1, String caption2, String caption3)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.WARNING,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}", caption1, caption2, caption3, _commonFields.SettingsValidator_ParameterNotSet));
    }

    /// <summary>
    /// Проверка параметра: отсутствует параметр \ свойство с указанным именем
    /// </summary>
    /// <param name="caption1">локализованное название класса, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption2">локализованное название свойства, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption3">имя отсутствующего параметра</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgNotExistPrmOrProp(String caption1, String caption2,
        String caption3, String prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3} {4} {5}: {6} {7}",
                caption1,
                caption2,
                caption3,
                _commonFields.SettingsValidator_TabularParameter,
                _commonFields.SettingsValidator_Or,
                _commonFields.SettingsValidator_Property,
                prmName,
                _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка параметра: запрещенный тип выходного табличного параметра
    /// </summary>
    /// <param name="caption1">локализованное название класса, в котором проверяется параметр</param>
    /// <param name="caption2">локализованное название свойства, в котором проверяется параметр</param>
    /// <param name="caption3">имя проверяемого параметра</param>
    /// <param name="prmName">имя табличного параметра</param>
    public SettingsValidatorMessage MsgPrmInvalidReturnType(String caption1, String caption2,
        String caption3, String prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}: {4} {5}",
                caption1,
                caption2,
                caption3,
                _commonFields.SettingsValidator_TabularParameter,
                prmName,
                _commonFields.SettingsValidator_InvalidreturnType));
    }

    /// <summary>
    /// Проверка параметра: табличный параметр не существует
    /// </summary>
    /// <param name="caption1">локализованное название класса, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption2">локализованное название свойства, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption3">имя отсутствующего параметра</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgNotExistPrm(String caption1, String caption2,
        String caption3, String prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}: {4} {5}",
                caption1,
                caption2,
                caption3,
                _commonFields.SettingsValidator_TabularParameter,
                prmName,
                _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка свойства: нет узла в репозитории
    /// </summary>
    /// <param name="caption1">локализованное название класса, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption2">локализованное название свойства, в котором проверяется отсутствующий параметр</param>
    /// <param name="caption3">имя отсутствующего параметра</param>
    /// <param name="gf">Guid узла</param>
    public SettingsValidatorMessage MsgNotExistGF(String caption1, String caption2,
        String caption3, Guid gf)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.ERROR,
            svType: ValidatorMessageType.CHECK_VIOLATIONS,
            String.Format("{0} {1} {2} {3}: {4} {5}",
                caption1,
                caption2,
                caption3,
                _commonFields.SettingsValidator_Geofence,
                gf,
                _commonFields.SettingsValidator_NotExist));
    }

    /// <summary>
    /// Проверка свойства: имеющиеся параметры задают вычислительно сложную функцию
    /// </summary>
    /// <param name="type">типом сообщения: выбрасывается исключение или только warning</param>
    /// <param name="prmName">имя отсутствующего параметра \ свойства</param>
    public SettingsValidatorMessage MsgWarnDifficultCalculation(ValidatorMessageType type, string prmName)
    {
        return new SettingsValidatorMessage(
            svLevel: SettingsValidatorLevel.WARNING,
            svType: type,
            string.Format("{0}: {1}.\r\n{2}",
                _commonFields.SettingsValidator_Parameter,
                prmName, "Параметры настроек задают трудновычислимую функцию."));
    }


    #endregion

    #region helpers

    string PropTypeDescription(PropType a)
    {
        if (a == PropType.UNKNOWN)
            return "неопределено";
        return _commonFields.RepositoryTypeGridColumnItems.ToList()[(int)a].Display;
    }

    #endregion
}

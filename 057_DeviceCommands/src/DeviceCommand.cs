/*
 * Describes device commands as plain data. A DeviceCommand carries its kind, an identifier from
 * DeviceCommandType, display texts, a format string and an array of DeviceCommandParameter
 * entries, each with a value type, optional bounds, a value and a label. The types hold no logic:
 * whatever builds or deserializes the command list fills them, and the enums supply the fixed
 * vocabularies those fields draw from.
 */
using System;

namespace DeviceCommands
{
    public class DeviceCommand
    {
        /// <summary>
        /// Kind marks the command as Get, Set or Control. Since no enum values are assigned, Get is
        /// 0 and is also what a new instance holds until Kind is set.
        /// </summary>
        public DeviceCommandKind Kind { get; set; }
        /// <summary>
        /// ID is a DeviceCommandType member, so the number it stores or serializes to depends on
        /// that member's position in the enum.
        /// </summary>
        public DeviceCommandType ID { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public string FromFW { get; set; }
        public string Format { get; set; }

        /// <summary>
        /// Parameters has no initializer, so it is null until assigned; code that walks it must
        /// handle null as well as an empty array.
        /// </summary>
        public DeviceCommandParameter[] Parameters { get; set; } 
    }

    public class DeviceCommandParameter
    {
        /// <summary>
        /// Type says how the string in Value is meant to be read; None is 0 and therefore the
        /// default for a new parameter.
        /// </summary>
        public DeviceCommandParameterType Type { get; set; }
        /// <summary>
        /// Min and Max are nullable so a missing bound differs from a bound of 0. Nothing here
        /// checks that Min &lt;= Max or applies the bounds to Value, which stays a string even for
        /// Int parameters.
        /// </summary>
        public int? Min { get; set; }
        public int? Max { get; set; }
        /// <summary>
        /// Value and Label start as null, the same as an unset string property, so consumers must
        /// treat null as no value rather than as empty text.
        /// </summary>
        public string Value { get; set; } = null;
        public string Label { get; set; } = null;
    }

    public enum DeviceCommandKind
    {
        Get,
        Set,
        Control,
    }
    public enum DeviceCommandParameterType
    {
        None,
        String,
        Int,
        Radio
    }
    /// <summary>
    /// Members have no explicit numbers, so each takes its position counting from GET = 0.
    /// Inserting, removing or reordering a member shifts every later value and breaks anything
    /// stored or sent as a number, so new members belong at the end. Many members come in pairs
    /// where a name with a leading G directly precedes the same name without it.
    /// </summary>
    public enum DeviceCommandType
    {
        GET,
        GCHANGE,
        GVERSION,
        GIMEI,
        GACCELERATE,
        GGSMSTAGE,
        GICCD,
        DATASEND,
        GWIFISTAGE,
        GALIAS,
        ALIAS,
        GTELNUM,
        TELNUM,
        GAPNFULL,
        APNFULL,
        GPIN,
        PIN,
        GPERIODSEND,
        PERIODSEND,
        GAPNROAMING,
        APNROAMING,
        GROAMINGMODE,
        ROAMINGMODE,
        GPERIODROAMING,
        PERIODROAMING,
        GSIM2TELNUM,
        SIM2TELNUM,
        GSIM2PIN,
        SIM2PIN,
        GSIM2PERIODSEND,
        SIM2PERIODSEND,
        GSIM2APNFULL,
        SIM2APNFULL,
        GSIM2APNROAMING,
        SIM2APNROAMING,
        GSIM2ROAMINGMODE,
        SIM2ROAMINGMODE,
        GSIM2PERIODROAMING,
        SIM2PERIODROAMING,
        MESSAGE,
        GPERIODWR,
        PERIODWR,
        GMODEWR,
        MODEWR,
        GADAPTIVESENS,
        ADAPTIVESENS,
        GMODE1,
        MODE1,
        GMODEWIDE,
        MODEWIDE,
        GMODETN,
        MODETN,
        GFULLONLINE,
        FULLONLINE,
        GDISTANCE,
        DISTANCE,
        GP285,
        P285,
        GCOMPACT,
        COMPACT,
        GMOUT,
        MOUT,
        SOUT,
        PULSE,
        GARMIN,
        NAVITEL,
        USSD,        
        RESET,
        GWIFISSID,
        WIFISSID,
        GWIFIKEY,
        WIFIKEY,
        GWIFIPERIODSEND,
        WIFIPERIODSEND,
        GWIFICONF,
        WIFICONF,
        GTID,
        TID,
        GALARM,
        ALARM,
        GIP,
        IP,
        GMAINDOMAIN,
        MAINDOMAIN,
        GPORT,
        PORT,
        GMAINTRANSPORT,
        MAINTRANSPORT,
        GRESIP,
        RESIP,
        GRESDOMAIN,
        RESDOMAIN,
        GRESPORT,
        RESPORT,
        GSSL,
        SSL,
        GPARALLELIP,
        PARALLELIP,
        GPARALLELPORT,
        PARALLELPORT,
        GPARALLELDOMAIN,
        PARALLELDOMAIN,
        GPARALLELTRANSPORT,
        PARALLELTRANSPORT,
        GSIMHOME,
        SIMHOME,
        GSIMPRIORITY,
        SIM1PRIORITY,
        GSIMSELECTMODE,
        SIMSELECTMODE,
        GMOTION,
        MOTION,
        GTELUP,
        TELUP,
        GTELSMS,
        TELSMS,
        GRINGOUT,
        RINGOUT,
        GMICAMP,
        MICAMP,
        GDYNAMP,
        DYNAMP,
        GINALIAS,
        INALIAS,
        GPERIODCOUNT12,
        PERIODCOUNT12,
        GINPFLAGS,
        INPFLAGS,
        GMODEAD,
        MODEAD,
        GALEVEL,
        ALEVEL,
        GPERIODUSR,
        PERIODUSR,
        GMODEANALOG,
        MODEANALOG,
        GPOROG,
        POROG,
        GPERIODANALOG,
        PERIODANALOG,
        GEVENTALIAS,
        EVENTALIAS,
        GEVENTFLAGS,
        EVENTFLAGS,
        GEVENTTELNUM,
        EVENTTELNUM,
        GSPEEDFLAGS,
        SPEEDFLAGS,
        GSPEEDPOROG,
        SPEEDPOROG,
        GACCELFLAGS,
        ACCELFLAGS,
        GACCELPOROG,
        ACCELPOROG,
        GCPALIAS,
        CPALIAS,
        GCPTELNUM,
        CPTELNUM,
        GCONTROLPOINT,
        CONTROLPOINT,
        GRADIUS,
        RADIUS,
        GCONTROLFLAGS,
        CONTROLFLAGS,
        GDPALIAS,
        DPALIAS,
        GDPOINT,
        DPOINT,
        GDPTELNUM,
        DPTELNUM,
        GDPRADIUS,
        DPRADIUS,
        GDPFLAGS,
        DPFLAGS,
        GGLONASSMODE,
        GLONASSMODE,
        GONLYBUTTON,
        ONLYBUTTON,
        GIBUTTADDR,
        IBUTTADDR,
        GIBUTTOUT,
        IBUTTOUT,
        GRFIDMASK,
        RFIDMASK,
        GIBUTTMODE,
        IBUTTMODE,
        GONLYTEMP,
        ONLYTEMP,
        GTEMPADDR,
        TEMPADDR,
        GTEMPPERIOD,
        TEMPPERIOD,
        GTEMPFROMADDR,
        GLLSADDR,
        LLSADDR,
        GLLSPERIOD,
        LLSPERIOD,
        /// <summary>
        /// A C# identifier cannot begin with a digit, so these two names carry a leading
        /// underscore, and their ToString() text starts with it.
        /// </summary>
        _G485SPEED,
        _485SPEED,
        GLLSWIDE,
        LLSWIDE,
        GAGHIP,
        AGHIP,
        GPPADDR,
        PPADDR,
        GPPPERIOD,
        PPPERIOD,
        GRASHPERIOD,
        RASHPERIOD,
        GRASHFLAGS,
        RASHFLAGS,
        S485,
        DISPLAY,
        GPPIRMA,
        PPIRMA,
        GAPCOUT485,
        APCOUT485,
        GMODBUSTEMP1,
        MODBUSTEMP1,
        GMODBUSID,
        MODBUSID,
        GMODBUSFORMAT,
        MODBUSFORMAT,
        GMODBUSLSA,
        MODBUSLSA,
        GMODBUSLSAPERIOD,
        MODBUSLSAPERIOD,
        GMODBUSSENCONF,
        MODBUSSENCONF,
        GMODBUSSENPERIOD,
        MODBUSSENPERIOD,
        CAMERASET,
        GCAMERACONFIG,
        CAMERACONFIG,
        GRS232MOD,
        RS232MOD,
        GRS232SPEED,
        RS232SPEED,
        GCANCOMMON,
        CANCOMMON,
        GСANFUEL,
        СANFUEL,
        GCANNEW,
        CANNEW,
        GCANECONOMY,
        CANECONOMY,
        GCANALL,
        CANALL,
        GCANACTIVE,
        CANACTIVE,
        GCANPERIOD,
        CANPERIOD,
        GRPMFILTER,
        RPMFILTER,
        GCANADD,
        CANADD,
        GCANWEIGHT,
        CANWEIGHT,
        GCANDM2,
        GVIN,
        GVCH,
        GCIN,
        GCANFF,
        GCANNOVA,
        CANNOVA,
        GTUNECAN,
        TUNECAN,
        GCANSPEED,
        CANSPEED,
        GCANTUNEMAIN,
        CANTUNEMAIN,
        GCANTUNECOMMON,
        CANTUNECOMMON,
        GCANTUNEBOOL,
        CANTUNEBOOL,
        GCANTUNEOTHER,
        CANTUNEOTHER,
        GCANIRMA,
        CANIRMA,
        GSUPERPASSWORD,
        SUPERPASSWORD,
        ENTERSPASSWORD,
        PASSWORD,
        UNLOCK,
        GNOMOVEOUTSET,
        NOMOVEOUTSET,
        GNOSENDSMS,
        NOSENDSMS,
        GTELAKN,
        TELAKN,
        GSPEEDOUT,
        SPEEDOUT,
        GSMSFORMAT,
        SMSFORMAT,
        FWUPDATE,
        EXTERNPARAM,
        GSDDEBUG,
        SDDEBUG,
        //новая конфигурация
        CGET, //команда на начало сеанса нового конфигуратора
        SET, //команда на запись одного параметра по id
        CHG, //запись по id - анаолог set
        SMODE, //режим логгирования
        SCOUNT, //период логгирования

        SIN, //установка входов
        SAIN, //установка выходов
        SANI, //установка ания

        GANI,  //запрос настроек АНИ
        
        PCL, //запрос настроек протокола GNSS

        GCONF1, //запрос первого пакета конфигурации (номера телефонов)
        GCONF2, //запрос второго пакета конфигурации (passwd, ip серверов...)
        GCONF3, //запрос третьего пакета конниигурации (сетевые настройки, а также настройки для wifi)
        GCONF4, //запрос четвертого пакета конфигурации (очень общие настройки)
    }

}

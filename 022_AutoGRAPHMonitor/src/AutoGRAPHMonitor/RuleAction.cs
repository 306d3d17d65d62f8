using System;
using System.Linq;
using MsgPack.Serialization;
using GarraTix.Extenders;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Общий класс для сериализации действий
    /// </summary>
    public class RuleAction
    {
        /// <summary>
        /// These are the separators used to split recipient lists. Changing this array changes how
        /// every channel's list is parsed.
        /// </summary>
        public static readonly char[] SPLITTER = new char[] { ',', ' ', ';' };

        /// <summary>
        /// Вывод в "Журнал уведомлений"
        /// </summary>
        public bool IsJournal { get; set; }
        /// <summary>
        /// Небольшое всплывающее окошко (при наведении мыши на значок в системном трее)
        /// </summary>
        [Obsolete()]
        public bool IsPopup { get; set; }
        /// <summary>
        /// Всплывающее уведомление в левом нижнем углу экрана
        /// </summary>
        public bool IsPush { get; set; }
        /// <summary>
        /// Severity для пуша и попапа
        /// </summary>
        public int PopupSeverity { get; set; }
        /// <summary>
        /// Отправка почты
        /// </summary>
        public bool IsMail { get; set; }
        /// <summary>
        /// Адрес почты, на который отправляется уведомление
        /// </summary>
        public string Mail { get; set; }
        /// <summary>
        /// Отправка сообщения в ICQ
        /// </summary>
        public bool IsICQ { get; set; }
        /// <summary>
        /// Номер ICQ, на который отправляется уведомление
        /// </summary>
        public string ICQ { get; set; }
        /// <summary>
        /// Отправка сообщения в Jabber
        /// </summary>
        public bool IsJabber { get; set; }
        /// <summary>
        /// Адрес Jabber, на который отправляется уведомление
        /// </summary>
        public string Jabber { get; set; }
        /// <summary>
        /// Отправка SMS
        /// </summary>
        public bool IsSMS { get; set; }
        /// <summary>
        /// Номер телефона, на который отправляется уведомление
        /// </summary>
        public string SMS { get; set; }
        /// <summary>
        /// Отправка сообщения в Telegram
        /// </summary>
        public bool IsTelegram { get; set; }
        /// <summary>
        /// Имя аккаунта в Telegram, на который отправляется уведомление
        /// </summary>
        public string Telegram { get; set; }
        /// <summary>
        /// Отправка сообщения в Skype
        /// </summary>
        [Obsolete()]
        public bool IsSkype { get; set; }
        /// <summary>
        /// Имя аккаунта в Skype, на который отправляется уведомление
        /// </summary>
        [Obsolete()]
        public string Skype { get; set; }
        /// <summary>
        /// Отправка сообщения в Facebook
        /// </summary>
        [Obsolete()]
        public bool IsFacebook { get; set; }
        /// <summary>
        /// Имя Facebook-аккаунта, на который отправляется уведомление
        /// </summary>
        [Obsolete()]
        public string Facebook { get; set; }
        /// <summary>
        /// Отправка сообщения в Viber
        /// </summary>
        public bool IsViber { get; set; }
        /// <summary>
        /// Номер телефона, на который отправляется уведомление в Viber
        /// </summary>
        public string Viber { get; set; }
        /// <summary>
        /// Отправка сообщения в Viber-бота
        /// </summary>
        public bool IsViberBot { get; set; }
        /// <summary>
        /// Номер телефона, на который отправляется уведомление в Viber-бота
        /// </summary>
        public string ViberBot { get; set; }
        /// <summary>
        /// Отправка сообщения в Whatsapp
        /// </summary>
        public bool IsWhatsapp { get; set; }
        /// <summary>
        /// Номер телефона, на который отправляется уведомление в Whatsapp
        /// </summary>
        public string Whatsapp { get; set; }
        /// <summary>
        /// Отправка сообщения в LINE
        /// </summary>
        [Obsolete()]
        public bool IsLINE { get; set; }
        /// <summary>
        /// Имя аккаунта в LINE, на который отправляется уведомление
        /// </summary>
        [Obsolete()]
        public string LINE { get; set; }
        /// <summary>
        /// Необходимость создания файла
        /// </summary>
        public bool IsFile { get; set; }
        /// <summary>
        /// Тип действия с файлом
        /// </summary>
        public int FileAction { get; set; }
        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Необходимость обращения к веб-сервису
        /// </summary>
        public bool IsWS { get; set; }
        /// <summary>
        /// Ссылка на веб-сервис (WSDL указывать полностью)
        /// </summary>
        public string WSUrl { get; set; }
        /// <summary>
        /// Тип данных, передаваемых через POST к веб-сервису 
        /// 0 - text/xml
        /// 1 - application/json
        /// 2 - HTML-форма
        /// </summary>
        public int WSDataType { get; set; }
        /// <summary>
        /// Метод, которым будут передаваться данные в веб-сервис 
        /// 0 - POST
        /// 1 - GET
        /// </summary>
        public int WSMethod { get; set; }
        /// <summary>
        /// Проигрывание звука
        /// </summary>
        public bool IsPlaySound { get; set; }
        /// <summary>
        /// 'Default' или название звукового файла, расположенного в директории Sounds
        /// </summary>
        public string PlaySoundValue { get; set; }
        /// <summary>
        /// Необходимость в запуске независимого правила
        /// </summary>
        public bool IsLinkedToRule { get; set; }
        /// <summary>
        /// ID запускаемого независимого правила
        /// </summary>
        public Guid LinkToRule { get; set; }
        /// <summary>
        /// Статус состояния родительского правила для выполнения дочернего
        /// </summary>
        public int LinkRuleToState { get; set; }
        /// <summary>
        /// Действие над параметрами по защите от дребезга
        /// </summary>
        public int AppDataAction { get; set; }
        /// <summary>
        /// ID параметра по защите от дребезга
        /// </summary>
        public int? AppID { get; set; }
        /// <summary>
        /// Имя параметра в соответствии с разделом [StabilizeParams] конфигурационного файла
        /// </summary>
        public string AppDataName { get; set; }
        /// <summary>
        /// Необходимость в результате выполнения действия передавать данные в подпрограмму
        /// </summary>
        public bool IsAppData { get; set; }
        /// <summary>
        /// Интервал времени, в течение которого переход на состояние ALARM или WARNING не должен вызывать повторного срабатывания правила
        /// (задержка на восстановление)
        /// </summary>
        public DateTime IgnorePeriod { get; set; }
        /// <summary>
        /// Шаблон отправляемого сообщения
        /// </summary>
        public string MessageTemplate { get; set; }
        /// <summary>
        /// Шаблон темы сообщения для e-mail
        /// </summary>
        public string SubjectTemplate { get; set; }

        /// <summary>
        /// The parsed lists and validity flags below are excluded from MessagePack serialization.
        /// After deserialization they are null or false until ValidateActions runs.
        /// </summary>
        [MessagePackIgnore]
        public string[] Mails;
        [MessagePackIgnore]
        public string[] Jabbers;
        [MessagePackIgnore]
        public string[] SMSs;
        [MessagePackIgnore]
        public string[] ICQs;
        [MessagePackIgnore]
        public string[] Telegrams;
        [MessagePackIgnore]
        public string[] Skypes;
        [MessagePackIgnore]
        public string[] Vibers;
        [MessagePackIgnore]
        public string[] ViberBots;
        [MessagePackIgnore]
        public string[] Whatsapps;
        [MessagePackIgnore]
        public bool IsValidMail;
        [MessagePackIgnore]
        public bool IsValidJabber;
        [MessagePackIgnore]
        public bool IsValidSMS;
        [MessagePackIgnore]
        public bool IsValidICQ;
        [MessagePackIgnore]
        public bool IsValidTelegram;
        [MessagePackIgnore]
        public bool IsValidSkype;
        [MessagePackIgnore]
        public bool IsValidViber;
        [MessagePackIgnore]
        public bool IsValidViberBot;
        [MessagePackIgnore]
        public bool IsValidWhatsapp;


        //Данное значение устанавливается при вызове <see cref="AutoGRAPHMonitor.RuleAction.ValidateActions"/>
        public bool ActionValidated;

        /// <summary>
        /// This rebuilds every ignored recipient array and IsValid flag from the current string
        /// properties. Call it again after changing any recipient string, because the derived
        /// fields are not updated on their own.
        /// </summary>
        public void ValidateActions()
        {
            (Mails, IsValidMail) = FunctionValidateActions(Mail, StringExtenders.IsValidEmail);
            (Jabbers, IsValidJabber) = FunctionValidateActions(Jabber, StringExtenders.IsValidJabber);
            (SMSs, IsValidSMS) = FunctionValidateActions(SMS, StringExtenders.IsValidPhone);
            (ICQs, IsValidICQ) = FunctionValidateActions(ICQ, StringExtenders.IsValidICQ);
            (Telegrams, IsValidTelegram) = FunctionValidateActions(Telegram, StringExtenders.IsValidTelegram);
            // Skype is never parsed, whatever the Skype property holds. Its list is always empty
            // and the channel is always invalid.
            Skypes = new string[0];
            IsValidSkype = false;
            (Vibers, IsValidViber) = FunctionValidateActions(Viber, StringExtenders.IsValidPhone);
            (ViberBots, IsValidViberBot) = FunctionValidateActions(ViberBot, StringExtenders.IsValidViberBot);
            (Whatsapps, IsValidWhatsapp) = FunctionValidateActions(Whatsapp, StringExtenders.IsValidPhone);

            // This is set only after every list has been rebuilt, so the flag being true means all
            // derived arrays are non-null. It is never reset to false here.
            ActionValidated = true;
        }

        /// <summary>
        /// Each entry is kept if it is a parameter placeholder or if it passes the channel-specific
        /// check t. This lets a placeholder pass even when it would fail the address check.
        /// </summary>
        private (string[], bool) FunctionValidateActions(string s, Func<string, bool> t)
        {
            var r = (s ?? "")
                    .Split(SPLITTER, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .Where(x => x.IsValidParameterReplacement() || t(x))
                    .ToArray();
            // The channel counts as valid only if at least one entry survives the filter, so an
            // empty or fully invalid list gives an empty array and false. Duplicates are kept.
            return (r, r.Any());
        }

        /// <summary>
        /// This always returns an empty string, so logs or debug views show no content for an
        /// action.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }
}

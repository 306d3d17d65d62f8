/*
 * Form model for a rule's actions. Each messaging channel has an on flag, a target text and a
 * language, and there are extra fields for a file action, a web service call, a sound and app
 * data. ToActions turns the form into an MRuleAction and filters each messaging channel's targets
 * through a validator. The internal constructor fills the form back from an MRuleAction. Values
 * read back can differ from what was entered, because filtering drops targets and disabled app
 * data is cleared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GarraTix.Extenders;
using DBLayer;
using System.Linq;
using AutoGRAPHMonitor;

namespace Map.Extensions.Models
{
    public class MRuleActionEditModel
    {
        public bool onICQ { get; set; }
        public string ICQs { get; set; }
        public string LangICQ { get; set; }

        public bool onMail { get; set; }
        public string Mails { get; set; }
        public string LangMail { get; set; }

        public bool onSMS { get; set; }
        public string SMSs { get; set; }
        public string LangSMS { get; set; }

        public bool onJabber { get; set; }
        public string Jabbers { get; set; }
        public string LangJabber { get; set; }

        public bool onSkype { get; set; }
        public string Skypes { get; set; }
        public string LangSkype { get; set; }

        public bool onTelegram { get; set; }
        public string Telegrams { get; set; }
        public string LangTelegram { get; set; }

        public bool onFacebook { get; set; }
        public string Facebooks { get; set; }
        public string LangFacebook { get; set; }

        public bool onViber { get; set; }
        public string Vibers { get; set; }
        public string LangViber { get; set; }

        public bool onViberBot { get; set; }
        public string ViberBots { get; set; }
        public string LangViberBot { get; set; }

        public bool onWhatsapp { get; set; }
        public string Whatsapps { get; set; }
        public string LangWhatsapp { get; set; }

        public bool File { get; set; }
        public string FileValue { get; set; }
        public int FileOperation { get; set; }

        public bool WS { get; set; }
        public string WSURL { get; set; }
        public int WSMethod { get; set; }
        public int WSDataType { get; set; }
        public string LangWS { get; set; }

        public bool Link { get; set; }
        public int? LinkID { get; set; }
        public int LinkState { get; set; }

        public bool PlaySound { get; set; }
        public string PlaySoundValue { get; set; }

        public bool AppState { get; set; }
        public string AppDataName { get; set; }
        public int? AppID { get; set; }
        public int AppDataOperation { get; set; }

        /// <summary>
        /// Builds ten channel entries; a null language becomes "default". File and web service
        /// texts pass unfiltered with language "default". The int fields are cast to enums, and
        /// such a cast does not check whether the value is defined.
        /// </summary>
        public MRuleAction ToActions(bool putToJournal)
        {
            MRuleAction result = new MRuleAction
            {
                Items = new System.Collections.Generic.Dictionary<NotifyType, MRuleActionItem>
                {
                    [NotifyType.Mail] = new MRuleActionItem(LangMail ?? "default",  filter(this.Mails,    StringExtenders.IsValidEmail),  this.onMail),
                    [NotifyType.Jabber] = new MRuleActionItem(LangJabber ?? "default",  filter(this.Jabbers,  StringExtenders.IsValidJabber), this.onJabber),
                    [NotifyType.SMS] = new MRuleActionItem(LangSMS ?? "default",  filter(this.SMSs,     StringExtenders.IsValidPhone),  this.onSMS),
                    [NotifyType.Skype] = new MRuleActionItem(LangSkype ?? "default",  filter(this.Skypes,   StringExtenders.IsValidSkype),  this.onSkype),
                    [NotifyType.Telegram] = new MRuleActionItem(LangTelegram ?? "default",  filter(this.Telegrams, StringExtenders.IsValidTelegram),  this.onTelegram),
                    [NotifyType.Viber] = new MRuleActionItem(LangViber ?? "default",  filter(this.Vibers, StringExtenders.IsValidPhone),  this.onViber),
                    [NotifyType.ViberBot] = new MRuleActionItem(LangViberBot ?? "default",  filter(this.ViberBots, StringExtenders.IsValidViberBot),  this.onViberBot),
                    [NotifyType.Whatsapp] = new MRuleActionItem(LangWhatsapp ?? "default",  filter(this.Whatsapps, StringExtenders.IsValidPhone),  this.onWhatsapp),
                    [NotifyType.FileAction] = new MRuleActionItem("default",  this.FileValue,  this.File),
                    [NotifyType.WebService] = new MRuleActionItem("default", this.WSURL,    this.WS),
                },
                Journal = putToJournal,
                DataType = (MRuleWSDataType)this.WSDataType,
                Method = (MRuleWSMethod)this.WSMethod,
                Operation = (MRuleActionFile)this.FileOperation,
                SoundFile = this.PlaySoundValue ?? "",
                SoundState = this.PlaySound,
            };
            // App name and ID are kept only when AppState is set, and an ID of 0 is stored as
            // null. So AppState true with AppID 0 saves a null ID, and the constructor then reads
            // AppState back as false. AppDataOperation is copied whatever AppState is.
            result.AppDataName = AppState ? (AppDataName ?? "") : "";
            result.AppDataOperation = (MRuleActionData)AppDataOperation;
            result.AppID = AppState ? ((AppID ?? 0) == 0 ? null : AppID) : null;
            return result;

            // Splits the source on RuleAction.SPLITTER, dropping empty pieces. It keeps a piece
            // that passes the channel validator or IsValidPropertyName and joins the kept pieces
            // with ",", whatever the splitter is. A null source gives "".
            string filter(string src, Func<string, bool> validator)
            {
                return
                    string.Join(",", ((src ?? "").Split(RuleAction.SPLITTER, StringSplitOptions.RemoveEmptyEntries)
                        .Where(p => validator(p) || p.IsValidPropertyName()))
                        .ToArray()) ?? "";
            }
        }
        /// <summary>
        /// Marked as an error, so calling it from code fails to compile. Reflection-based
        /// deserializers can still call it.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MRuleActionEditModel()
        {
        }
        /// <summary>
        /// Messaging channels are read through the action indexer, while the web service entry is
        /// read from Items directly. Channel texts are copied as they are, but WSURL, the sound
        /// file and the app name are turned from null into "".
        /// </summary>
        internal MRuleActionEditModel(MRuleAction action)
        {
            var MailItem = action[NotifyType.Mail];
            Mails = MailItem.Text;
            onMail = MailItem.State;
            LangMail = MailItem.Lang;

            ICQs = "";
            onICQ = false;
            LangICQ = "default";

            var JabberItem = action[NotifyType.Jabber];
            Jabbers = JabberItem.Text;
            onJabber = JabberItem.State;
            LangJabber = JabberItem.Lang;

            var SMSItem = action[NotifyType.SMS];
            SMSs = SMSItem.Text;
            onSMS = SMSItem.State;
            LangSMS = SMSItem.Lang;

            var SkypeItem = action[NotifyType.Skype];
            Skypes = SkypeItem.Text;
            onSkype = SkypeItem.State;
            LangSkype = SkypeItem.Lang;

            var TelegramItem = action[NotifyType.Telegram];
            Telegrams = TelegramItem.Text;
            onTelegram = TelegramItem.State;
            LangTelegram = TelegramItem.Lang;

            Facebooks = "";
            onFacebook = false;
            LangFacebook = "default";

            var ViberItem = action[NotifyType.Viber];
            Vibers = ViberItem.Text;
            onViber = ViberItem.State;
            LangViber = ViberItem.Lang;

            var ViberBot = action[NotifyType.ViberBot];
            ViberBots = ViberBot.Text;
            onViberBot = ViberBot.State;
            LangViberBot = ViberBot.Lang;

            var WhatsappItem = action[NotifyType.Whatsapp];
            Whatsapps = WhatsappItem.Text;
            onWhatsapp = WhatsappItem.State;
            LangWhatsapp = WhatsappItem.Lang;

            WS = action.Items[NotifyType.WebService].State;
            WSDataType = (int)action.DataType;
            WSMethod = (int)action.Method;
            WSURL = action.Items[NotifyType.WebService].Text ?? "";

            FileOperation = (int)action.Operation;
            File = action[NotifyType.FileAction].State;
            FileValue = action[NotifyType.FileAction].Text;

            PlaySound = action.SoundState;
            PlaySoundValue = action.SoundFile ?? "";
            // AppState is true only when AppID is non-null, which matches ToActions storing null
            // when the app is off or the ID is 0.
            AppState = action.AppID != null;
            AppID = action.AppID;
            AppDataOperation = (int)action.AppDataOperation;
            AppDataName = action.AppDataName ?? "";
        }
    }
}

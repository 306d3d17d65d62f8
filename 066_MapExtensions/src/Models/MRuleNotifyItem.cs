/*
 * Holds one user's notification settings for a rule: a flag and a matching V-prefixed string for
 * each channel, plus the user's names and language. ToRuleUserNotify turns the flags into a
 * NotifyType mask for MRuleUserNotify. ToString lists the enabled channels with their strings.
 */
using DBLayer;
using System.Collections.Generic;

namespace Map.Extensions.Models
{
    public class MRuleNotifyItem
    {
        public int ID { get; set; }
        public bool IsOnline { get; set; }

        public bool Popup { get; set; }
        public bool Push { get; set; }
        public bool Mail { get; set; }
        public bool ICQ { get; set; }
        public bool Jabber { get; set; }
        public bool Skype { get; set; }
        public bool SMS { get; set; }
        public bool Telegram { get; set; }
        public bool Facebook { get; set; }
        public bool Viber { get; set; }
        public bool ViberBot { get; set; }
        public bool Whatsapp { get; set; }

        public string VPopup { get; set; }
        public string VPush { get; set; }
        public string VMail { get; set; }
        public string VICQ { get; set; }
        public string VJabber { get; set; }
        public string VSkype { get; set; }
        public string VSMS { get; set; }
        public string VTelegram { get; set; }
        public string VFacebook { get; set; }
        public string VViber { get; set; }
        public string VViberBot { get; set; }
        public string VWhatsapp { get; set; }

        public string UserName { get; set; }
        public string Login { get; set; }
        public string Lang { get; set; }

        /// <summary>
        /// Only ID, Lang and the channel mask are copied; the V strings, names and IsOnline are
        /// left out. Each true flag ORs in its NotifyType bit, so Popup and Mail true give
        /// NotifyType.Popup | NotifyType.Mail, and no flags give 0.
        /// </summary>
        public MRuleUserNotify ToRuleUserNotify()
        {
            var res = new MRuleUserNotify() { ID = ID };

            res.Channels = (Popup ? NotifyType.Popup : 0)
                         | (Push ? NotifyType.Push : 0)
                         | (Mail ? NotifyType.Mail : 0)
                         | (Jabber ? NotifyType.Jabber : 0)
                         | (Skype ? NotifyType.Skype : 0)
                         | (SMS ? NotifyType.SMS : 0)
                         | (Telegram ? NotifyType.Telegram : 0)
                         | (Viber ? NotifyType.Viber : 0)
                         | (ViberBot ? NotifyType.ViberBot : 0)
                         | (Whatsapp ? NotifyType.Whatsapp : 0);

            res.Lang = Lang;
            return res;
        }

        /// <summary>
        /// Example: ID 5, Login "op", Popup with VPopup "x" and SMS with VSMS "y" give "[5]: op,
        /// Popup=x,SMS=y". With no channel enabled, the text ends after "op, ".
        /// </summary>
        public override string ToString()
        {
            var lst = new List<string>();

            if (Popup)
                lst.Add("Popup=" + VPopup);
            if (Push)
                lst.Add("Push=" + VPush);
            if (Mail)
                lst.Add("Mail=" + VMail);
            if (Jabber)
                lst.Add("Jabber=" + VJabber);
            if (Skype)
                lst.Add("Skype=" + VSkype);
            if (SMS)
                lst.Add("SMS=" + VSMS);
            if (Telegram)
                lst.Add("Telegram=" + VTelegram);
            if (Viber)
                lst.Add("Viber=" + VViber);
            if (ViberBot)
                lst.Add("ViberBot=" + VViberBot);
            if (Whatsapp)
                lst.Add("Whatsapp=" + VWhatsapp);

            return "[" + ID + "]: " + Login + ", " + string.Join(",", lst);
        }
    }
}

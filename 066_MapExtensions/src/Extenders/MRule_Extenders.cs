/*
 * Builds one notification row per user, combining the user's per-channel values, online presence
 * and the channels chosen in the matching notify entry. Rows follow the users array, so notify
 * entries whose ID matches no user are ignored.
 */
using DBLayer;
using Map.Extensions.Models;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Extenders
{
    public static class MRule_Extenders
    {
        public static MRuleNotifyItem[] Convert(this MRuleUserNotify[] items, DBUser[] users, Dictionary<int, Models.OnlineUser> usersOnline, bool empty = false) => users.Select(p =>
            {
                // The V fields take each user's per-channel value from Action. Popup and Push
                // always show a dash, and ICQ and Facebook are blank.
                var action = p.Action;
                var ret = new MRuleNotifyItem()
                {
                    ID = p.ID,
                    Login = p.Login ?? "",
                    UserName = p.FIO,
                    IsOnline = usersOnline.ContainsKey(p.ID),
                    VPopup = "-",
                    VPush = "-",
                    VMail = action[NotifyType.Mail],
                    VICQ = "",
                    VJabber = action[NotifyType.Jabber],
                    VTelegram = action[NotifyType.Telegram],
                    VFacebook = "",
                    VViber = action[NotifyType.Viber],
                    VViberBot = action[NotifyType.ViberBot],
                    VWhatsapp = action[NotifyType.Whatsapp],
                    VSMS = action[NotifyType.SMS],
                    VSkype = action[NotifyType.Skype]
                };

                // Entries match on ID and the first match wins, found by a linear search for each
                // user. Each channel flag is read from the entry's Channels bitmask.
                var notify = items.FirstOrDefault(u => u.ID == p.ID);
                // Users without an entry keep every channel false and get Lang set to default.
                if (notify != null)
                {
                    ret.Mail = notify.Channels.HasFlag(NotifyType.Mail);
                    ret.Jabber = notify.Channels.HasFlag(NotifyType.Jabber);
                    ret.Telegram = notify.Channels.HasFlag(NotifyType.Telegram);
                    ret.Skype = notify.Channels.HasFlag(NotifyType.Skype);
                    ret.SMS = notify.Channels.HasFlag(NotifyType.SMS);
                    ret.Viber = notify.Channels.HasFlag(NotifyType.Viber);
                    ret.ViberBot = notify.Channels.HasFlag(NotifyType.ViberBot);
                    ret.Whatsapp = notify.Channels.HasFlag(NotifyType.Whatsapp);
                    ret.Popup = notify.Channels.HasFlag(NotifyType.Popup);
                    ret.Push = notify.Channels.HasFlag(NotifyType.Push);
                    ret.Lang = notify.Lang;
                }
                else
                    ret.Lang = "default";

                return ret;
            }).ToArray();
    }
}

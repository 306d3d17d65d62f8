/*
 * Enumerates message delivery channels and the result codes of a send attempt.
 */
using IxdeLin;
using System;
using System.Net.Http;
using System.Net.Mail;

namespace IxdeLin
{
    public enum ChannelType
    {
        Test,
        Telegram,
        SMTP,
        SMS,
        ICQ,
        /// <summary>
        /// Obsolete members stay in place so the implicit numeric values of later members, such as
        /// ViberBot, do not shift.
        /// </summary>
        [Obsolete]
        Skype,
        [Obsolete]
        Facebook,
        WebChat,
        Jabber,
        Viber,
        Whatsapp,
        [Obsolete]
        TextToSpeech, // не исп
        ViberBot,
    }

    public enum SendResult
    {
        /// <summary>
        /// New is 0 while every other result starts at 100, so a default-initialized result reads
        /// as New.
        /// </summary>
        New = 0,
        OK = 100,
        UnknownTarget = 101,
        CantConnect = 102,
        OverlimitDropped = 103,
        AccessDenied = 104,
    }
}

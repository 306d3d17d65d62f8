using System.Runtime.CompilerServices;

// The tests send mail through the internal mail senders.
[assembly: InternalsVisibleTo("Tests")]
// 071's messenger and push channels send through MailSenderMGS.
[assembly: InternalsVisibleTo("071_WebMapRSNET")]

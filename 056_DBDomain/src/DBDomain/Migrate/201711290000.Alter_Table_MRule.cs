/*
 * Two forward-only migrations replace the per-channel action columns of MRule, and the contact
 * columns of Users, with one JSON Action column each. The first adds MRule.Action. In a branch for
 * the running database it reads every rule through DBMRule1129, builds an MRuleAction from the old
 * columns and writes it back as JSON. It then adds Users.Action and fills it from DBUser1129
 * through UserActionItems. The second drops the old columns, so it relies on the first having
 * already read them. DBMRule1129 and DBUser1129 extend DBMRule and DBUser with those columns for
 * this read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using System.IO;
using System.Xml.Serialization;

using Dapper;
using FluentMigrator;

using DBLayer;


namespace DBDomain.Migrate
{
	////////////////////////////////////////////////////////////////////////////
	[Migration(201711290000)]
	public class To_20171129_0000: MigrationAbstract
	{
    	/// <summary>
    	/// The Action column is added before the per-database conversion that fills it.
    	/// </summary>
    	public override void Up()
		{
            // Add Action Column 
            Alter.Table("MRule")
                 .AddColumn("Action").AsString(int.MaxValue).Nullable();

            // Only the branch for the running database takes effect. The two differ in identifier
            // quoting and in the Users.Action type, nvarchar(max) against text.
            IfDatabase(MSSQL).Execute.WithConnection((db, tr) =>
                        {
                            convert(db, tr,
                                "select * from MRule",
                                "update MRule set Action = @Action, UserNotify = @UserNotify where ID=@ID",
                                "alter table Users add Action nvarchar(max)",
                                "select * from Users",
                                "update Users set Action = @Action where ID=@ID"
                            );
                        });
            IfDatabase(POSTGRES).Execute.WithConnection((db, tr) =>
                        {
                            convert(db, tr,
                                "select * from \"MRule\"",
                                "update \"MRule\" set \"Action\" = @Action, \"UserNotify\" = @UserNotify where \"ID\"=@ID",
                                "alter table \"Users\" add \"Action\" text",
                                "select * from \"Users\"",
                                "update \"Users\" set \"Action\" = @Action where \"ID\"=@ID"
                            );
                        });
		}

        /// <summary>
        /// Rules are converted first; then the Users column is added and filled, all on the given
        /// connection and transaction.
        /// </summary>
        private void convert(IDbConnection c, IDbTransaction tr, string querySelect, string queryUpdate, string queryAlterUsers, string querySelectUsers, string queryUpdateUsers)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MRuleUserNotify[]), new[] {typeof(MRuleUserNotify)});

            // ToArray reads every rule before any update is sent on the same connection.
            foreach(DBMRule1129 rule in c.Query<DBMRule1129>(querySelect, null, tr).ToArray())
            {
                // Each channel's old language, value and flag columns go into one MRuleActionItem
                // keyed by NotifyType. WebService takes its value from ActionWSURL, and FileAction
                // and AppData get the language "default". AppData has no old columns, so it is
                // empty and off. A null sound file becomes an empty string.
                MRuleAction action = new MRuleAction()
                {
                  Items = new Dictionary<NotifyType, MRuleActionItem>()
                  {
                      [NotifyType.Mail] = new MRuleActionItem(rule.ActionMailLang, rule.ActionMailValue, rule.ActionMail),
                      [NotifyType.ICQ] = new MRuleActionItem(rule.ActionICQLang, rule.ActionICQValue, rule.ActionICQ),
                      [NotifyType.Facebook] = new MRuleActionItem(rule.ActionFacebookLang, rule.ActionFacebookValue, rule.ActionFacebook),
                      [NotifyType.Jabber] = new MRuleActionItem(rule.ActionJabberLang, rule.ActionJabberValue, rule.ActionJabber),
                      [NotifyType.Skype] = new MRuleActionItem(rule.ActionSkypeLang, rule.ActionSkypeValue, rule.ActionSkype),
                      [NotifyType.SMS] = new MRuleActionItem(rule.ActionSMSLang, rule.ActionSMSValue, rule.ActionSMS),
                      [NotifyType.Telegram] = new MRuleActionItem(rule.ActionTelegramLang, rule.ActionTelegramValue, rule.ActionTelegram),
                      [NotifyType.Viber] = new MRuleActionItem(rule.ActionViberLang, rule.ActionViberValue, rule.ActionViber),
                      [NotifyType.Whatsapp] = new MRuleActionItem(rule.ActionWhatsappLang, rule.ActionWhatsappValue, rule.ActionWhatsapp),
                      [NotifyType.WebService] = new MRuleActionItem(rule.ActionWSLang, rule.ActionWSURL, rule.ActionWS),
                      [NotifyType.FileAction] = new MRuleActionItem("default", rule.ActionFileValue, rule.ActionFile),
                      [NotifyType.AppData] = new MRuleActionItem("default", "", false)
                  },
                  DataType = rule.ActionWSDataType,
                  Method = rule.ActionWSMethod,
                  Operation = rule.ActionFileOperation,
                  SoundFile = rule.ActionPlaySoundValue ?? "",
                  SoundState = rule.ActionPlaySound,
                  Journal = rule.ActionJournal
                };

                // Action is stored as JSON, and UserNotify is written back in the same statement
                // from the value read with the rule.
                c.Execute(queryUpdate, new RuleUpdate<int, string, MRuleUserNotify[]>(rule.ID, action.ToJson(), rule.UserNotify), tr);
            }

            // Added with raw SQL inside the callback, so the column exists before the user updates
            // below.
            c.Execute(queryAlterUsers, null, tr);

            foreach(DBUser1129 user in c.Query<DBUser1129>(querySelectUsers, null, tr).ToArray())
            {
                // Every listed channel gets an entry, null contacts become empty strings, and the
                // SMS entry takes Phone. There are no entries for WebService, FileAction or
                // AppData.
                string action = new UserActionItems()
                {
                    Items = new Dictionary<NotifyType, string>()
                    {
                        [NotifyType.Mail] = user.Mail ?? "",
                        [NotifyType.ICQ] = "",
                        [NotifyType.Facebook] = "",
                        [NotifyType.Jabber] = user.Jabber ?? "",
                        [NotifyType.Skype] = user.Skype ?? "",
                        [NotifyType.SMS] = user.Phone ?? "",
                        [NotifyType.Telegram] = user.Telegram ?? "",
                        [NotifyType.Viber] = user.Viber ?? "",
                        [NotifyType.Whatsapp] = user.Whatsapp ?? "",
                    }
                }.ToJson();
                // Only Action is updated; the old contact columns stay until To_20171129_0001
                // drops them.
                c.Execute(queryUpdateUsers, new UserActionUpdate<int, string>(user.ID, action), tr);
            }
        }
	}
	////////////////////////////////////////////////////////////////////////////
	[Migration(201711290001)]
	public class To_20171129_0001: MigrationAbstract
	{
    	/// <summary>
    	/// Drops the columns that To_20171129_0000 reads, so it must stay numbered after it.
    	/// </summary>
    	public override void Up()
		{
            foreach(string column in new[] { "ActionJournal",
                                             "ActionMail", "ActionMailValue", "ActionMailLang",
                                             "ActionJabber", "ActionJabberValue", "ActionJabberLang",
                                             "ActionICQ", "ActionICQValue", "ActionICQLang",
                                             "ActionSMS", "ActionSMSValue", "ActionSMSLang",
                                             "ActionSkype", "ActionSkypeValue", "ActionSkypeLang",
                                             "ActionTelegram", "ActionTelegramValue", "ActionTelegramLang",
                                             "ActionFacebook", "ActionFacebookValue", "ActionFacebookLang",
                                             "ActionWhatsapp", "ActionWhatsappValue", "ActionWhatsappLang",
                                             "ActionViber", "ActionViberValue", "ActionViberLang",
                                             "ActionFile", "ActionFileValue", "ActionFileOperation",
                                             "ActionWS", "ActionWSURL", "ActionWSMethod", "ActionWSLang", "ActionWSDataType",
                                             "ActionPlaySound", "ActionPlaySoundValue"
                                           }
                   )
            {
                Delete.Column(column).FromTable("MRule");
            }

            // Mail is not in this list, so it stays on Users.
            foreach(string column in new[] {"ICQ", "Phone", "Skype", "Jabber", "Telegram", "Facebook", "Viber", "Whatsapp"})
                Delete.Column(column).FromTable("Users");
		}
	}
    ////////////////////////////////////////////////////////////////////////////
    [Obsolete]
    public class DBMRule1129: DBMRule
    {
        /// <summary>
        /// Read only by convert, which maps it to MRuleAction.Journal. Every Action column in this
        /// class is dropped by To_20171129_0001.
        /// </summary>
        public bool ActionJournal { get; set; }
        // Mail
        public bool ActionMail { get; set; }
        /// <summary>
        /// The Mail flag, value and language feed the Mail item, and the other channels follow the
        /// same three-column pattern.
        /// </summary>
        public string ActionMailValue { get; set; }
        public string ActionMailLang { get; set; }
        // Jabber
        public bool ActionJabber { get; set; }
        public string ActionJabberValue { get; set; }
        public string ActionJabberLang { get; set; }
        // ICQ
        public bool ActionICQ { get; set; }
        public string ActionICQValue { get; set; }
        public string ActionICQLang { get; set; }
        // SMS
        public bool ActionSMS { get; set; }
        public string ActionSMSValue { get; set; }
        public string ActionSMSLang { get; set; }
        // Skype
        public bool ActionSkype { get; set; }
        public string ActionSkypeValue { get; set; }
        public string ActionSkypeLang { get; set; }
        // Telegram
        public bool ActionTelegram { get; set; }
        public string ActionTelegramValue { get; set; }
        public string ActionTelegramLang { get; set; }
        // Facebook
        public bool ActionFacebook { get; set; }
        public string ActionFacebookValue { get; set; }
        public string ActionFacebookLang { get; set; }
        // Viber
        public bool ActionViber { get; set; }
        public string ActionViberValue { get; set; }
        public string ActionViberLang { get; set; }
        // Whatsapp
        public bool ActionWhatsapp { get; set; }
        public string ActionWhatsappValue { get; set; }
        public string ActionWhatsappLang { get; set; }
        // File
        public bool ActionFile { get; set; }
        public string ActionFileValue { get; set; }
        /// <summary>
        /// Copied to MRuleAction.Operation rather than into the FileAction item.
        /// </summary>
        public MRuleActionFile ActionFileOperation { get; set; }
        // Sound
        public bool ActionPlaySound { get; set; }
        /// <summary>
        /// A null value becomes an empty SoundFile.
        /// </summary>
        public string ActionPlaySoundValue { get; set; }
        // WS
        public bool ActionWS { get; set; }
        /// <summary>
        /// Serves as the WebService item's value; there is no ActionWSValue column.
        /// </summary>
        public string ActionWSURL { get; set; }
        public string ActionWSLang { get; set; }
        /// <summary>
        /// Method and DataType go to top-level fields of MRuleAction.
        /// </summary>
        public MRuleWSMethod ActionWSMethod { get; set; }
        public MRuleWSDataType ActionWSDataType { get; set; }
        
    }
    /// <summary>
    /// Adds to DBUser the contact columns that convert reads from Users; To_20171129_0001 drops all
    /// of them.
    /// </summary>
    [Obsolete]
    public class DBUser1129: DBUser
    {
        public string ICQ { get; set; }
        /// <summary>
        /// Becomes the SMS entry.
        /// </summary>
        public string Phone { get; set; }
        public string Skype { get; set; }
        public string Jabber { get; set; }
        public string Telegram { get; set; }
        public string Facebook { get; set; }
        public string Viber { get; set; }
        public string Whatsapp { get; set; }
    }
    ////////////////////////////////////////////////////////////////////////////
}

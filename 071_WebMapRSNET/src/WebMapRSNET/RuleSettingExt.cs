/*
 * Builds a runtime rule setting from a database rule snapshot by copying its fields into the base
 * RuleSetting and parsing its string-typed values into typed objects. The constructor runs the
 * helpers in a set order: getAction first flattens the rule's per-channel action settings, then
 * getNotifyTargets reads that Action to merge per-user and rule-level recipients into one target
 * list per channel. Recipient strings are split and checked with the per-channel validator table,
 * and rejected entries are logged. Last, the parsed value type and condition choose the comparers.
 */
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPHMonitor;
using ZennoDor.Classes;
using DBLayer;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using WebMapRSNET.Monitoring;

namespace WebMapRSNET
{
    internal class RuleSettingExt : RuleSetting
    {
        /// <summary>
        /// Holds the rule's numeric database ID; the base ID is set to the rule's UID instead.
        /// </summary>
        internal readonly int IDMRULE;
        internal readonly int IDC;
        internal readonly string OrgName;
        internal readonly string Name;
        internal bool State;
        /// <summary>
        /// Holds the caller's carExposed array as given, with no filtering or copying here.
        /// </summary>
        internal readonly RuleCar[] Cars;
        /// <summary>
        /// Has a key for every channel in NotifyTargetValidators, and a channel with no recipients
        /// maps to an empty array.
        /// </summary>
        internal readonly Dictionary<NotifyType, NotifyTargetItem[]> NotifyTargets;
        public readonly TimeSpan? WindowSize;
        public readonly MRuleParameterType ParameterType;
        public readonly MultiLangText[] Template;
        public readonly MultiLangText[] Subject;
        public readonly Dictionary<Guid, bool> LinkedRules;
        private const string LOG_UNKNOWN_RULE = "[{0}] {1}: Unknown rule type: {2}, value: {3}";
        private const string LOG_PARSE_INVALID_VALUE = "parseTarget: invalid value {0} for {1}, rule {2} (IDC={3})";
        private const string LOG_PARSE_INVALID_VALUE_USER = "parseTarget: invalid value {0} for {1}, rule {2} (IDC={3}), user [{4}] {5}";

        #region Netification conditions validators

        /// <summary>
        /// Sets which channels get target lists and how each target string is checked. Summary
        /// accepts nothing, so every Summary string is logged and dropped. WebService needs a URL,
        /// and FileAction needs any non-empty string. Mail, Jabber, Skype, SMS, Telegram, Viber and
        /// SkypeBusiness accept either their own address format or a value that passes
        /// IsValidPropertyName.
        /// </summary>
        private static readonly Dictionary<NotifyType, Func<string, bool>> NotifyTargetValidators = new Dictionary<NotifyType, Func<string, bool>>
        {
            { NotifyType.Popup, s => true },
            { NotifyType.Push, s => true },
            { NotifyType.Mail, p => p.IsValidEmail() || p.IsValidPropertyName() },
            { NotifyType.Summary, p => false },
            { NotifyType.Jabber, p => p.IsValidJabber() || p.IsValidPropertyName() },
            { NotifyType.Skype, p => p.IsValidSkype() || p.IsValidPropertyName() },
            { NotifyType.SMS, p => p.IsValidPhone() || p.IsValidPropertyName() },
            { NotifyType.Telegram, p => p.IsValidTelegram() || p.IsValidPropertyName() },
            { NotifyType.Viber, p => p.IsValidPhone() || p.IsValidPropertyName() },
            { NotifyType.SkypeBusiness, p => p.IsValidSkype() || p.IsValidPropertyName() },
            { NotifyType.WebService, p => p.IsValidUrl() },
            { NotifyType.FileAction, s => !string.IsNullOrEmpty(s) },
            { NotifyType.AppData, s => true },
        };

        #endregion Netification conditions validators

        internal RuleSettingExt(DBRuleSnapshotItem ruleSnapshot, RuleCar[] carExposed, Dictionary<int, DBUser> users, ILogger logger)
        {
            var from = ruleSnapshot.MRule;
            IDMRULE = from.ID;
            ID = from.UID;
            IDC = from.IDC;
            OrgName = ruleSnapshot.OrgName;
            Name = from.Name;

            // Only the first condition item is used, and LINQ First throws
            // InvalidOperationException if the item list is empty.
            var parameter = from.Condition.Items.First();
            Parameter = parameter.Parameter;
            ParameterType = parameter.ParameterType;
            Condition = (int)parameter.Condition;

            State = from.State;
            MinDuration = from.MinDuration;
            Severity = from.Severity;
            ExecType = (RuleExecuteType)from.ExecType;

            Template = from.MsgTemplate ?? MultiLangText.ConvertText("");
            Subject = from.MsgSubject ?? MultiLangText.ConvertText("");
            // Action must be set before NotifyTargets, because getNotifyTargets reads the Is*
            // flags and target strings from Action.
            Action = getAction(ruleSnapshot);
            NotifyTargets = getNotifyTargets(ruleSnapshot, users, logger);
            WindowSize = from.WindowSize;
            LinkedRules = ruleSnapshot.LinkedRules;

            // A rule with no stored schedule gets MRuleSchedule.Default() and is never left null.
            Schedule = convertSchedule(from.Schedule ?? MRuleSchedule.Default());
            Cars = carExposed;

            (var type, var val) = fixTypes(parameter.ValueType, parameter.Value, parameter.Condition);

            Value1 = val;
            // For the two ID-list conditions, Value2 refers to the same GUID set object as Value1
            // rather than a second parse. Every other condition parses ValueTo with its own
            // ValueToType.
            Value2 = parameter.Condition == MRuleType.NoEventForID_minutes || parameter.Condition == MRuleType.NoPointsForID_boundsID_minutes ? Value1 : fixTypes(parameter.ValueToType, parameter.ValueTo, parameter.Condition).obj;

            var validatorParam = from.ValidatorParam ?? new MRuleValidatorParam();
            // The validator is enabled only if it is flagged on and Parameter, Value and ValueType
            // are all non-empty. One empty string turns it off quietly.
            ValidatorParam = new RuleValidatorParam
            {
                Condition = (RuleType)validatorParam.Condition,
                Enabled = validatorParam.Enabled && !string.IsNullOrEmpty(validatorParam.Parameter) && !string.IsNullOrEmpty(validatorParam.Value) && !string.IsNullOrEmpty(validatorParam.ValueType),
                Parameter = validatorParam.Parameter,
                ValueType = validatorParam.ValueType
            };
            // Value is parsed only for an enabled validator, so a disabled one leaves Value unset
            // and fixTypes never runs on empty strings.
            if (ValidatorParam.Enabled)
            {
                ValidatorParam.Value = fixTypes(validatorParam.ValueType, validatorParam.Value, validatorParam.Condition).obj;
            }
            var validatorSpeed = from.ValidatorSpeed ?? new MRuleValidatorSpeed();
            // The speed range is enabled only if both bounds are non-negative and From <= To. For
            // example, From=10 and To=5 turns the check off with no error.
            ValidatorSpeed = new RuleValidatorSpeed
            {
                Enabled = validatorSpeed.Enabled && validatorSpeed.From >= 0 && validatorSpeed.To >= 0 && validatorSpeed.From <= validatorSpeed.To,
                From = validatorSpeed.From,
                To = validatorSpeed.To
            };
            (comparerIn, comparerOut) = RuleSettingComparers.GetComparers((RuleType)Condition, type);
        }

        /// <summary>
        /// A null CustomItems becomes an empty array, so callers can enumerate it without a null
        /// check.
        /// </summary>
        private RuleSettingSchedule convertSchedule(MRuleSchedule from) => new RuleSettingSchedule(from.Enabled, from.Items.Select(p => new RuleSettingScheduleItem(p.Enabled, p.Flags)).ToArray())
        {
            Enabled = from.Enabled,
            Mode = (RuleSettingScheduleMode)from.Mode,
            BlockMode = (RuleExecuteType)from.BlockMode,
            CustomItems = from.CustomItems?.Select(p => new RuleSettingScheduleCustomItem(p.From, p.To, p.Flags)).ToArray() ?? new RuleSettingScheduleCustomItem[0]
        };

        /// <summary>
        /// Returns the type resolved from valueType together with the parsed object. A parse
        /// failure gives a null object but still returns the type, and the comparers are chosen
        /// from that type.
        /// </summary>
        private (Type objType, object obj) fixTypes(string valueType, string value, MRuleType condition)
        {
            object obj = null;
            // Type.GetType returns null for a name it cannot resolve. The ID-list branch does not
            // use the type.
            Type currentType = Type.GetType(valueType);
            if (condition == MRuleType.NoEventForID_minutes || condition == MRuleType.NoPointsForID_boundsID_minutes)
            {
                try
                {
                    var guids = new List<Guid>();
                    // Null input becomes an empty set. Empty entries between commas are removed
                    // and unparsable GUIDs are skipped without a log. For example, "a-guid,,bad"
                    // yields a set holding only the valid GUID, and the HashSet drops any repeated
                    // GUID.
                    foreach (var s in (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (Guid.TryParse(s, out Guid g))
                        {
                            guids.Add(g);
                        }
                    }
                    obj = new HashSet<Guid>(guids);
                }
                catch (Exception e)
                {
                    GlobalSettings.LogWarn(Shared.LOG_SYSTEM + ": Unknown rule type: {0}, value: {1}", IDC, OrgName, valueType, Value1);
                    GlobalSettings.LogDebug(Shared.LOG_SYSTEM + ": Unknown rule type: {0}, value: {1}", IDC, OrgName, valueType, e.Message);
                    obj = null;
                }
            }
            else
            {
                try
                {
                    obj = ExtendersParsers.ParseObject(value, currentType);
                }
                catch (Exception e)
                {
                    GlobalSettings.LogWarn(Shared.LOG_SYSTEM + ": Unknown rule type: {0}, value: {1}", IDC, OrgName, valueType, Value1);
                    GlobalSettings.LogDebug(Shared.LOG_SYSTEM + ": Unknown rule type: {0}, value: {1}", IDC, OrgName, valueType, e.Message);
                    obj = null;
                }
                // A time-of-day value stored as a date-time is reduced to its TimeOfDay. For
                // example, a parsed DateTime at 08:30 becomes TimeSpan 08:30:00, which matches the
                // TimeSpan type the comparers were chosen for.
                if (currentType == typeof(TimeSpan) && obj is DateTime d)
                {
                    obj = d.TimeOfDay;
                }
            }
            return (currentType, obj);
        }

        #region Notifications

        /// <summary>
        /// Flattens the rule's per-channel action items into RuleAction flags and strings, with
        /// Default() used when the rule has no action. Push is the only channel read with
        /// TryGetValue, so a missing Push entry gives IsPush = false.
        /// </summary>
        private RuleAction getAction(DBRuleSnapshotItem from)
        {
            var from_action = from.MRule.Action ?? MRuleAction.Default();
            var notifyAction = from_action.Items;
            var action = new RuleAction
            {
                IsJabber = notifyAction[NotifyType.Jabber].State,
                Jabber = notifyAction[NotifyType.Jabber].Text,
                IsMail = notifyAction[NotifyType.Mail].State,
                Mail = notifyAction[NotifyType.Mail].Text,
                IsSMS = notifyAction[NotifyType.SMS].State,
                SMS = notifyAction[NotifyType.SMS].Text,
            };
            // Message and subject templates are taken in Shared.DEFAULT_LANGUAGE only, and a null
            // template becomes converted empty text.
            action.MessageTemplate = (from.MRule.MsgTemplate ?? MultiLangText.ConvertText("")).GetText(Shared.DEFAULT_LANGUAGE);
            action.SubjectTemplate = (from.MRule.MsgSubject ?? MultiLangText.ConvertText("")).GetText(Shared.DEFAULT_LANGUAGE);
            action.IsJournal = from_action.Journal;
            action.Telegram = notifyAction[NotifyType.Telegram].Text;
            action.IsTelegram = notifyAction[NotifyType.Telegram].State;
            action.Skype = notifyAction[NotifyType.Skype].Text;
            action.IsSkype = notifyAction[NotifyType.Skype].State;
            action.Viber = notifyAction[NotifyType.Viber].Text;
            action.IsViber = notifyAction[NotifyType.Viber].State;
            action.IsWS = notifyAction[NotifyType.WebService].State;
            action.WSDataType = (int)from_action.DataType;
            action.WSMethod = (int)from_action.Method;
            action.WSUrl = notifyAction[NotifyType.WebService].Text;
            action.IsFile = notifyAction[NotifyType.FileAction].State;
            action.FileName = notifyAction[NotifyType.FileAction].Text;
            action.FileAction = (int)from_action.Operation;
            action.IsPlaySound = from_action.SoundState;
            action.PlaySoundValue = from_action.SoundFile;
            action.IsPush = notifyAction.TryGetValue(NotifyType.Push, out var pushAction) && pushAction.State;
            //При значении 0 будет отправлено гарантированное отсутствие игнорирования = Date.Min
            action.IgnorePeriod = DateTime.MinValue.Date.Add(TimeSpan.FromSeconds(Math.Max(from.MRule.IgnoreTooFast, 0)));
            // AppData is enabled by the presence of AppID alone. There is no separate state flag.
            action.IsAppData = from_action.AppID != null;
            action.AppID = from_action.AppID;
            action.AppDataAction = (int)from_action.AppDataOperation;
            action.AppDataName = from_action.AppDataName;
            return action;
        }

        /// <summary>
        /// Begins with the per-user targets, then appends rule-level addresses for each channel
        /// whose Action flag is on and whose string is non-empty. Indexing items by channel cannot
        /// miss, because getNotifyItems creates a list for every validator key.
        /// </summary>
        private Dictionary<NotifyType, NotifyTargetItem[]> getNotifyTargets(DBRuleSnapshotItem ruleSnapshot, Dictionary<int, DBUser> users, ILogger logger)
        {
            var from = ruleSnapshot.MRule;
            var items = getNotifyItems(ruleSnapshot, users, from.GetUserNotifies(NotifyType.None), logger);
            if (Action.IsMail && !string.IsNullOrEmpty(Action.Mail))
            {
                items[NotifyType.Mail].AddRange(parseTarget(from, logger, Action.Mail, NotifyType.Mail));
            }
            if (Action.IsJabber && !string.IsNullOrEmpty(Action.Jabber))
            {
                items[NotifyType.Jabber].AddRange(parseTarget(from, logger, Action.Jabber, NotifyType.Jabber));
            }
            if (Action.IsSMS && !string.IsNullOrEmpty(Action.SMS))
            {
                items[NotifyType.SMS].AddRange(parseTarget(from, logger, Action.SMS, NotifyType.SMS));
            }
            if (Action.IsTelegram && !string.IsNullOrEmpty(Action.Telegram))
            {
                items[NotifyType.Telegram].AddRange(parseTarget(from, logger, Action.Telegram, NotifyType.Telegram));
            }
            if (Action.IsViber && !string.IsNullOrEmpty(Action.Viber))
            {
                items[NotifyType.Viber].AddRange(parseTarget(from, logger, Action.Viber, NotifyType.Viber));
            }
            if (Action.IsSkype && !string.IsNullOrEmpty(Action.Skype))
            {
                items[NotifyType.Skype].AddRange(parseTarget(from, logger, Action.Skype, NotifyType.Skype));
            }
            if (Action.IsWS && !string.IsNullOrEmpty(Action.WSUrl))
            {
                items[NotifyType.WebService].AddRange(parseTarget(from, logger, Action.WSUrl, NotifyType.WebService));
            }
            if (Action.IsFile && !string.IsNullOrEmpty(Action.FileName))
            {
                items[NotifyType.FileAction].AddRange(parseTarget(from, logger, Action.FileName, NotifyType.FileAction));
            }
            if (Action.IsAppData && !string.IsNullOrEmpty(Action.AppDataName))
            {
                // An AppData target is added only when both AppDataName and AppID exist. It
                // carries the name and AppID directly and skips parseTarget.
                if (Action.AppID.HasValue)
                {
                    items[NotifyType.AppData].Add(new NotifyTargetItem(NotifyType.AppData, Action.AppDataName, Action.AppID));
                }
            }
            // Each channel's combined list goes through deduplicate with its channel before it is
            // stored as an array.
            return items.ToDictionary(p => p.Key, p => p.Value.deduplicate(p.Key));
        }

        /// <summary>
        /// Creates one list per channel key of NotifyTargetValidators and fills it from the user
        /// notifications whose Channels flags include that channel. Users missing from the users
        /// dictionary are skipped.
        /// </summary>
        private Dictionary<NotifyType, List<NotifyTargetItem>> getNotifyItems(DBRuleSnapshotItem from, Dictionary<int, DBUser> users, MRuleUserNotify[] userNotifies, ILogger logger)
        {
            var res = new Dictionary<NotifyType, List<NotifyTargetItem>>();
            foreach (var nType in NotifyTargetValidators)
            {
                var j = new List<NotifyTargetItem>();
                res.Add(nType.Key, j);
                var userNotifiesPerType = userNotifies.Where(p => p.Channels.HasFlag(nType.Key));
                foreach (var userNotify in userNotifiesPerType)
                {
                    users.TryGetValue(userNotify.ID, out var u);
                    switch (nType.Key)
                    {
                        // Push and Popup need no address, so each known user yields one target
                        // built from its login and ID.
                        case NotifyType.Push:
                        case NotifyType.Popup:
                            if (u != null)
                            {
                                j.Add(new NotifyTargetItem(nType.Key, u.Login, u.ID));
                            }
                            break;
                        // Per-user entries for these channels add nothing here. Their targets come
                        // only from the rule-level Action in getNotifyTargets.
                        case NotifyType.AppData:
                        case NotifyType.WebService:
                        case NotifyType.FileAction:
                            break;
                        default:
                            if (u != null)
                            {
                                // Other channels parse the notification's own value and also the
                                // user's own address for this channel, and both are tied to the
                                // user.
                                j.AddRange(parseTarget(from.MRule, logger, userNotify.Value, nType.Key, u, user => user.Action[nType.Key]));
                            }
                            break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Splits strIn and, when a user and accessor are given, the user's own target string on
        /// RuleAction.SPLITTER, dropping empty pieces. Each piece must pass the channel's
        /// validator. Rule-level pieces become targets with no user, user pieces carry the user,
        /// and rejected pieces are logged with the rule ID and IDC.
        /// </summary>
        private NotifyTargetItem[] parseTarget(DBMRule from, ILogger logger, string strIn, NotifyType nType, DBUser u = null, Func<DBUser, string> getUserTarget = null)
        {
            var result = new List<NotifyTargetItem>();
            Func<string, bool> validate;
            // A channel missing from the table falls back to accepting any non-empty string.
            if (!NotifyTargetValidators.TryGetValue(nType, out validate))
            {
                validate = s => !string.IsNullOrEmpty(s);
            }
            if (!string.IsNullOrEmpty(strIn))
            {
                foreach (var s in strIn.Split(RuleAction.SPLITTER, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (validate(s))
                    {
                        result.Add(new NotifyTargetItem(nType, s));
                    }
                    else
                    {
                        logger.Warn(Shared.LOG_SYSTEM + ": parseTarget: invalid value {0} for {1}, rule {2} (IDC={3})", s, nType, from.ID, from.IDC);
                    }
                }
            }
            // The user pass runs only when both u and getUserTarget are given, so rule-level calls
            // from getNotifyTargets skip it.
            if (u != null && getUserTarget != null)
            {
                var userTarget = getUserTarget(u);
                if (!string.IsNullOrEmpty(userTarget))
                {
                    foreach (var s in userTarget.Split(RuleAction.SPLITTER, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (validate(s))
                        {
                            result.Add(new NotifyTargetItem(nType, s, u));
                        }
                        else
                        {
                            logger.Warn(Shared.LOG_SYSTEM + ": parseTarget: invalid value {0} for {1}, rule {2} (IDC={3}), user [{4}] {5}", s, nType, from.ID, from.IDC, u.ID, u.Login);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        #endregion Notifications
    }
}

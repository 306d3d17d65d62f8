/*
 * Shows and stores how a rule-log entry was resolved. The constructor reads the entry, or falls
 * back to defaults if it is missing, and turns it into display strings. Save writes the edited
 * Status and Comment back. It fills in who resolved it, from which IP and when only if these are
 * still empty.
 */
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class MRuleLogResolveModel
    {
        public int ID { get; set; }

        public int Status { get; set; }

        public string UserName { get; set; }

        public string Comment { get; set; }

        public string DT { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MRuleLogResolveModel() { }

        public MRuleLogResolveModel(DBStorage stg, int id, IUserInfo currentUser, TimeSpan UTCOffset)
        {
            var ml = stg.MRuleLogs.Find(id);
            ID = id;
            Comment = ml?.ResolveComment;
            // A missing entry or an unset ResolveDT shows the current time. Either way UTC is
            // shifted by UTCOffset, so 21:30 UTC with a +3h offset shows as 00:30 on the next day.
            DT = ((ml?.ResolveDT ?? DateTime.UtcNow).Add(UTCOffset)).ToString("dd.MM.yyyy  HH:mm");
            Status = ml?.Resolved ?? 0;
            // A recorded resolver must still exist in Users, or CantFindObject is thrown. With no
            // resolver yet, the current user's name is shown as the one who will resolve it. In
            // both cases the FIO is added in brackets only when it is non-empty.
            if (ml is not null && ml.ResolveIDUser.HasValue)
            {
                var u = Validators.ThrowIfNull(stg.Users.Find(ml.ResolveIDUser.Value), Common.CantFindObject);
                UserName = u.Login + (string.IsNullOrEmpty(u.FIO) ? "" : " (" + u.FIO + ")");
            }
            else
                UserName = currentUser.Login + (string.IsNullOrEmpty(currentUser.FIO) ? "" : " (" + currentUser.FIO + ")");
        }

        public void Save(DBStorage stg, IUserInfo CurrentUser, string remoteIP)
        {
            // A missing entry gives AccessDenied, not a not-found error.
            var ml = Validators.ThrowIfNull(stg.MRuleLogs.Find(ID), Common.AccessDenied);
            if (!ml.ResolveIDUser.HasValue)
            {
                ml.ResolveIDUser = CurrentUser.ID;
                ml.ResolveIP = remoteIP;
            }
            if (!ml.ResolveDT.HasValue)
                ml.ResolveDT = DateTime.UtcNow;
            ml.ResolveComment = Comment ?? "";
            ml.Resolved = Status;
            stg.Save(ml, true);
        }
    }
}

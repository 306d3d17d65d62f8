/*
 * Backs the billing payment edit form. The constructor loads a stored payment or prepares a new
 * one with defaults, along with the payment type choices and the orgs the user may bill. Save
 * copies the posted fields onto a stored or fresh entity and persists it. The date travels between
 * the two as the display string DT, so Save depends on that string parsing back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;

namespace Map.Extensions.Models
{
    public class PaymentEditModel
    {

        public DBBillingPayment Item { get; set; }
        public GarraTix.Classes.NameItem[] PaymentTypes { get; set; }
        public GarraTix.Classes.NameItem[] Orgs { get; set; }
        public string DT { get; set; }


        /// <summary>
        /// Used by model binding on post; Save reads only Item and DT.
        /// </summary>
        public PaymentEditModel() { }
        public PaymentEditModel(DBStorage stg, int id, int? idc, IUserInfo CurrentUser, Dictionary<BillingPaymentType, string> billingTypes)
        {
            // An unknown id such as 0 yields an unsaved payment for org idc, or for org 0 when idc
            // is null.
            Item = stg.BillingPayments.Find(id) ?? new DBBillingPayment() { DT = DateTime.Now, IDT = BillingPaymentType.Normal, IDUSER = CurrentUser.ID, UID = System.Guid.NewGuid(), Created = DateTime.UtcNow, IDORG = idc ?? 0 };
            // PreviousBalance is left out of the selectable types.
            PaymentTypes = billingTypes.Where(p => p.Key != BillingPaymentType.PreviousBalance).Select(p => new GarraTix.Classes.NameItem((int)p.Key, p.Value)).ToArray();
            Orgs = CurrentUser.AllowedOrgs(RoleRights.BillingAccess).ToNameItems();
            Item.Comment ??= "";
            DT = Item.DT.ToShortDateTimeString();
        }


        public bool Save(DBStorage stg, IUserInfo CurrentUser, TimeSpan UTCOffset)
        {
            var it = stg.BillingPayments.Find(Item.ID) ?? new DBBillingPayment() { UID = System.Guid.NewGuid(), Created = DateTime.UtcNow };
            it.IDT = Item.IDT;
            // The posted time is parsed as UTC, shifted back by the user's offset, then converted
            // to server local time; with an offset of +3h, 10:00 entered becomes 07:00 UTC.
            it.DT = Shared.Parsers.parseDT(DT, DateTimeKind.Utc, false).Subtract(UTCOffset).ToLocalTime();
            it.Amount = Item.Amount;
            it.IDORG = Item.IDORG;
            it.Comment = Item.Comment;
            it.IDUSER = CurrentUser.ID;
            it.IDREPAY = Item.IDREPAY;

            // A zero ID marks a record not yet stored, so this is read before saving.
            bool isNew = it.ID == 0;
            stg.Save(it);
            // Copies the saved ID back so the caller can see which record was written.
            Item.ID = it.ID;
            return isNew;
        }
    }
}

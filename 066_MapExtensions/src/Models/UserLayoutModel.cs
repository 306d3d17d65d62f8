/*
 * Models for managing layouts across orgs and copying them. ManagedLayoutItem is one row per
 * allowed org. CopyLayoutOrgItem extends that row per user and role. CopyLayoutModel wraps those
 * rows with the source org and current user, and CopyLayoutSaveModel carries the posted selection.
 * The base row's ID is the org ID as text, which the derived constructor overwrites after the base
 * constructor has run.
 */
using System;
using System.Collections.Generic;
using DBLayer;
using DBLayer.Interfaces;
using Shared;

namespace Map.Extensions.Models
{
    public class ManageLayoutModel
    {
        public int IDORG { get; set; }
        public ManagedLayoutItem[] Items { get; set; }
    }

    public class ManagedLayoutItem : CopyLayoutItem
    {
        public bool State { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        
        /// <summary>
        /// With the error flag set, any direct call fails to compile, so only deserializers reach
        /// this constructor through reflection.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public ManagedLayoutItem() { }

        public ManagedLayoutItem(AllowedOrgItem org, Dictionary<int, string> groups)
        {
            IDORG = org.ID;
            Name = org.Name;
            State = org.State;
            ID = org.ID.ToString();
            // Group is empty when IDG is zero or negative, or when the group is missing from the
            // dictionary.
            Group = (org.IDG > 0 && groups.TryGetValue(org.IDG, out string group))
                ? group
                : "";

        }
    }


    /// <summary>
    /// Exposes the source org's ID and Name through INameItem.
    /// </summary>
    public class CopyLayoutModel : INameItem
    {
        public int ID { get; }
        public string Name { get; }
        public int IDUSER { get; }
        public string User { get; }
        public CopyLayoutOrgItem[] Items { get; set; }


        public CopyLayoutModel(IUserInfo CurrentUser, INameItem org, CopyLayoutOrgItem[] items)
        {
            ID = org.ID;
            Name = org.Name;
            IDUSER = CurrentUser.ID;
            User = CurrentUser.Login;
            Items = items;
        }
    }

    public class CopyLayoutSaveModel
    {
        public int IDORG { get; set; }
        public bool SaveTreeView { get; set; }
        public CopyLayoutItem[] Items { get; set; }
    }


    /// <summary>
    /// ID is a string so it can hold either a plain org ID or the composite org-user-role key.
    /// </summary>
    public class CopyLayoutItem
    {
        public string ID { get; set; }
        public int IDORG { get; set; }
        public int IDUSER { get; set; }
    }

    public class CopyLayoutOrgItem : ManagedLayoutItem
    {
        public string User { get; set; }
        public int IDROLE { get; set; }
        public string Role { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public CopyLayoutOrgItem() { }



        /// <summary>
        /// ID joins org, user and role pelrimex, for example "12-5-3", so a user holding several roles
        /// in one org still gets distinct rows.
        /// </summary>
        public CopyLayoutOrgItem(AllowedOrgItem org, DBUser user, DBRole role, Dictionary<int, string> groups) : base(org, groups)
        {
            // The base constructor has already filled IDORG, Name, State and Group from the org;
            // the fields below add the user and role.
            User = user.Login;
            IDUSER = user.ID;
            IDROLE = role.ID;
            Role = role.Name;
            ID = org.ID.ToString() + "-" + user.ID.ToString() + "-" + role.ID.ToString();
        }
    }
}

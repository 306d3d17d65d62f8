/*
 * Declares shapes shared across the data layer: notes with an image and a comment, organisation
 * tree items tagged as group or element, billing devices, named columns with width and alignment,
 * and the org settings a group can pass down to its orgs.
 */
using GarraTix;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace DBLayer
{
    public interface IDBNote
    {
        DateTime SD { get; set; }
        DateTime? ED { get; set; }
        string Image{ get; set; }
        string Comment{get; set; }
    }

    public interface IBaseOrganizationItem : Shared.INameItem
    {
        /// <summary>
        /// Filters test this value: OrganizationTreeGroup marks a group, and SplitByType counts
        /// every other value as an element.
        /// </summary>
        GroupNodeType Type { get; set; }

    }

    public interface IBillingDevice : Shared.INameItem
    {
        int IDC { get; }
        int IDDEV { get; }
    }

    public interface INameWidthColumn
    {
        string Name { get; set; }
        int Width { get; set; }
        HAlignment Align { get; set; }
    }

    public interface IOrgInheritableSettings
    {
        /// <summary>
        /// GetInherited reads these members from the org or from its group, so each value a group
        /// can pass down needs a member here.
        /// </summary>
        int MaxDaysView { get; set; }
        int MaxDaysReport { get; set; }
        int RefreshTime { get; set; }
        BCFlags Flags { get; set; }
        NotifyType EnabledChannels { get; set; }
        OrgMapSettings Maps { get; set; }
        string RedirectHost { get; set; }
        OrgCacheSettings CacheSettings { get; set; }
        OrgSyncSettings SyncSettings { get; set; }
        CarStateColorSettings CarStateColors { get; set; }
    }
}

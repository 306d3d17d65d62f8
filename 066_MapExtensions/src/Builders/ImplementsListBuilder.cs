/*
 * Supplies implement groups and implements for organization idc, filtered by the current user's
 * rights. Each override checks a view right through AllowedOrg, logs and returns an empty array
 * when refused, and otherwise passes the granted organization UID to base helpers typed for
 * DBImplement.
 */
using Newtonsoft.Json;
using NLog;
using DBLayer;
using DBLayer.Interfaces;
using GarraTix;
using AutoGRAPH.Extensions;
using Map.Extensions.Models;

namespace Map.Extensions.Builders
{
    /// <summary>
    /// Список навесного оборудования по организациям/группам
    /// </summary>
    public class ImplementsListBuilder : ItemListBuilderBase
    {
        /// <summary>
        /// All arguments go to the base class, which keeps idc and idg for the checks and log
        /// messages below.
        /// </summary>
        public ImplementsListBuilder(DBStorage stg, IUrlFactory urlFactory, IVirtualPropBuilder propertyVirtualBuilder, IUserInfo currentUser, int idc, int idg)
            : base(stg, urlFactory, propertyVirtualBuilder, currentUser, idc, idg)
        {

        }

        /// <summary>
        /// Получение списка подгрупп навесного оборудования
        /// </summary>
        public override JNodeEx[] Groups(string searchValue = null)
        {
            // Groups need ImplementGView, a separate right from the ImplementView that Items
            // checks.
            var access = currentUser.AllowedOrg(RoleRights.ImplementGView, idc, false);
            if (access == null)
            {
                logger.Error("ImplementsListBuilder[{0}]: RoleRights.ImplementGView - NO RIGHTS, idc='{1}', idp={2}", currentUser.AsString(), idc, idg);
                // Refusal yields an empty array, not null or an exception.
                return new JNodeEx[0];
            }
            // The query is scoped by the UID from the access result, not by idc itself.
            return getGroups<DBImplement>(access.UID, ElementType.Implements, searchValue);
        }

        /// <summary>
        /// Получение списка навесного оборудования
        /// </summary>
        public override JNodeEx[] Items(PropColumnItem[] props, string searchValue = null)
        {
            var access = currentUser.AllowedOrg(RoleRights.ImplementView, idc, false);
            if (access == null)
            {
                logger.Error("ImplementsListBuilder[{0}]: RoleRights.ImplementView - NO RIGHTS, idc='{1}', idp={2}", currentUser.AsString(), idc, idg);
                return new JNodeEx[0];
            }
            // Same flow as Groups, with the requested property columns and search text passed
            // through.
            return getItems<DBImplement>(access.UID, ElementType.Implements, props, searchValue);
        }
    }
}

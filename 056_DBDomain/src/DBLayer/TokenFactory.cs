/*
 * Creates or updates a stored token that carries a user's credentials and view settings for one
 * organization. getOrg finds the organization and checks the caller's right to it, then Update
 * builds a TokenContainer from the request model, attaches it to an existing or new token, saves
 * it, and writes the token's GUID and ID back into the model.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Shared;
using DBLayer.Interfaces;

namespace DBLayer
{
    public class TokenFactory
    {
        static DBOrg getOrg(DBStorage stg, IUserInfo currentUser, string id)
        {
            var resourceGuid = default(Guid);
            DBOrg org = null;
            // A GUID id is matched against UID; any other text goes to int.Parse, which throws if
            // it is not numeric.
            if (Guid.TryParse(id, out resourceGuid))
            {
                org = stg.Orgs.Where(p => p.UID == resourceGuid).FirstOrDefault();
            }
            else
            {
                int orgID = int.Parse(id);
                var orgs = stg.Orgs.Where(p => p.ID == orgID).ToArray();
                // Several rows can share one integer ID, so a row whose _OLDID is null is
                // preferred; otherwise the first match is used.
                org = orgs.Where(p => !p._OLDID.HasValue).FirstOrDefault() ?? orgs.FirstOrDefault();
            }
            org = org.ThrowIfNull("Organization not found");
            currentUser.AllowedOrg(RoleRights.CarOneTimeLink, org.ID, true);
            return org;
        }
        public static Guid Update(DBStorage stg, IUserInfo currentUser, TimeSpan UTCOffset, MakeTokenModelEx m)
        {
            var org = getOrg(stg, currentUser, m.id);
            var user = stg.GetSafeUsers(org.ID, (u, r) => u).FirstOrDefault(p => p.ID == m.iduser).ThrowIfNull("User not found: " + m.iduser);
            var cnt = new TokenContainer()
            {
                IDORG = org.ID,
                Login = user.Login,
                PassHash = user.PassHash,
                TrackType = m.objTrack ? TokenTrackType.cars : TokenTrackType.root,
                Elements = (m.carPelriMex ?? new int[0]).Distinct().ToDictionary(p => p, p => true),
                Statuses = m.statuses ?? new string[0],
                GFShowIcons = m.geoViewIcons,
                GFShowLabels = m.geoViewLabels,
                GFFilters = m.geoFilterPelriMex?.Distinct().ToDictionary(p => p, p => true),
                GFShows = m.geoViewPelriMex?.Distinct().ToDictionary(p => p, p => true)
            }.UpdateViewRange(m.VSD, m.VED, UTCOffset);

            // An id that Find does not match yields a new token, and an existing token must belong
            // to the same organization.
            var token = stg.Tokens.Find(m.tokenId) ?? new DBToken();
            (token.Value == null || token.Value.IDORG == org.ID).ThrowIfNot("Token not found: " + m.tokenId);
            // An empty GUID in the request gets a fresh one.
            token.UID = m.tokenGuid == Guid.Empty ? Guid.NewGuid() : m.tokenGuid;
            token.DT = DateTime.UtcNow;
            token.IDUSER = user.ID;
            token.Value = cnt;
            token.UpdateViewRange(m.SD, m.ED, UTCOffset);
            stg.Save(token, withSaveChanges: true);
            // Written back so the caller's model holds the saved token's identifiers.
            m.tokenGuid = token.UID;
            m.tokenId = token.ID;
            return token.UID;
        }
    }
}

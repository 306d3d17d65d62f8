/*
 * Produces four button-edit items cloned from a template, each showing the image that
 * GetImageIndex picks for one state's allow and inherited flags.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        /// <summary>
        /// Lazy iterator: clones are made only while the result is enumerated, and each enumeration
        /// makes new ones.
        /// </summary>
        private IEnumerable<RepositoryItemButtonEdit> rightControls(RepositoryItemButtonEdit repoInit, RightType type)
        {
            for (var state = 0; state < 4; state++)
            {
                var repo = repoInit.Clone() as RepositoryItemButtonEdit;
                // Joins the Allow or Deny flag with Inherited or NotSet into one value.
                var rightState = (IsStateAllowed(state) ? RightStateAdvanced.Allow : RightStateAdvanced.Deny)
                                 | (IsStateInherited(state) ? RightStateAdvanced.Inherited : RightStateAdvanced.NotSet);
                var imageIndex = GetImageIndex(type, rightState);
                repo.Buttons[0].ImageOptions.ImageList = imageCollection_Rights;
                repo.Buttons[0].ImageOptions.ImageIndex = imageIndex;
                yield return repo;
            }
        }
    }
}

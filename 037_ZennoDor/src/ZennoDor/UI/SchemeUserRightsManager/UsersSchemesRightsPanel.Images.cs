/*
 * Builds the icons and rich tooltips for the rights panel's trees and refreshes its skin-dependent
 * colors and fonts. When a tooltip is about to show, ShowRightToolTip finds the tree, node and
 * column under it. GetRowRights filters that cell's rights. Each remaining entry becomes a tooltip
 * line whose icon strip CombineImages assembles from a right-state image, a source image and an
 * optional mivotix image. Columns with no Tag count as non-rights columns and keep their plain
 * tooltip.
 */
using DevExpress.Drawing.Native;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using ServerProtocol.Universal;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.EditorsExtensions;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        /// <summary>
        /// Entries with no source use image 0 and scheme-sourced entries use image 2. Every other
        /// source type takes its index from GetStateImageIndex on the entry's state value.
        /// </summary>
        private Image GetRightImage(RightEntry src)
        {
            int index;

            switch (src.TypeSource)
            {
                case RightSourceType.None:
                    index = 0;
                    break;
                case RightSourceType.Scheme:
                    index = 2;
                    break;
                default:
                    index = GetStateImageIndex(src.TypeSourceStateValue);
                    break;
            }
            
            return RightsImages.GetImage(index, SvgPalettes.Normal, null, null);
        }

        #region Colors and fonts
        /// <summary>
        /// Reads the disabled text color and the banded-row grid color from the skins of the
        /// current LookAndFeel. It then rebuilds RowFont as a strikeout copy of the tree's row
        /// font.
        /// </summary>
        public void UpdateStyle()
        {
            var skin = CommonSkins.GetSkin(this.LookAndFeel);
            this.DisabledTextColor = skin.Colors[CommonColors.DisabledText];

            // disable row font
            Font olf = this.RowFont;
            this.RowFont = new Font(schemeTree.Appearance.Row.Font, FontStyle.Strikeout);
            // The previous font is disposed only after the new one is assigned, so repeated calls
            // do not pile up font handles. It is null on the first call.
            olf?.Dispose();

            // scheme right color
            GridSkin gskin = GridSkins.GetSkin(this.LookAndFeel);
            GridForeColor = gskin.Colors[GridSkins.SkinBandedRowColor];
        }
        #endregion

        private void ShowRightToolTip(object sender, ToolTipControllerShowEventArgs e)
        {
            TreeListNode node;
            TreeListColumn col;
            TreeList treeList;
            if (!(sender is ToolTipController toolTipController))
                return;

            // A cell tooltip carries its column and node directly. Any other tooltip is resolved
            // by hit-testing the center of its bounds, trying schemeTree first and then
            // SchemeTreeList.
            if (toolTipController.ActiveObject is TreeListCellToolTipInfo cellToolTipInfo)
            {
                col = cellToolTipInfo.Column;
                if(col.Tag == null)
                    return;
                treeList = col.TreeList;
                node = cellToolTipInfo.Node;
            }
            else
            {
                var center = e.ObjectBounds.Center();
                var htInfo = schemeTree.CalcHitInfo(schemeTree.PointToClient(center));
                if (htInfo.Column == null)
                    htInfo = SchemeTreeList.CalcHitInfo(SchemeTreeList.PointToClient(center));
                if (htInfo.Column == null)
                    return;
                col = htInfo.Column;
                if (col.Tag == null)
                    return;
                treeList = col.TreeList;
                node = htInfo.Node;
            }

            // Only rights that have a target mivotix come back, so an empty list leaves the
            // original tooltip without a separator.
            var targetMivotixList = GetRowRights(treeList, node, col);

            var superToolTip = new SuperToolTip();
            superToolTip.Items.Add(e.ToolTip);
            if (targetMivotixList.Any())
                superToolTip.Items.Add(new ToolTipSeparatorItem());
            foreach (var mivotixResult in targetMivotixList)
            {
                // Allow maps to AllowFull, and any other value maps to DenyFull.
                var advancedState = mivotixResult.AllowOrDeny == RightState.Allow
                        ? RightStateAdvanced.AllowFull
                        : RightStateAdvanced.DenyFull;
                var rightImg = imageCollection_Rights.GetImage(
                    UserSchemeRightsPanelBase.GetImageIndex(mivotixResult.RightSourceForState, advancedState),
                    SvgPalettes.Normal, null, null);
                var mainImg = GetRightImage(mivotixResult);
                Image ourderImg = null;
                // Without a target mivotix, no third image is drawn and the text falls back to
                // str_AnotherOrganization.
                if (mivotixResult.TargetMivotix != null)
                    ourderImg = imageCollection_Mivotix.GetImage(GetMivotixImageIndex(mivotixResult.TargetMivotix), SvgPalettes.Normal, null, null);

                RightToolTipItem item = new RightToolTipItem();
                item.Image = CombineImages(rightImg, mainImg, ourderImg);
                item.Text = mivotixResult.TargetMivotix?.Name ?? str_AnotherOrganization;
                item.ImageToTextDistance = 2;
                superToolTip.Items.Add(item);

            };

            e.SuperTip = superToolTip;
            
            
        }

        /// <summary>
        /// The width reserves a mivotix slot even when imgOrg is null, plus a 1 px gap after the
        /// right image and a 10 px gap before the mivotix image. With three 16 px images the bitmap
        /// is 59 px wide, the second image starts at x=17 and the mivotix image starts at x=43. The
        /// height follows imgRight.
        /// </summary>
        private Bitmap CombineImages(Image imgRight, Image imgOurder, Image imgOrg)
        {
            int startPos2, startPosOrg;
            Bitmap result = new Bitmap(imgRight.Size.Width + imgOurder.Size.Width + imageCollection_Mivotix.ImageSize.Width + 11, imgRight.Height);
            using (Graphics gr = Graphics.FromImage(result))
            {
                startPos2 = imgRight.Width + 1;
                gr.DrawImage(imgOurder, startPos2, 0);
                gr.DrawImage(imgRight, 0, 0);

                startPosOrg = startPos2 + imgOurder.Width + 10;
                if (imgOrg != null)
                {
                    gr.DrawImage(imgOrg, startPosOrg, 0);
                }
            }
            return result;
        }

        private List<EffectiveRight> GetRowRights(TreeList treeList, TreeListNode node, TreeListColumn col)
        {
            // The cell value must be a RightsCollection. Its sources are copied into a new list,
            // so the removals below leave the collection untouched.
            var items = ((RightsCollection)treeList.GetRowCellValue(node, col)).GetSources().ToList();

            RemoveUnownedRights(items);
            RemoveNullOwnerRights(items);
            // The loop walks backwards so each RemoveAt does not shift entries that have not been
            // visited yet.
            for (var index = items.Count - 1; index >= 0; index--)
            {
                if (items[index].HasMivotix)
                    continue;
                items.RemoveAt(index);
            }

            return items;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}

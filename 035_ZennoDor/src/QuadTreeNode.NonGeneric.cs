/*
 * Spatial index over geographic bounding boxes. Each node covers one box, and when an element is
 * inserted a leaf is split in two, across longitude or latitude. An element goes into the deepest
 * node whose box fully contains it. Elements that straddle a split line stay in the parent's
 * content list. Children are kept only when an element fits inside one of them, and splitting
 * stops once DeltaLat times DeltaLng drops to 1e-7 or less.
 */
using System.Collections.Generic;

namespace ZennoDor
{
    public class QuadTreeNode
    {
        #region Public Fields

        public BoundingBox boundingBox;
        public List<QuadTreeElem> contentList = new List<QuadTreeElem>();
        public List<QuadTreeNode> subNodes = new List<QuadTreeNode>(2);

        #endregion Public Fields

        #region Public Constructors

        public QuadTreeNode(BoundingBox BoundingBox)
        {
            boundingBox = BoundingBox;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// True only when the node holds no elements and has never kept a split.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (contentList.Count != 0)
                    return false;
                return (subNodes.Count == 0);
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Pass each element you want to insert
        /// </summary>
        public bool Insert(QuadTreeElem item)
        {
            // Rejecting items that are not fully inside lets the parent try the next child or keep
            // the item itself.
            if (!boundingBox.Contains(item.BoundingBox))
                return false;

            List<QuadTreeNode> newNodes;

            if (subNodes.Count == 0)
            {
                // Candidate children are built on each insert into a leaf but kept only if one of
                // them accepts the item; otherwise they are dropped and the item stays here.
                newNodes = AoSplitOnSubnodes();

                foreach (var t in newNodes)
                {
                    //insert in subnodes
                    if (!t.Insert(item))
                        continue;
                    subNodes = newNodes;
                    return true;
                }
            }
            else
            {
                // try to insert into existing subnodes
                foreach (var t in subNodes)
                    //insert in subnodes
                    if (t.Insert(item))
                        return true;
            }
            //dont insert into subnodes, 
            contentList.Add(item);
            return true;
        }

        private List<QuadTreeNode> AoSplitOnSubnodes()
        {
            var new_subNodes = new List<QuadTreeNode>(2);
            // Tiny boxes are not split, which bounds the recursion depth; the empty list makes
            // Insert keep the item in this node.
            if (this.boundingBox.DeltaLat * this.boundingBox.DeltaLng <= 0.0000001d)
                return new_subNodes;


            double deltaX = boundingBox.DeltaLng / 2;
            double deltaY = boundingBox.DeltaLat / 2;
            var p0 = boundingBox.MinCoords;
            var p1 = boundingBox.MaxCoords;

            // Longitude is halved only when 0.7 times half its extent still exceeds half the
            // latitude extent: a 10 by 6 box gives 3.5 > 3 and splits longitude, while 10 by 8
            // gives 3.5 <= 4 and splits latitude.
            if (deltaX * 0.7 > deltaY)//split x on two halfs
            {
                var cen = new GarraTix.Coordinates(p0.longitude + deltaX, p0.latitude, 0);
                var p = new GarraTix.Coordinates(p0.longitude + deltaX, p1.latitude, 0);
                // Both halves share the midline coordinate, so together they cover the parent box
                // without a gap.
                new_subNodes.Add(new QuadTreeNode(new BoundingBox(p0, p)));
                new_subNodes.Add(new QuadTreeNode(new BoundingBox(cen, p1)));
            }
            else//split y on two halfs
            {
                var cen = new GarraTix.Coordinates(p0.longitude, p0.latitude + deltaY, 0);
                var p = new GarraTix.Coordinates(p1.longitude, p0.latitude + deltaY, 0);
                new_subNodes.Add(new QuadTreeNode(new BoundingBox(p0, p)));
                new_subNodes.Add(new QuadTreeNode(new BoundingBox(cen, p1)));
            }
            return new_subNodes;
        }
        #endregion Public Methods
    }
}

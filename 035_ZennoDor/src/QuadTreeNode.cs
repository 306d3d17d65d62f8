/*
 * Tree node that owns a rectangle, the elements stored directly at it, and up to two child halves.
 * Insert places an item in the deepest node whose box fully contains it. It creates child halves
 * on demand and keeps them only once an item actually goes into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
	public class QuadTreeNode<T>
	{
		public readonly BoundingBox BoundingBox;
		public bool IsEmpty => this.ContentList.Count == 0 && this.SubNodes.Count == 0;	// Leafnodes can be empty
		public readonly List<QuadTreeElem<T>> ContentList = new List<QuadTreeElem<T>>();
		/// <summary>
		/// Insert replaces this list once a generated pair of halves accepts an item, which is why
		/// it is not readonly.
		/// </summary>
		public List<QuadTreeNode<T>> SubNodes = new List<QuadTreeNode<T>>(2);

		public QuadTreeNode(BoundingBox boundingBox)
		{
			this.BoundingBox = boundingBox;
		}

		public bool Insert(QuadTreeElem<T> item)
		{
			if(!BoundingBox.Contains(item.BoundingBox))
			{
				return false;
			}

			// Halves are generated recursively on the way down until the box is too small or the
			// item fits neither half. If no half accepts the item, the new list is discarded and
			// the item stays here.
			if(SubNodes.Count == 0)
			{
				var list = GenerateSubNodes();
				foreach(var quadNode in list)
				{
					if(quadNode.Insert(item))
					{
						this.SubNodes = list;
						return true;
					}
				}
			}
			else
			{
				foreach(var quadNode in SubNodes)
				{
					if(quadNode.Insert(item))
					{
						return true;
					}
				}
			}

			this.ContentList.Add(item);
			return true;

		}

		private List<QuadTreeNode<T>> GenerateSubNodes()
		{
			var newSubNodes = new List<QuadTreeNode<T>>(2);
			// When the product of the two deltas is 0.0000001 or less, no halves are produced,
			// which ends the descent.
			if(this.BoundingBox.DeltaLat * this.BoundingBox.DeltaLng <= 0.0000001)
			{
				return newSubNodes;
			}
			var newDeltaLon = this.BoundingBox.DeltaLng / 2;
			var newDeltaLat = this.BoundingBox.DeltaLat / 2;

			var min = this.BoundingBox.MinCoords;
			var max = this.BoundingBox.MaxCoords;

			// Splits across the longer side. A 10 by 4 box gives half-deltas 5 and 2, and 5 * 0.7
			// = 3.5 > 2, so it splits into longitude 0..5 and 5..10. A 4 by 4 box gives 1.4 > 2,
			// which is false, so it splits by latitude.
			if(newDeltaLon * 0.7 > newDeltaLat)
			{
				var max1 = new Coordinates(min.longitude + newDeltaLon, min.latitude, 0);
				var min2 = new Coordinates(min.longitude + newDeltaLon, max.latitude, 0);
				newSubNodes.Add(new QuadTreeNode<T>(new BoundingBox(min, min2)));
				newSubNodes.Add(new QuadTreeNode<T>(new BoundingBox(max1, max)));
			}
			else
			{
				var max1 = new Coordinates(min.longitude, min.latitude + newDeltaLat, 0);
				var min2 = new Coordinates(max.longitude, min.latitude + newDeltaLat, 0);
				newSubNodes.Add(new QuadTreeNode<T>(new BoundingBox(min, min2)));
				newSubNodes.Add(new QuadTreeNode<T>(new BoundingBox(max1, max)));
			}

			return newSubNodes;
		}
	}

	/// <summary>
	/// Pairs a stored payload with the box the tree uses to place and find it.
	/// </summary>
	public class QuadTreeElem<T>
	{
		public readonly BoundingBox BoundingBox;
		public readonly T GeoFence;

		public QuadTreeElem(T geofence, Coordinates minCoord, Coordinates maxCoord)
		{
			this.GeoFence = geofence;
			this.BoundingBox = new BoundingBox(minCoord, maxCoord);
		}
	}
}

/*
 * Spatial index over elements that each carry a bounding box, under a single root node with a
 * fixed area. Insert hands items to the root, which pushes each one down to the deepest half that
 * fully contains it. Queries walk the tree depth-first with an explicit stack and report each
 * stored element whose box contains a point or overlaps a rectangle. GetContains builds and
 * returns a list. GetContainsWithOutAlloc is a lazy iterator that reuses a stack supplied by the
 * caller.
 */
using GarraTix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZennoDor
{
	public class QuadTreeGeoFence<T>
	{
		/// <summary>
		/// Its box is fixed at construction and bounds everything the tree can hold.
		/// </summary>
		private readonly QuadTreeNode<T> rootNode;
		
		public QuadTreeGeoFence(Coordinates min, Coordinates max)
		{
			var bb = new BoundingBox(min,max);
			this.rootNode = new QuadTreeNode<T>(bb);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Insert(QuadTreeElem<T> item)
		{
			// The result of the node's Insert is dropped. An item whose box is not inside the root
			// box is therefore not stored, and no query returns it.
			rootNode.Insert(item);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public IEnumerable<QuadTreeElem<T>> GetContains(Coordinates point)
		{
			var geofences = new List<QuadTreeElem<T>>();
			// Returns an empty list at once when nothing is stored or the point lies outside the
			// root box, which includes a point on its maximum edge.
			if(rootNode.IsEmpty || !rootNode.BoundingBox.Contains(point))
			{
				return geofences;
			}

			var stack = new Stack<QuadTreeNode<T>>();
			stack.Push(rootNode);
			while(stack.Count != 0)
			{
				var node = stack.Pop();
				// Elements are tested at every visited node, not only at leaves, because an item
				// too large for either half stays in that node's own ContentList.
				foreach(var coords in node.ContentList)
				{
					if(coords.BoundingBox.Contains(point))
					{
						geofences.Add(coords);
					}
				}
				foreach(var subNode in node.SubNodes)
				{
					if(!node.IsEmpty && node.BoundingBox.Contains(point))
					{
						stack.Push(subNode);
					}
				}
			}
			return geofences;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public IEnumerable<QuadTreeElem<T>> GetContains(Coordinates point1, Coordinates point2)
		{
			var geofences = new List<QuadTreeElem<T>>();
			// Uses the same corner normalisation as BoundingBox.IntersectsWith(Coordinates,
			// Coordinates), so point1 and point2 may be any two opposite corners.
			Coordinates min = new Coordinates();
			Coordinates max = new Coordinates();
			if(point1.longitude < point2.longitude)
			{
				min.longitude = point1.longitude;
				max.longitude = point2.longitude;
			}
			else
			{
				max.longitude = point1.longitude;
				min.longitude = point2.longitude;
			}

			if(point1.latitude < point2.latitude)
			{
				min.latitude = point1.latitude;
				max.latitude = point2.latitude;
			}
			else
			{
				max.latitude = point1.latitude;
				min.latitude = point2.latitude;
			}


			if(rootNode.IsEmpty || !rootNode.BoundingBox.IntersectsWithOrder(min, max))
			{
				return geofences;
			}

			var stack = new Stack<QuadTreeNode<T>>();
			stack.Push(rootNode);
			while(stack.Count != 0)
			{
				var node = stack.Pop();
				foreach(var coords in node.ContentList)
				{
					if(coords.BoundingBox.IntersectsWithOrder(min, max))
					{
						geofences.Add(coords);
					}
				}
				foreach(var subNode in node.SubNodes)
				{
					if(!node.IsEmpty && node.BoundingBox.IntersectsWithOrder(min,max))
					{
						stack.Push(subNode);
					}
				}
			}
			return geofences;
		}

		/// <summary>
		/// Because of deferred execution, nothing runs and the caller's stack is not cleared until
		/// enumeration starts. Two enumerations must not share one stack at the same time, since
		/// each one clears it and pushes into it.
		/// </summary>
		public IEnumerable<QuadTreeElem<T>> GetContainsWithOutAlloc(Coordinates point, Stack<QuadTreeNode<T>> stack)
		{
			if(rootNode.IsEmpty || !rootNode.BoundingBox.Contains(point))
			{
				yield break;
			}
			
			stack.Clear();
			stack.Push(rootNode);
			while(stack.Count != 0)
			{
				var node = stack.Pop();
				foreach(var coords in node.ContentList)
				{
					if(coords.BoundingBox.Contains(point))
					{
						yield return coords;
					}
				}
				foreach(var subNode in node.SubNodes)
				{
					// Children are pruned by their own emptiness and box, so only halves that
					// could hold the point get pushed.
					if(!subNode.IsEmpty && subNode.BoundingBox.Contains(point))
					{
						stack.Push(subNode);
					}
				}
			}
		}

		public IEnumerable<QuadTreeElem<T>> GetContainsWithOutAlloc(Coordinates point1, Coordinates point2, Stack<QuadTreeNode<T>> stack)
		{
			Coordinates min = new Coordinates();
			Coordinates max = new Coordinates();
			if(point1.longitude < point2.longitude)
			{
				min.longitude = point1.longitude;
				max.longitude = point2.longitude;
			}
			else
			{
				max.longitude = point1.longitude;
				min.longitude = point2.longitude;
			}

			if(point1.latitude < point2.latitude)
			{
				min.latitude = point1.latitude;
				max.latitude = point2.latitude;
			}
			else
			{
				max.latitude = point1.latitude;
				min.latitude = point2.latitude;
			}


			// When the root is empty or the rectangle misses it, the iterator ends before it
			// touches the caller's stack.
			if(rootNode.IsEmpty || !rootNode.BoundingBox.IntersectsWithOrder(min, max))
			{
				yield break;
			}
			
			stack.Clear();
			stack.Push(rootNode);
			while(stack.Count != 0)
			{
				var node = stack.Pop();
				foreach(var coords in node.ContentList)
				{
					if(coords.BoundingBox.IntersectsWithOrder(min, max))
					{
						yield return coords;
					}
				}
				foreach(var subNode in node.SubNodes)
				{
					if(!subNode.IsEmpty && subNode.BoundingBox.IntersectsWithOrder(min,max))
					{
						stack.Push(subNode);
					}
				}
			}
		}
	}
}

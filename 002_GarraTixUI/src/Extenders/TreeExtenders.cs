/*
 * Steps to the previous or next node in depth-first preorder. The TreeNode versions wrap around
 * the whole tree and collapse each parent they climb out of. The TreeListNode versions do not
 * collapse, and at either end they return null. For example, in A(A1, A2), B, the next node after
 * A2 is B and A is collapsed, while the node before A1 is A.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace GarraTix.UI.Extenders
{
	public static class TreeExtenders
	{
		public static TreeNode getPrevTreeNode(this TreeNode currNode)
		{
			TreeNode newNode = currNode;

			if(newNode.PrevNode == null)
			{
				newNode = newNode.Parent;

				if(newNode == null)
				{
					// At the first root node, the search wraps to the deepest last descendant of
					// the last root.
					newNode = currNode.TreeView.Nodes[currNode.TreeView.Nodes.Count - 1];
					while(newNode.LastNode != null)
					{
						newNode = newNode.LastNode;
					}
				}
				else
					newNode.Collapse();
			}
			else
			{
				newNode = newNode.PrevNode;

				while(newNode.LastNode != null)
				{
					newNode = newNode.LastNode;
				}
			}

			return newNode;
		}

		public static TreeNode getNextTreeNode(this TreeNode currNode)
		{
			TreeNode newNode = currNode;

			if(newNode.FirstNode == null)
			{
				while(true)
				{
					if(newNode.NextNode != null)
					{
						newNode = newNode.NextNode;
						break;
					}
					newNode = newNode.Parent;
					if(newNode == null)
					{
						newNode = currNode.TreeView.Nodes[0];
						break;
					}
					// Collapses each ancestor whose subtree is left before its NextNode is
					// checked.
					newNode.Collapse();
				}
			}
			else
			{
				newNode = newNode.FirstNode;
			}

			return newNode;
		}

		public static TreeListNode getPrevTreeListNode(this TreeListNode currNode)
		{
			TreeListNode newNode = currNode;

			if(newNode.PrevNode == null)
			{
				// The first child steps up to its parent; a first root gets null here.
				newNode = newNode.ParentNode;
			}
			else
			{
				newNode = newNode.PrevNode;

				while(newNode.LastNode != null)
				{
					newNode = newNode.LastNode;
				}
			}

			return newNode;
		}

		public static TreeListNode getNextTreeListNode(this TreeListNode currNode)
		{
			TreeListNode newNode = currNode;

			if(newNode.FirstNode == null)
			{
				while(true)
				{
					if(newNode.NextNode != null)
					{
						newNode = newNode.NextNode;
						break;
					}
					newNode = newNode.ParentNode;
					if(newNode == null)
					{
						// Past the last node, newNode is null and is returned as null.
						break;
					}
				}
			}
			else
			{
				newNode = newNode.FirstNode;
			}

			return newNode;
		}
	}
}

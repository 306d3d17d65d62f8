/*
 * Shows or hides tree-list nodes by a search pattern. GetInstance parses the lowercased pattern
 * into terms on one shared instance, and Execute is then applied to each node. A node stays
 * visible when any column's lowercased text contains any term, and a matching node also shows and
 * expands its parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZennoDor
{
	public class FilterNodeOperation : TreeListOperation
	{
		private static FilterNodeOperation _instance;

		private string[] _terms;

		private FilterNodeOperation()
		{
		}

		public static FilterNodeOperation GetInstance(string pattern)
		{
			if (_instance == null)
			{
				_instance = new FilterNodeOperation();
			}
			// Terms are replaced on every call, so the shared instance reflects only the latest
			// pattern.
			_instance._terms = ParseTerms(pattern.ToLower());
			return _instance;
		}

		public override void Execute(TreeListNode node)
		{
			// With no terms, every node's visibility is left as it was.
			if (!_terms.Any())
			{
				return;
			}
			if (Matches(node, _terms))
			{
				node.Visible = true;
				if (node.ParentNode == null)
				{
					return;
				}
				// Only the direct parent is revealed; higher ancestors are not touched here.
				node.ParentNode.Visible = true;
				node.ParentNode.Expanded = true;
			}
			else
			{
				node.Visible = false;
			}
		}

		private static bool Matches(TreeListNode a, string[] e)
		{
			IEnumerator enumerator = a.TreeList.Columns.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					TreeListColumn treeListColumn = (TreeListColumn)enumerator.Current;
					object value = a.GetValue(treeListColumn);
					if (value != null)
					{
						Func<string, bool> func = value.ToString().ToLower().Contains;
						if (e.Any(func))
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return false;
		}

		private static string[] ParseTerms(string a)
		{
			List<string> list = new List<string>();
			string[] array = a.Split(new char[]
			{
				'"'
			});
			for (int i = 0; i < array.Length; i++)
			{
				// Even-indexed pieces lie outside double quotes, so quoted text is dropped: x "y
				// z" w yields the words x and w.
				if (i % 2 == 0)
				{
					list.AddRange(array[i].Split(new char[]
					{
						' '
					}, StringSplitOptions.RemoveEmptyEntries));
				}
			}
			int count = list.Count;
			if (count == 0)
			{
				return new string[0];
			}
			List<string> list2 = new List<string>();
			// array2 is a stack of 1-based word indices that strictly increase from depth 1 to
			// num, and each step emits one ordered subset of the words.
			int[] array2 = new int[count + 1];
			array2[0] = 0;
			int num = 0;
			StringBuilder stringBuilder = new StringBuilder();
			// This is a depth-first walk. For the words [a,b] it emits a, a\b and b, then stops at
			// depth 0, so n words give 2^n−1 backslash-joined terms.
			while (true)
			{
				if (array2[num] < count)
				{
					array2[num + 1] = array2[num] + 1;
					num++;
				}
				else
				{
					array2[num - 1]++;
					num--;
				}
				if (num == 0)
				{
					break;
				}
				int j = 1;
				for (; j < num; j++)
				{
					stringBuilder.Append(list[array2[j] - 1] + "\\");
				}
				stringBuilder.Append(list[array2[j] - 1]);
				list2.Add(stringBuilder.ToString());
				stringBuilder.Clear();
			}
			return list2.ToArray();
		}
	}
}

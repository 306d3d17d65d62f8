using System.Linq;
using System.Text;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZennoDor.UI.Classes
{
	/// <summary>
	/// Класс, выполняющий операцию поиска по указанному шаблону в элементах TreeList
	/// </summary>
	public class FilterNodeOperation : TreeListOperation
	{
		private static FilterNodeOperation _instance;

		private string[] _pattern;

		/// <summary>
		/// Приватный конструктор
		/// </summary>
		private FilterNodeOperation()
		{
		}

		/// <summary>
		/// Получает экземпляр класса
		/// </summary>
		/// <param name="pattern">Шаблон, который необходимо найти</param>
		/// <returns></returns>
		public static FilterNodeOperation GetInstance(string pattern)
		{
			if (_instance == null)
			{
				_instance = new FilterNodeOperation();
			}
			_instance._pattern = GetWordVariants(pattern.ToUpper());
			return _instance;
		}

		/// <summary>
		/// Выполняет операцию поиска
		/// </summary>
		/// <param name="node"></param>
		public override void Execute(TreeListNode node)
		{
			if (_pattern.Any() == false)
			{
				return;
			}
			var result = FindNode(node, _pattern);
			if (result)
			{
				node.Visible = true;
				if (node.ParentNode == null)
				{
					return;
				}
				node.ParentNode.Visible = true;
				node.ParentNode.Expanded = true;
			}
			else
			{
				node.Visible = false;
			}
		}

		/// <summary>
		/// Ищет указанный шаблон в узле
		/// </summary>
		/// <param name="node"></param>
		/// <param name="pattern">указанный шаблон</param>
		/// <returns></returns>
		private static bool FindNode(TreeListNode node, string[] pattern)
		{
			foreach (var column in node.TreeList.Columns)
			{
				var value = node.GetValue(column);
				if (value == null)
				{
					continue;
				}
				if (pattern.Any(value.ToString().ToUpper().Contains) == false)
					continue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Возвращает массив из слов, подходящих под шаблон
		/// </summary>
		/// <param name="str">Шаблон</param>
		/// <returns></returns>
		private static string[] GetWordVariants(string str)
		{
			string[] source = str.Split('"');
			var list = new System.Collections.Generic.List<string>();
			for (int i = 0; i < source.Length; i++)
			{
				if (i % 2 == 0)
				{
					list.AddRange(source[i].Split(new char[]
					{
							' '
					}, System.StringSplitOptions.RemoveEmptyEntries));
				}
			}
			int count = list.Count;
			if (count == 0)
			{
				return new string[0];
			}
			var list2 = new System.Collections.Generic.List<string>();
			var numArray = new int[count + 1];
			int num2 = 0;
			numArray[0] = 0;
			while (true)
			{
				if (numArray[num2] < count)
				{
					numArray[num2 + 1] = numArray[num2] + 1;
					num2++;
				}
				else
				{
					numArray[num2 - 1]++;
					num2--;
				}
				if (num2 == 0)
				{
					break;
				}
				var stringBuilder = new StringBuilder();
				int j;
				for (j = 1; j < num2; j++)
				{
					stringBuilder.Append(list[numArray[j] - 1] + " ");
				}
				stringBuilder.Append( list[numArray[j] - 1]);
				list2.Add( stringBuilder.ToString());
			}
			return  list2.ToArray();
		}
	}
}

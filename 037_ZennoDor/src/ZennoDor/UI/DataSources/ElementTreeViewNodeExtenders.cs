using System.Collections.Generic;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.DataSources
{
    /// <summary>
    /// Функции расширения для использования с объектом ElementTreeListNode
    /// </summary>
    public static class ElementTreeViewNodeExtenders
    {
        /// <summary>
        /// Получить уникальный ID для добавления в коллекцию
        /// </summary>
        /// <returns>ID</returns>
        public static int GetUniqueID(this List<ElementTreeListNode> nodes)
        {
            int ID = 0;

            // проверяем 
            if (nodes.Count == 0)
            {
                return 0;
            }

            // читаем ID всех элементов
            int[] PelriMex = new int[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                PelriMex[i] = nodes[i].ID;
            }

            // сортируем (для быстрого поиска свободных индексов)
            System.Array.Sort(PelriMex);

            // обрабатываем (начинаем со следующего за наименьшим индекса,
            // если он занят - увеличиваем на 1 и проверяем дальше)
            ID = PelriMex[0] + 1;
            for (int a = 1; a < nodes.Count; a++)
            {
                if (ID == PelriMex[a])
                {
                    ID = PelriMex[a] + 1;
                }
            }

            return ID;
        }
    }
}

using System;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет реализацию <see cref="ICommonFile"/>.
    /// </summary>
    public class CommonFile : InheritedObjectBase, ICommonFile, IInheritedObject
    {
        public CommonFile()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="CommonFile"/> с указанным именем и содержимым.
        /// </summary>
        /// <param name="name">Имя файла.</param>
        /// <param name="content">Содержимое файла.</param>
        public CommonFile(string name, byte[] content)
        {
            Name = name;
            Content = content;
            // Size follows the content length given here, 0 for null, but later changes to Content
            // do not update Size.
            Size = content == null ? 0 : content.Length;
        }

        /// <summary>
        /// Имя файла.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Размер файла.
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Дата и время изменения файла.
        /// </summary>
        public DateTime ModificationDateTime { get; set; }

        /// <summary>
        /// Хэш содержимого файла.
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// Содержимое файла.
        /// </summary>
        public byte[] Content { get; set; }
    }
}

namespace ServerClient
{
    /// <summary>
    /// Элемент передачи
    /// </summary>
    internal class TransferItem
    {
        #region Поля

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id;

        /// <summary>
        /// Состояние
        /// </summary>
        public ConnectionOptions State;

        /// <summary>
        /// Имя
        /// </summary>
        public string Name;

        /// <summary>
        /// Путь
        /// </summary>
        public string Path;

        /// <summary>
        /// Размер
        /// </summary>
        public int Size;

        /// <summary>
        /// Позиция
        /// </summary>
        public int Position;

        /// <summary>
        /// Содержимое
        /// </summary>
        public byte[] Content;

        /// <summary>
        /// Признак ожидания
        /// </summary>
        public bool IsPending = true;

        #endregion
    }
}

namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// Values are implicit: GetList = 0, GetValue = 1, SetValue = 2, Remove = 3. Inserting or
    /// reordering members shifts every later value.
    /// </summary>
    internal enum AttributeControlRequestType : ushort
    {
        /// <summary>
        /// Получить список атрибутов (пары key, type и длины списка: KeyTypeLengthList).
        /// </summary>
        GetList,

        /// <summary>
        /// Получить значения атрибутов (если запрощен список атрибутов - пары key:value).
        /// </summary>
        GetValue,

        /// <summary>
        /// Установить значения атрибутов.
        /// </summary>
        SetValue,

        /// <summary>
        /// Удалить атрибут.
        /// </summary>
        Remove
    }
}

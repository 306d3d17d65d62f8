namespace ServerProtocol.Structure
{
    /// <summary>
    /// Идентификатор статуса файла.
    /// </summary>
    public enum FileSizeStatus
    {
        /// <summary>
        /// Размер различный.
        /// </summary>
        Different = 0,
        /// <summary>
        /// Размер одинаковый.
        /// </summary>
        Same = 1,

        /// <summary>
        /// Размер по умолчанию, если не удается определить статус файла.
        /// </summary>
        Default = 100,
        // the names 012's servers' explorer gives the status filter's items (its status column's images)
        None = Same,
        Ready = Default,
        Normal = Different,
    }
}

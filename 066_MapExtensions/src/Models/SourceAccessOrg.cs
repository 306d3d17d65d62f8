namespace Map.Extensions.Models
{
    /// <summary>
    /// Организация для включения выделения
    /// </summary>
    public class SourceAccessOrg
    {
        /// <summary>
        /// ИД организации или выделения
        /// </summary>
        public int IDC { get; set; }
    }
}

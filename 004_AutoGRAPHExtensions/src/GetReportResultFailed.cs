namespace AutoGRAPH.Extensions
{
    /// <summary> Ошибка. </summary>
    public class GetReportResultFailed : GetReportResultBase
    {
        /// <summary> Сообщение об ошибке. </summary>
        public string ErrorMessage { get; }

        /// <summary> Конструктор. </summary>
        /// <param name="errorMessage"> Сообщение об ошибке. </param>
        public GetReportResultFailed(string errorMessage)
        {
            // Stored as given, so a null or empty message is kept and passed on unchanged.
            ErrorMessage = errorMessage;
        }
    }
}

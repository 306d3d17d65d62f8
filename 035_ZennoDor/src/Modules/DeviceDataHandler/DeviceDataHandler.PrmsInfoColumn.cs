namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The columns of the parameters' information table (their names are the column names).
        /// </summary>
        public enum PrmsInfoColumn
        {
            vehicle_Guid,
            vehicle_Group,
            vehicle_Name,
            vehicle_Number,
            vehicle_SerialNo,
            vehicle_Image,
            row_Type,
            row_Image,
            trip_Index,
            trip_Description,
            stage_Index,
            stage_Description,
            status_Index,
            status_Description,
            status_Image
        }
    }
}

namespace ZennoDor.UI.Classes
{
    /// <summary>
    /// The names of the value editors a registry value repository holds (each editor's Name): GetRepositoryItem
    /// picks the editor of a property's type by it.
    /// </summary>
    public enum RepositoryItemName
    {
        None,
        rpei_edit,
        rpei_int32,
        rpei_datetime,
        rpei_TimeSpan,
        rpei_memoString,
        rpei_ARGB,
        rpei_boolean,
        rpei_string_w_range,
        rpei_string_ro,
        rpei_button,
        rpei_ElementDevice,
        rpei_ElementGeofence,
        rpei_ElementDriver,
        rpei_ElementImplement,
        rpei_ElementTask,
        rpei_field_value_media,
        rpei_dayofweek,
        /// <summary>The property type combo (the sheets' type columns).</summary>
        RepositoryRegistryType
    }
}

namespace ZennoDor.Classes.Import
{
    /// <summary>
    /// The message filter section of an imported device's advanced properties; its values are read by nothing, so it
    /// keeps none (the JSON reader skips them).
    /// </summary>
    public class MsgFilter
    {
    }
}

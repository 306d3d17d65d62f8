namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Functions of the expressions that the operator list names beside the operators.
    /// </summary>
    internal enum FuncName
    {
        ExpConvert
    }
}

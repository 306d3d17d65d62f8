using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Classes
{
    internal sealed class DevPrmAssemblyInfo
    {
        public DeviceParameter parameter;
        public AssemblyContainer container;
        public AssemblyCompilerExpression compExpression;
        public DevPrmAssemblyInfo(DeviceParameter parameter, AssemblyContainer container, AssemblyCompilerExpression compExpression)
        {
            this.parameter = parameter;
            this.container = container;
            this.compExpression = compExpression;
        }
    }
}

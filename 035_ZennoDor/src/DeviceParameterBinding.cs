using ZennoDor.Modules;

internal sealed class DeviceParameterBinding
{
	public DeviceDataHandler.DeviceParameter Parameter;
	public DeviceDataHandler.AssemblyContainer Container;
	public sy Context;

	public DeviceParameterBinding(DeviceDataHandler.DeviceParameter parameter, DeviceDataHandler.AssemblyContainer container, sy context)
	{
		Parameter = parameter;
		Container = container;
		Context = context;
	}
}

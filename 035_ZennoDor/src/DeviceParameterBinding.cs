/*
 * Groups one device parameter, the assembly container it came from and its expression context, so
 * the three can be passed around together as one object.
 */
using ZennoDor.Classes;
using DeviceDataHandler = ZennoDor.Modules.DeviceDataHandler;

internal sealed class DeviceParameterBinding
{
	public DeviceDataHandler.DeviceParameter Parameter;
	public DeviceDataHandler.AssemblyContainer Container;
	public ExpressionFields Context;

	public DeviceParameterBinding(DeviceDataHandler.DeviceParameter parameter, DeviceDataHandler.AssemblyContainer container, ExpressionFields context)
	{
		Parameter = parameter;
		Container = container;
		Context = context;
	}
}

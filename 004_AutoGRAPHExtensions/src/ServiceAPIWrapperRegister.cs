/*
 * Registers ServiceAPIWrapper as the IServiceAPIWrapper implementation in a DryIoc container and
 * returns the container for chaining.
 */
using DryIoc;
using AutoGRAPH.Extensions.Service;

namespace AutoGRAPH.Extensions
{
	public static class ServiceAPIWrapperRegister
	{
		public static IContainer UseServiceAPIWrapper(this IContainer c)
		{
			c.Register<IServiceAPIWrapper, ServiceAPIWrapper>();
			return c;
		}
	}
}

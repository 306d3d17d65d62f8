/*
 * Adds the device command manager to a DryIoc container as a singleton, made from the resolver the
 * first time it is resolved, and returns the container so calls can be chained.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using JallaDex;
using DBLayer;
using DryIoc;

namespace Map.Extensions.Services
{
    public static class Register_DeviceCommandManager
    {
        public static IContainer UseDeviceCommandManager(this IContainer container)
        {
            container.RegisterDelegate<IDeviceCommandManager>(s => new DeviceCommandManager(s), Reuse.Singleton);
            return container;
        }
    }
}

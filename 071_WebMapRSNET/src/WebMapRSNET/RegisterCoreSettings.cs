/*
 * Seeds a DryIoc container with the basic services the later registrations depend on. It sets the
 * global static container and module folder, and it registers the supplied settings and logger as
 * instances. It adds system paths rooted at the application directory and a transient HTTP client
 * wrapper. UseDependencies resolves ISystemSettings, so this registration must come first.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Multicast;
using AutoGRAPHMonitor;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using Map.Extensions;
using Map.Extensions.Services;
using NLog;
using Shared;
using System.IO;
using System.Timers;
using DryIoc;
using Config;

namespace WebMapRSNET {
  static class RegisterCoreSettings {

    internal static IContainer UseCoreSettings(this IContainer c, string appRootDirectory, ISystemSettings systemSettings, ILogger logger, ConfigSection settings) {
      GlobalSettings.Container = c;
      // The chained assignment points both static folders at appRootDirectory.
      GlobalSettings.modulesFolder =
      AssemblyCompiler.AssembliesDirectory = appRootDirectory;
      c.UseInstance<ISystemSettings>(systemSettings);
      // The delegate runs at resolve time. Three of the paths are the application root. The
      // address base location comes from config, or from a subfolder of the root when the config
      // value is null.
      c.RegisterDelegate<ISystemPaths>((DryIoc.IResolverContext r)
        => new CustomSystemPaths(appRootDirectory
                              , appRootDirectory
                              , appRootDirectory
                              , settings.General.AddressBaseLocation??Path.Combine(appRootDirectory, A.g.bz(13813))
                              ));
      c.UseInstance<ILogger>(logger);
      // A new wrapper is made on each resolve. allowDisposableTransient lets DryIoc accept the
      // transient registration, and disposal is left to whoever resolves it.
      c.RegisterDelegate<HttpClientWrapper>(r => {
        return new HttpClientWrapper();
      }, DryIoc.Reuse.Transient, DryIoc.Setup.With(allowDisposableTransient: true));
      return c;
    }
  }
}

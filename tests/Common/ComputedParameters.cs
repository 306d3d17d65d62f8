// The set-up of the tests that have the data handler compute a device's parameters (035 CalcPrmsSettings.createValuators,
// DeviceParameter.calculate, DeviceDataHandler): the compiler's folder with the assemblies a compiled expression references,
// and the program's container with the logger, the value formatters and the language (the parameters' captions read it,
// the scheme opening registers it); the container before is put back after each test.
using System;
using System.Collections.Generic;
using System.IO;
using DryIoc;
using GarraTix;
using NLog;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Common
{
    public abstract class ComputedParameters : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private sealed class Formatters : IDataViewerFormatters
        {
            public string ToCustomString(object value, string format) => Convert.ToString(value);
            public string CrdsToString(Coordinates crds) => crds.ToString();
        }

        static ComputedParameters()
        {
            var dir = Path.Combine(Path.GetTempPath(), "params-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(typeof(ExpressionBase).Assembly.Location, Path.Combine(dir, "GarraTix.dll"));
            File.Copy(typeof(object).Assembly.Location, Path.Combine(dir, "mscorlib.dll"));
            AssemblyCompiler.AssembliesDirectory = dir;
        }

        protected ComputedParameters()
        {
            var container = new Container();
            container.RegisterInstance<ILogger>(LogManager.GetLogger("tests"));
            container.RegisterInstance<IDataViewerFormatters>(new Formatters());
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;
    }
}

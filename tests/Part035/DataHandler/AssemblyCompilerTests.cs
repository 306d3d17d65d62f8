using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Loader;
using DryIoc;
using GarraTix;
using NLog;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    // A device-data expression as the handler compiles it (Roslyn, against GarraTix.dll and mscorlib.dll of the
    // program's directory), made through the compiled class's factory and computed over a few entries; a source
    // that does not compile is reported in its fields, not thrown.
    public class AssemblyCompilerTests
    {
        private sealed class Formatters : IDataViewerFormatters
        {
            public string ToCustomString(object value, string format) => Convert.ToString(value);
            public string CrdsToString(Coordinates crds) => crds.ToString();
        }

        static AssemblyCompilerTests()
        {
            var dir = Path.Combine(Path.GetTempPath(), "ecompiler-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(typeof(ExpressionBase).Assembly.Location, Path.Combine(dir, "GarraTix.dll"));
            File.Copy(typeof(object).Assembly.Location, Path.Combine(dir, "mscorlib.dll"));
            AssemblyCompiler.AssembliesDirectory = dir;
            var container = new Container();
            container.RegisterInstance<ILogger>(LogManager.GetLogger("tests"));
            container.RegisterInstance<IDataViewerFormatters>(new Formatters());
            GlobalSettings.Container = container;
        }

        private static (ExpressionFields, AssemblyCompilerResultEx) Compile(string name, string code, Type unit = null)
        {
            var fields = new ExpressionFields { Name = name, Code = code, OwnerType = typeof(CrdDependentFields), UnitExpectedType = unit ?? typeof(double) };
            var defs = new List<ExpressionDefinition> { new ExpressionDefinition(fields, AssemblyCompilerMode.Standart) };
            return (fields, AssemblyCompiler.Compile(new AssemblyLoadContext(name), defs, new HashSet<string>(), "", null));
        }

        [Fact]
        public void Expression_IsCompiled_AndComputedPerEntry()
        {
            var (fields, result) = Compile("Speed2", "NextSpeed * 2 + Distance / 1000");
            Assert.True(fields.compile_success, fields.source_code_error);
            // it reads fields of the entry, so it is not complete by itself
            Assert.False(fields.SuccessInstantiate);

            var made = AssemblyCompiler.Compile<double, object>(new AssemblyContainer { asm = result.assembly, postfix = "Speed2" },
                new ExpressionBaseInitInfo(), new ParameterInitInfo(null));
            var expr = (CrdDependentFields)made.instance;
            Assert.IsType<Formatters>(expr.DataFormatters);
            double[] speeds = { 10, 45.5, 0 }, distances = { 1000, 2500, 4000 };
            var values = new double[3];
            for (int i = 0; i < 3; i++)
            {
                expr.NextSpeed = speeds[i];
                expr.Distance = distances[i];
                expr.___Invoke(values, i, null);
            }
            Assert.Equal(new double[] { 21, 93.5, 4 }, values);
        }

        [Fact]
        public void CompileError_IsReportedInTheFields()
        {
            var (fields, result) = Compile("Broken", "NextSpeed * Unknown");
            Assert.False(fields.compile_success);
            Assert.Contains("Unknown", fields.source_code_error);
            Assert.Null(result.assembly);
        }

        // a value type whose argument is itself generic is written as C# names, not as the reflection name of the inner type
        [Fact]
        public void NestedGenericValueType_Compiles()
        {
            var (fields, _) = Compile("Lists", "new Dictionary<string, List<int>>()", typeof(Dictionary<string, List<int>>));
            Assert.True(fields.compile_success, fields.source_code_error);
        }
    }
}

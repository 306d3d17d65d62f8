using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using AutoGRAPH.Extensions;
using DBLayer;
using Xunit;

namespace Tests.Part004
{
    public class ReportFactoryTests
    {
        [Fact]
        public void A_missing_reports_folder_lists_no_reports()
        {
            var paths = new SystemPaths(".", Path.Combine(Path.GetTempPath(), "noreports_" + Guid.NewGuid().ToString("N")), ".");
            var settings = Fake<ISystemSettings>.Create(new Dictionary<string, Func<object[], object>> { ["get_DefaultLocale"] = _ => CultureInfo.GetCultureInfo("ru") });
            var factory = new ReportFactory(paths, settings, NLog.LogManager.GetLogger("test"));

            Assert.Empty(factory.GetReports("ru"));
            Assert.Null(factory.GetReport("trips", "ru"));
        }
    }
}

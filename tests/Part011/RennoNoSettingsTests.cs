using System;
using System.Collections.Generic;
using GarraTix;
using RennoNo.Module;
using RennoNo.Module.Settings;
using Xunit;

namespace Tests.Part011
{
    public class RennoNoSettingsTests
    {
        [Fact]
        public void The_loader_module_brings_its_loading_settings_back_into_range_when_it_checks_them()
        {
            IAutoGRAPHModule module = new DeviceDataLoaderModule();
            var settings = new ModIndSettings
            {
                RequestAttempts = 15,
                DefaultPort = 0,
                PanelViewMode = (ModIndSettings.ViewMode)7,
                MaxLoadingThreadCount = 0,
            };

            var result = module.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { settings }, new List<string>(), Guid.Empty);

            var checkedSettings = (IAutoGRAPHSettings[])result.settingsArray;
            Assert.Same(settings, checkedSettings[0]);
            Assert.Equal((10, 1, ModIndSettings.ViewMode.Tabbed, 1),
                (settings.RequestAttempts, settings.DefaultPort, settings.PanelViewMode, settings.MaxLoadingThreadCount));
            Assert.True(settings.IsCorrect());
        }

        [Fact]
        public void A_device_s_lone_sort_settings_get_the_additional_loading_settings_beside_them()
        {
            IAutoGRAPHModule module = new DeviceDataLoaderModule();

            var result = module.SettingsObjectValidate(null, new IAutoGRAPHSettings[] { new DataSortSettings() }, new List<string>(), Guid.Empty);

            var checkedSettings = (IAutoGRAPHSettings[])result.settingsArray;
            Assert.Equal(2, checkedSettings.Length);
            Assert.IsType<AdditionalLoadingDevSettings>(checkedSettings[1]);
        }

        [Fact]
        public void An_ier_import_gives_a_device_without_settings_new_ones_holding_its_password()
        {
            var module = new DeviceDataLoaderModule();
            object grpCom = null, grpInd = null, elmCom = null, elmInd = null;

            module.ImportSettings(ElementType.Device, "ier", new Dictionary<string, string> { ["Password"] = "s3cret" },
                null, null, ref grpCom, ref grpInd, ref elmCom, ref elmInd, 1234567);

            Assert.Equal("s3cret", Assert.IsType<DevIndSettings>(((IAutoGRAPHSettings[])elmInd)[0]).Password);
        }

        [Fact]
        public void A_monthly_schedule_runs_on_the_next_listed_day_or_month_s_last_day_after_the_last_run()
        {
            var lastDay = new MonthlyPeriodSetting { MonthDays = new uint[] { 10 }, LastDay = true, Time = TimeSpan.FromHours(3) };
            var day31 = new MonthlyPeriodSetting { MonthDays = new uint[] { 31 }, LastDay = false, Time = TimeSpan.FromHours(3) };

            Assert.Equal(new DateTime(2026, 5, 31, 3, 0, 0), lastDay.CalcNextRunDateTime(new DateTime(2026, 5, 20, 12, 0, 0)));
            Assert.Equal(new DateTime(2026, 6, 10, 3, 0, 0), lastDay.CalcNextRunDateTime(new DateTime(2026, 5, 31, 12, 0, 0)));
            Assert.Equal(new DateTime(2026, 5, 31, 3, 0, 0), day31.CalcNextRunDateTime(new DateTime(2026, 3, 31, 12, 0, 0)));
        }
    }
}

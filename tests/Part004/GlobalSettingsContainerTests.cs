using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using AutoGRAPH.Extensions;
using BrariNo;
using DBLayer;
using DryIoc;
using GarraTix;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// The container's Get of a loaded organisation: the database is asked for newer objects once the cached
    /// objects' last update is older than the cache time, and not before.
    /// </summary>
    public class GlobalSettingsContainerTests
    {
        private const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        /// <summary>
        /// A container holding one loaded organisation whose objects were last updated at <paramref name="updated"/>;
        /// its database counts the times it is asked for (and then fails, as no server is given).
        /// </summary>
        private static GlobalSettingsContainer loaded(Guid uid, DateTime updated, out Func<int> asked)
        {
            // the class's own empty settings, made at its first use, take the performance counters from the program's container
            var before = ZennoDor.Classes.GlobalSettings.Container;
            var folder = ZennoDor.Classes.GlobalSettings.shellFolder;
            var program = new Container();
            program.RegisterInstance(Fake<PerformanceCounters.IPerformanceCounters>.Create(new Dictionary<string, Func<object[], object>>()));
            ZennoDor.Classes.GlobalSettings.Container = program;
            try { RuntimeHelpers.RunClassConstructor(typeof(GlobalSettingsService).TypeHandle); }
            finally { ZennoDor.Classes.GlobalSettings.Container = before; ZennoDor.Classes.GlobalSettings.shellFolder = folder; }

            var settings = (GlobalSettingsService)FormatterServices.GetUninitializedObject(typeof(GlobalSettingsService));
            typeof(GlobalSettingsService).GetField("rwlock", Private).SetValue(settings, new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion));
            typeof(GlobalSettingsService).GetField("<LastUpdates>k__BackingField", Private).SetValue(settings, new Dictionary<ElementType, DateTime>
            {
                { ElementType.Scheme, updated }, { ElementType.Car, updated }, { ElementType.Geofence, DateTime.MinValue },
                { ElementType.Driver, DateTime.MinValue }, { ElementType.Implement, DateTime.MinValue }, { ElementType.Task, DateTime.MinValue },
            });
            settings.UID = uid;
            settings.loadingState = GlobalSettingsState.Ready;

            var times = 0;
            var resolver = new Container();
            resolver.RegisterDelegate<DBStorage>(r => { times++; throw new InvalidOperationException("no database here"); });
            var container = (GlobalSettingsContainer)FormatterServices.GetUninitializedObject(typeof(GlobalSettingsContainer));
            typeof(GlobalSettingsContainer).GetField("_settings", Private).SetValue(container,
                new ThreadSafeObject<Dictionary<Guid, GlobalSettingsService>>(new Dictionary<Guid, GlobalSettingsService> { { uid, settings } }));
            typeof(GlobalSettingsContainer).GetField("resolver", Private).SetValue(container, resolver);
            asked = () => times;
            return container;
        }

        [Fact]
        public void Objects_updated_longer_ago_than_the_cache_time_are_checked_against_the_database()
        {
            var uid = Guid.NewGuid();
            var container = loaded(uid, DateTime.UtcNow.AddHours(-2), out var asked);

            Assert.ThrowsAny<Exception>(() => container.Get(uid));
            Assert.Equal(1, asked());
        }

        [Fact]
        public void Objects_updated_within_the_cache_time_are_returned_without_asking_the_database()
        {
            var uid = Guid.NewGuid();
            var container = loaded(uid, DateTime.UtcNow, out var asked);

            Assert.Equal(uid, container.Get(uid).UID);
            Assert.Equal(0, asked());
        }
    }
}

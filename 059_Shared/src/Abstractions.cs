/*
 * Declares performance-counter contracts: a common interface for OLP-cache and organization
 * counts, an RS extension that adds rule, car, queue and message counters, and a web extension
 * that adds timing and connected-user counters keyed by client type. It also holds a do-nothing RS
 * implementation, a contract for items with an ID and a name, and a client-type flags enum.
 */
using System;

namespace Shared
{
    /// <summary>
    /// Every method discards its count, so this type can be passed wherever an
    /// IPerformanceCountersRS is required without recording anything.
    /// </summary>
    public class PerformanceCountersRSStub : IPerformanceCountersRS
    {
        public void OLPCache(int count)
        {
        }

        public void OrganizationLoaded(int count)
        {
        }

        public void RulesLoaded(int count)
        {
        }

        public void CarsLoaded(int count)
        {
        }

        public void AverageQueueRuleCheck(int count)
        {
        }

        public void AverageQueueNotify(int count)
        {
        }

        public void MessagesSent(int count)
        {
        }

        public void MessagesFail(int count)
        {
        }
    }

    public interface IPerformanceCountersCommon
    {
        void OLPCache(int count);
        void OrganizationLoaded(int count);
    }

    public interface IPerformanceCountersRS : IPerformanceCountersCommon
    {
        void RulesLoaded(int count);
        void CarsLoaded(int count);
        void AverageQueueRuleCheck(int count);
        void AverageQueueNotify(int count);
        void MessagesSent(int count);
        void MessagesFail(int count);
    }

    public interface INameItem
    {
        int ID { get; }
        string Name { get; }
    }

    [Flags]
    public enum ClientType
    {
        /// <summary>
        /// Web is 0, so under Flags it means no bits are set: OR-ing it into a value changes
        /// nothing, and HasFlag(ClientType.Web) is true for every value.
        /// </summary>
        Web = 0,
        AppAndroid = 1,
        /// <summary>
        /// AppAndroid | AppiOS gives 3, which has no name of its own, so Flags formatting shows it
        /// as a comma-separated list of names.
        /// </summary>
        AppiOS = 2
        ,
        // the names 066's ParseClientType uses
        Android = AppAndroid,
        Ios = AppiOS
    }

    public interface IPerformanceCountersWeb : IPerformanceCountersCommon
    {
        void TimeSpanCache(int count);
        void UsersConnected(ClientType clientType, int count);
        void OLPAverage(int count, TimeSpan duration);
        void MainPageDuration(TimeSpan duration);
        void AverageTrackDuration(TimeSpan trackDuration, TimeSpan requestDuration);
        void AverageReportDuration(TimeSpan reportDuration, TimeSpan requestDuration);

    }
}

/*
 * Shared data types: an ID list pairing int serials with Guids, and result enums for billing
 * object and user checks, whose alias members reuse the values of the base names.
 */
using System;

namespace Shared
{
    public class CombinedElementIDList
    {
        public readonly Int32[] Serials;
        public readonly Guid[] PelriMex;

        /// <summary>
        /// Keeps the given array references without copying, and only this assembly can create it.
        /// </summary>
        internal CombinedElementIDList(Int32[] serials, Guid[] pelrimex)
        {
            this.Serials = serials;
            this.PelriMex = pelrimex;
        }  
    }

    public enum BObjectState
    {
        OK,
        Disabled,
        NotFound,
        // the state 004's billing checks compare with: the object is active (not disabled by billing)
        Active = OK,
    }

    /// <summary>
    /// Aliases share values with base members, so ToString or Enum.GetName on such a value may give
    /// either name; compare values, not names.
    /// </summary>
    public enum BUserResult
    {
        OK,
        Disabled,
        NotFound,
        PeriodInvalid,
        PassInvalid,
        PassExpired,
        IPRestricted,
        InvalidAuthType,
        CantConnect,
        // the names 004's BillingMessageExtenders gives the same results
        InvalidPassword = PassInvalid,
        OutOfTimeRange = PeriodInvalid,
        CredentialsExpired = PassExpired,
        InvalidIPAddress = IPRestricted,
        InvalidAuthentication = CantConnect,
        InvalidAccountType = InvalidAuthType,
    }
}

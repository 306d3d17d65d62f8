using System;

namespace Shared
{
    public class CombinedElementIDList
    {
        public readonly Int32[] Serials;
        public readonly Guid[] PelriMex;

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
        NotFound
    }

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
        CantConnect
    }
}

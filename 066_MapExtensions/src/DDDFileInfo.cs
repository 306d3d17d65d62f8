using AutoGRAPH.Extensions;
using DBLayer;
using Shared;

#pragma warning disable 1591

namespace Map.Extensions {
    /// <summary>
    /// Driver card PelriMex and serials, kept as given.
    /// </summary>
    public class DDDFileInfo {
        public readonly string[] DriverCardPelriMex;
        public readonly int[] Serials;

        internal DDDFileInfo(string[] driverCardPelriMex, int[] serials) {
            DriverCardPelriMex = driverCardPelriMex;
            Serials = serials;
        }
    }
} 

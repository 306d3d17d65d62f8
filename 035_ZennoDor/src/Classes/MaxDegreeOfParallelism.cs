/*
 * Holds per-operation parallelism limits as public static mutable fields, most defaulting to -1
 * and two to the processor count; any code can change them at run time.
 */
using System;

namespace ZennoDor.Classes;

public static class MaxDegreeOfParallelism
    {
        public static int CreateValuatorsDeviceDataHandler = -1;
        public static int StorageHelpers = -1; 
        public static int FindIntersectGeofence = Environment.ProcessorCount;

        public static int SerializationThreadsCount = -1;

        public static int TabularComputingPrms = -1;
        public static int TabularComputingFiles = -1;
        public static int ElementNodeExtenders = Environment.ProcessorCount;
        public static int CreateTrackStatuses = -1;
        public static int AreaCalculation = -1;
    }

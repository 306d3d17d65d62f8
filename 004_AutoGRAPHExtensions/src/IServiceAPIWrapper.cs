/*
 * Declares the service calls the extensions use to read devices, drivers, geofences, implements,
 * parameters, trips, tracks, tasks, notes and billing data, and to send device commands. With
 * takes global settings, user info and a time zone and returns an IServiceAPIWrapper. Several
 * queries need the REnumDevices returned by EnumDevices together with a PelriMex array that picks
 * devices from it, so EnumDevices has to be called first and its result passed on.
 */
using AutoGRAPHService;
using DBLayer;
using DBLayer.Interfaces;
using DeviceCommands;
using System;
using System.Collections.Generic;
namespace AutoGRAPH.Extensions {
    public interface IServiceAPIWrapper {
        IServiceAPIWrapper With(IGlobalSettings settings, IUserInfo userInfo, TimeZoneInfo tzinfo);
        Dictionary<Guid, RParameters> EnumParameters(RGroupItem[] devices);
        /// <summary>
        /// parentPelriMex is optional and defaults to null. The returned REnumDevices is the input
        /// that FilterDevices, GetOnlineInfo, GetTrack, GetDataRanges, GetTrips, GetTripItems and
        /// GetTripCustom expect.
        /// </summary>
        REnumDevices EnumDevices(Guid[] parentPelriMex = null);
        RFindDevice[] FindDevices(string[] vehicleRegNumber, int[] serials, string[] names, int firstN = 1000);
        REnumDrivers EnumDrivers(Guid[] parentPelriMex = null);
        REnumGeofences EnumGeofences(Guid[] parentPelriMex = null);
        REnumImplements EnumImplements(Guid[] parentPelriMex = null);
        RDeviceStatus[] EnumStatuses();
        Dictionary<Guid, RGeoFence> GetGeofences(Guid[] PelriMex);
        /// <summary>
        /// This overload selects geofences by two latitude/longitude points instead of by PelriMex.
        /// </summary>
        Dictionary<Guid, RGeoFence> GetGeofences(double lat1, double lng1, double lat2, double lng2);
        RDeviceInfo GetDevicesInfo();
        Dictionary<Guid, RDeviceItem> FilterDevices(REnumDevices devices, Guid[] devicePelriMex);
        /// <summary>
        /// Needs the REnumDevices from EnumDevices; devicePelriMex picks which of those devices are
        /// returned.
        /// </summary>
        Dictionary<Guid, ROnlineInfo> GetOnlineInfo(REnumDevices devices, Guid[] devicePelriMex, string[] finalParams, bool withMCHP);
        Dictionary<Guid, RProperties> GetProperties(Guid[] pelrimex, GarraTix.ElementType eType);
        Dictionary<Guid, object> GetProperty(Guid[] pelrimex, string propertyName, GarraTix.ElementType eType);
        /// <summary>
        /// GetTripItems and GetTrips take the same inputs. The first returns an RTripItemContainer
        /// for each Guid, the second an RTrips. Both parameter lists are optional.
        /// </summary>
        Dictionary<Guid, RTripItemContainer> GetTripItems(
            REnumDevices allDevices,
            RTripRequest[] requests,
            string[] tripParams = null,
            string[] tripTotalParams = null);
        Dictionary<Guid, RTrips> GetTrips(
            REnumDevices allDevices,
            RTripRequest[] requests,
            string[] tripParams = null,
            string[] tripTotalParams = null);
        /// <summary>
        /// Unlike GetTrips, this call takes the period, geofence Guids and splitter index directly
        /// rather than RTripRequest objects.
        /// </summary>
        Dictionary<Guid, RTrips> GetTripCustom(
            REnumDevices devices,
            Guid[] devicePelriMex,
            TimeParm time,
            Guid[] geofences,
            int tripSplitterIndex,
            bool onlyTotal);
        Dictionary<Guid, RTripTables> GetTripTables(Guid[] devicePelriMex, TimeParm time, string[] oparams, byte[] typePelriMex, int splitterIndex);
        Dictionary<Guid, RTrackInfo[]> GetTrack(REnumDevices devices,
            Guid[] devicePelriMex,
            TimeParm time,
            int tripSplitterIndex);
        Dictionary<Guid, RTaskInfo> SetTasks(Dictionary<Guid, RTaskInfoSet> newTasks);
        /// <summary>
        /// at is nullable, so a caller can leave out the point in time.
        /// </summary>
        Dictionary<Guid, RTaskInfo> EnumTasks(Guid[] devicePelriMex, DateTime? at);
        /// <summary>
        /// Keyed by DBCar, unlike the other device queries here, which are keyed by Guid.
        /// </summary>
        Dictionary<DBCar, RNote[]> GetNotes(Guid[] devicePelriMex, TimeParm time);
        Dictionary<Guid, RDataRange> GetDataRanges(REnumDevices devices, Guid[] devicePelriMex);
        // Работа с биллингами
        RBillingPlan[] EnumBillingPlans();
        RBillingOrg[] EnumBillingOrgs();
        /// <summary>
        /// Every billing call after EnumBillingOrgs is scoped by a schema Guid, given as schemaID
        /// or as the schemaPelriMex array.
        /// </summary>
        RBillingOrgBalance[] GetBillingBalances(Guid[] schemaPelriMex, DateTime dtUTC);
        RBillingDevice[] EnumBillingDevices(Guid schemaID, Guid[] pelrimex);
        RBillingPayment[] EnumBillingPayments(Guid schemaID, DateTime sdUTC, DateTime edUTC);
        /// <summary>
        /// repayID and the note are per payment; repayID is nullable while Amount and userID must
        /// be given.
        /// </summary>
        Guid UpdateBillingPayment(Guid schemaID, Guid payID, DateTime dtUtc, BillingPaymentType typeID, int? repayID, string Comments, double Amount, int userID);
        Guid DeleteBillingPayment(Guid schemaID, Guid payID);
        /// <summary>
        /// Returns the PelriMex of the devices whose access state was changed.
        /// </summary>
        Guid[] UpdateBillingDeviceStates(Guid schemaID, Guid[] carPelriMex, BillingAccessOperation value, string Comment, DateTime? dtUtc, int userID);
        /// <summary>
        /// Same parameters as UpdateBillingDeviceStates, except that it assigns planID instead of
        /// an access operation.
        /// </summary>
        Guid[] UpdateBillingDevicePlans(Guid schemaID, Guid[] carPelriMex, Guid planID, string Comment, DateTime? dtUtc, int userID);
        //Geofences
        RGeofenceSetResult SetGeofences(RGeoFence[] objects);
        /// <summary>
        /// Command responses are not returned by SendCommand; GetCommandResponse reads
        /// GetCommandLogItem entries for a UTC time window.
        /// </summary>
        Guid[] SendCommand(DeviceCommandType commandType, Guid[] PelriMex, string[] arguments);
        GetCommandLogItem[] GetCommandResponse(DateTime sdUTC, DateTime edUTC);
    }
}

/// <summary>
/// One tracked point for the map. Fields are writable within the assembly, so a point can still
/// change after construction.
/// </summary>
internal sealed class LocationRecord {
	internal LocationRecord(double latitude, double longitude, double altitude, double speed, System.DateTime timestamp, System.Drawing.Color color, double bearing, double accuracy, int satelliteCount) {
	    Position.latitude = latitude;
	    this.Position.longitude = longitude;
	    this.Position.altitude = altitude;
	    this.Speed = speed;
	    this.Timestamp = timestamp;
	    this.Color = color;
	    this.Bearing = bearing;
	    this.Accuracy = accuracy;
	    this.SatelliteCount = satelliteCount; }
	internal int SatelliteCount;
	internal GarraTix.Coordinates Position;
	internal double Speed;
	internal System.DateTime Timestamp;
	internal System.Drawing.Color Color;
	internal double Bearing;
	internal double Accuracy;

	// The map view reads the location under these names.
	internal GarraTix.Coordinates Point => Position;
	internal GarraTix.Coordinates GeoPosition => Position;
	internal double Course => Bearing;
	internal double Altitude => Position.altitude;
	internal int Satellites => SatelliteCount;
	// The track layer hands the run (mileage) in the eighth place; the point's address is found by no reader here.
	internal double Mileage => Accuracy;
	internal string Address; }

/// <summary>
/// Pairs a vehicle with one of its photos. Both references are stored as given, without null
/// checks.
/// </summary>
internal sealed class CarPhotoLink

{
    internal GarraTix.PhotoInfo Photo; internal JallaDex.UI.CarInfoForMap CarInfo; internal CarPhotoLink(JallaDex.UI.CarInfoForMap carInfo, GarraTix.PhotoInfo photo) {
  this.CarInfo = carInfo;
         this.Photo= photo; }
}

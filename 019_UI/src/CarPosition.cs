/*
 * Holds one sample of a car on a trip: its coordinates, distance, duration, trip, cost and rating,
 * plus an optional start and end time. Every constructor passes its values to Init. The two
 * overloads that take a source position copy that position's Duration and Trip instead of taking
 * them as arguments. When hasTimes is false, StartTime and EndTime return the current UTC time on
 * each read instead of the stored values.
 */
using GarraTix;
using System;
using GeoClasses;

internal class CarPosition {
	internal DateTime StartTime {
		get {
			// Without stored times the value follows the clock, so two reads can differ.
			bool flag = !this.hasTimes;
			DateTime result;
			if (flag) {
				result = DateTime.UtcNow;
			} else {
				result = this.startTime;
			}
			return result;
		}
	}

	internal DateTime EndTime {
		get {
			bool flag = !this.hasTimes;
			DateTime result;
			if (flag) {
				result = DateTime.UtcNow;
			} else {
				result = this.endTime;
			}
			return result;
		}
	}

	/// <summary>
	/// Only this overload lets the caller turn stored times off, and it sets start and end to the
	/// same time.
	/// </summary>
	internal CarPosition(double latitude, double longitude, double distance, bool hasTimes, DateTime time, TimeSpan duration, TripInfo trip, double cost, double rating) {
		this.Init(latitude, longitude, distance, hasTimes, time, time, duration, trip, cost, rating);
	}

	internal CarPosition(double latitude, double longitude, double distance, DateTime time, TimeSpan duration, TripInfo trip, double cost, double rating) {
		this.Init(latitude, longitude, distance, true, time, time, duration, trip, cost, rating);
	}

	/// <summary>
	/// The source must not be null, because its Duration and Trip are read here. Only this overload
	/// stores an end time that differs from the start.
	/// </summary>
	internal CarPosition(double latitude, double longitude, double distance, DateTime startTime, DateTime endTime, double cost, double rating, CarPosition source) {
		this.Init(latitude, longitude, distance, true, startTime, endTime, source.Duration, source.Trip, cost, rating);
	}

	internal CarPosition(double latitude, double longitude, double distance, DateTime time, double cost, double rating, CarPosition source) {
		this.Init(latitude, longitude, distance, true, time, time, source.Duration, source.Trip, cost, rating);
	}

	private void Init(double latitude, double longitude, double distance, bool hasTimes, DateTime startTime, DateTime endTime, TimeSpan duration, TripInfo trip, double cost, double rating) {
		this.Position.SetIntermediateCoordinates(latitude, longitude);
		this.hasTimes = hasTimes;
		this.endTime = endTime;
		this.startTime = startTime;
		this.Distance = distance;
		this.Duration = duration;
		this.Trip = trip;
		this.Cost = cost;
		this.Rating = rating;
	}

	internal double Distance;

	internal IntermediateCoordinates Position;

	// The map view reads the car's place and time under these names.
	internal IntermediateCoordinates Coordinates => Position;
	internal IntermediateCoordinates Location => Position;
	/// <summary>
	/// These aliases follow StartTime, so they also fall back to the current UTC time when hasTimes
	/// is false.
	/// </summary>
	internal DateTime Timestamp => StartTime;
	internal DateTime Time => StartTime;

	internal TimeSpan Duration;

	internal TripInfo Trip;

	internal double Cost;

	internal double Rating;

	private bool hasTimes;

	private DateTime endTime;

	private DateTime startTime;
}

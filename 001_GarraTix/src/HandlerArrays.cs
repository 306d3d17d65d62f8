using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// The arrays the device data handler fills for one run over the loaded records: the time
	/// filtration and intervals of each record, the positions of the records with coordinates and
	/// what was computed for them (distances, speeds, motion, geofences), the counter frequencies,
	/// photos, shifts and tasks.
	/// </summary>
	public partial class HandlerArrays
	{
		/// <summary>The number of records of the run.</summary>
		public int itemsCount;

		// time filtration of each record: its code, the interval to the next, the records with an error
		public DTFiltration[] dtf;
		public TimeSpan[] interval;
		public BitArray err;
		/// <summary>The first and last record whose time is kept (-1 when none is).</summary>
		public int firstIndex = -1;
		public int lastIndex = -1;
		/// <summary>The data is made up, not read from a device.</summary>
		public bool fakeData;

		// the records with coordinates: their positions and number, and the per-point values
		public int[] crdPos;
		public int crdItemsNum;
		public TimeSpan[] crdInt;
		public double[] dist;
		public double[] course;
		public double[] speed;
		public double[] vSpeed;
		public double[] ground;
		public byte[] motion;
		public byte[] naviMotions;
		public string[] naviMapFileNames;
		public Color[] naviMapColors;
		public AGBitArray possibleSpeedError;
		public int defSpeedLimit;
		// what the map gives for the points: the speed limit, the street and the toll-road (Platon) section
		public int[] speedLimit;
		public string[] streets;
		public string[] platon;
		/// <summary>The speed taken from a parameter, when one gives it.</summary>
		public double[] speedByPrm;
		/// <summary>For each geofence level, the points that lie out of it; the same for the routes.</summary>
		public BitArray[] outOfGF;
		public BitArray[] outOfGFRoutes;

		// the counter frequencies (8 counters, then parameters 90 and 91)
		public HandlerFreqData[] freqData = new HandlerFreqData[10];
		public double[] faAmounts;
		public AGBitArray setAmountByFDRecord;

		// for each record: the running duration, the frequency positions and the coordinate indexes
		public TimeSpan[] durArr;
		public int[,] fiArr;
		public int[] ciArr;
		public int[] siArr;
		public int[] niArr;
		public int[] piArr;

		// the photos: the cameras of each record (one bit a camera), the reason and time of each photo
		public int[] cameraNum;
		public int[][] photoReasonArr = new int[32][];
		public DateTime[][] photoUDTArr = new DateTime[32][];

		// the shifts: whether a shift is open at a record, and where that is set
		public bool[] shiftIsOpen;
		public bool[] setShiftIsOpen;

		// the tasks of each point
		public Guid[] task;
		public DateTime[] taskBeginUDT;
		public DateTime[] taskEndUDT;
		public byte[] taskStatus;
		public double[] taskPercent;
		public long[] taskViolations;
		public Guid[] taskNextGeoFence;

		// what the handler draws on the map to show how it worked (circles and lines)
		public List<Circles> debugCircles;
		public Coordinates[] debugLines;

		/// <summary>The parks found in the track (their first and last point, centre and radius).</summary>
		public List<StageInfo> parksList;
		/// <summary>The spans of the fuel-rate statuses, by which trips are cut when they are cut by the sensors.</summary>
		public ImplementTimeSpan[] fuelRatesStatuses;

		public HandlerArrays(int itemsCount)
		{
			this.itemsCount = itemsCount;
		}

		/// <summary>
		/// The positions of the records whose coordinates pass the filtration (CrdFiltration.OK),
		/// with the record count after the last of them, so each position has a next one; returns
		/// their number. count: the number expected (it sizes the list).
		/// </summary>
		public static int createCrdPosArray(out int[] crdPos, int count, CrdFiltration[] filtration)
		{
			var positions = new List<int>(count + 1);
			for (int i = 0; i < filtration.Length; i++)
				if (filtration[i] == CrdFiltration.OK) positions.Add(i);
			int n = positions.Count;
			positions.Add(filtration.Length);
			crdPos = positions.ToArray();
			return n;
		}

		public void creatNaviMapFileNameArray()
		{
			naviMapFileNames = new string[itemsCount];
			naviMapColors = new Color[itemsCount];
		}

		public void createNaviMotionsArray()
		{
			naviMotions = new byte[itemsCount];
		}

		public void createCameraNumArrays()
		{
			cameraNum = new int[itemsCount];
		}

		public void createPhotoArrays(int camera)
		{
			photoReasonArr[camera] = new int[itemsCount];
			photoUDTArr[camera] = new DateTime[itemsCount];
		}

		public void createShiftIsOpenArrays()
		{
			shiftIsOpen = new bool[itemsCount];
			setShiftIsOpen = new bool[itemsCount];
		}
	}
}

/*
 * Builds one element's settings from a dictionary of imported text entries, each holding
 * comma-separated numbers. The constructor sets per-input defaults, then reads the main entry into
 * a fixed, interleaved order of fields and reads separate entries for groups 2 and 3. It then
 * derives a text suffix for each scale, unpacks each group's packed input numbers, and reads one
 * entry per input, looked up through InputKeys. All parsing shares one position cursor, which is
 * reset to zero before each new entry, and nothing after the defaults runs when the main entry is
 * absent.
 */
using System.Collections.Generic;
using System.Globalization;

using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Classes
{
	internal class ElementSettings
	{
		/// <summary>
		/// Seven single values, each read from its own slot of the main entry; each stays zero if
		/// parsing stops before its slot.
		/// </summary>
		public int ModeA;
		public int ModeB;
		public int ModeC;
		public int ModeD;
		public int ModeE;
		public int ModeF;
		public int ModeG;

		/// <summary>
		/// Both caption tables hold 25 entries, one more than the 24 inputs.
		/// </summary>
		public static readonly string[] PrimaryCaptions;
		public static readonly string[] SecondaryCaptions;
		/// <summary>
		/// Holds 24 lookup keys; the u-th key selects the entry read into input slot u.
		/// </summary>
		private static readonly string[] InputKeys;

		/// <summary>
		/// Per-input arrays, indexed 0 to 23 by input number; the constructor gives some of them
		/// non-zero defaults before any entry is read.
		/// </summary>
		public int[] InputFlags = new int[24];
		public int[] InputLowLimit = new int[24];
		public int[] InputHighLimit = new int[24];
		public int[] InputParameterA = new int[24];
		public int[] InputParameterB = new int[24];
		public int[] InputParameterC = new int[24];
		public int[] InputMode = new int[24];
		public int[] InputParameterD = new int[24];
		public int[] InputParameterE = new int[24];

		public double PrimaryValue = 10d;
		public double SecondaryValue = 12d;

		/// <summary>
		/// Two-slot arrays filled from the main entry, where the slot-0 and slot-1 fields are
		/// interleaved rather than grouped.
		/// </summary>
		public int[] PairIndex = new int[2];
		public int[] PairDivider = new int[] { 1, 1 };
		public double[] PairScale = new double[] { 1d, 1d };
		public double[] PairCoefficient = new double[] { 1d, 1d };
		public int[] PairOptionA = new int[] { 0, 1 };
		public int[] PairOptionB = new int[] { 0, 1 };

		/// <summary>
		/// Eight scales; slots 0 to 3 come early in the main entry and slots 4 to 7 near its end.
		/// </summary>
		public double[] Scales = new double[] { 200d, 200d, 200d, 200d, 200d, 200d, 200d, 200d };
		public string[] ScaleSuffixes = new string[8];

		/// <summary>
		/// Four-slot per-group arrays: slots 0 and 1 are read from the main entry, and slots 2 and
		/// 3 from each group's own entry.
		/// </summary>
		public int[] GroupValueA = new int[4];
		public int[] GroupValueB = new int[4];
		public int[] GroupLevel = new int[] { 64, 64, 64, 64 };
		/// <summary>
		/// Up to four input numbers per group, unpacked from a packed integer in the constructor
		/// and each clamped to 24.
		/// </summary>
		public int[,] GroupInputs = new int[4, 4];
		public int[] GroupInputCount = new int[] { 1, 1, 1, 1 };
		public int[] GroupDelayA = new int[] { 5, 5, 5, 5 };
		public int[] GroupDelayB = new int[] { 5, 5, 5, 5 };
		public int[] GroupDelayC = new int[] { 5, 5, 5, 5 };
		public int[] GroupValueC = new int[4];
		public int[] GroupValueD = new int[4];
		public int[] GroupValueE = new int[4];
		public int[] GroupLimitA = new int[] { 1000, 1000, 1000, 1000 };
		public int[] GroupLimitB = new int[] { 1000, 1000, 1000, 1000 };
		public int[] GroupValueF = new int[4];
		public int[] GroupLimitC = new int[] { 1000, 1000, 1000, 1000 };
		public int[] GroupLimitD = new int[] { 1000, 1000, 1000, 1000 };

		/// <summary>
		/// Fills the shared caption and key tables once, before any instance is built.
		/// </summary>
		static ElementSettings()
		{
			PrimaryCaptions = new string[] { string.Empty, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			SecondaryCaptions = new string[] { string.Empty, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
			InputKeys = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		}

		/// <summary>
		/// Input defaults are set before the main entry is looked up, so they hold even if that
		/// entry is missing or short.
		/// </summary>
		public ElementSettings(Dictionary<string, ElementImportData> data)
		{
			for (int c = 0; c < 24; c++)
			{
				InputLowLimit[c] = 0;
				InputHighLimit[c] = 4095;
				InputMode[c] = 3;
				InputParameterD[c] = 1;
				InputParameterE[c] = 50;
			}

			// An absent main entry ends construction here, so ScaleSuffixes keeps null entries,
			// GroupInputs stays zero and no per-input entries are read.
			if (!data.TryGetValue("", out ElementImportData main))
				return;

			// packedInputs collects each group's packed input word from the main entry (slots 0
			// and 1) and the group entries (slots 2 and 3) for unpacking below.
			int pos = 0;
			int[] packedInputs = new int[4];
			string text = main.Value;

			// The && chain stops at the first step that returns false, so a short or malformed
			// text leaves every later field at its default; the order of fields here must match
			// the stored text exactly.
			_ = text.ScanNumber(ref pos, ref PrimaryValue)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref SecondaryValue)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairIndex[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairDivider[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeA)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairScale[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairOptionA[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairIndex[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairDivider[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairScale[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairOptionA[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref packedInputs[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeB)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLevel[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref packedInputs[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeE)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLevel[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairCoefficient[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairCoefficient[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[2])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[3])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeD)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeG)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayA[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayB[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayC[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitA[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayA[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayB[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupDelayC[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitA[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairOptionB[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref PairOptionB[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeC)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref ModeF)
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueE[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueF[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitC[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueD[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueC[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueE[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueF[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitC[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueD[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueC[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueA[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueA[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueB[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupValueB[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[4])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[5])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[6])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref Scales[7])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitB[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitD[0])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitB[1])
				&& text.PassComma(ref pos) && text.ScanNumber(ref pos, ref GroupLimitD[1]);

			// Groups 2 and 3 each have their own entry, whose key ends with the one-based group
			// number, 3 or 4; a missing entry leaves that group at its defaults.
			for (int i = 2; i < 4; i++)
			{
				if (!data.TryGetValue("" + (i + 1).ToString(), out ElementImportData group))
					continue;

				string groupText = group.Value;
				// The cursor is reset because each group entry is a separate string parsed from
				// its start.
				pos = 0;
				_ = groupText.ScanNumber(ref pos, ref GroupLevel[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref packedInputs[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupDelayA[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupDelayB[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupDelayC[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueE[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupLimitA[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueF[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupLimitC[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueD[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueC[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueA[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupValueB[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupLimitB[i])
					&& groupText.PassComma(ref pos) && groupText.ScanNumber(ref pos, ref GroupLimitD[i]);
			}

			// A scale of 0 is treated as 1, and a scale of 1 gets an empty suffix; any other value
			// is formatted with the invariant culture, using one format for whole numbers and
			// another otherwise, so the default 200 takes the whole-number format.
			for (int n = 0; n < Scales.Length; n++)
			{
				double scale = Scales[n];
				if (scale == 0d)
					scale = 1d;
				ScaleSuffixes[n] = scale == 1d
					? string.Empty
					: "" + scale.ToString(scale == (int)scale ? "" : string.Empty, CultureInfo.InvariantCulture);
			}

			// Each packed word holds four 5-bit input numbers, lowest bits first, and the bits
			// left after four shifts hold the input count minus one. Example: 2097249 is 1 + (3 <<
			// 5) + (2 << 20), giving inputs 1, 3, 0, 0 and a count of 3; a word that was never
			// read stays 0 and gives a count of 1.
			for (int q = 0; q < 4; q++)
			{
				for (int s = 0; s < 4; s++)
				{
					int input = packedInputs[q] & 31;
					// A 5-bit field can reach 31, so values above 24 are clamped to 24.
					if (input > 24)
						input = 24;
					GroupInputs[q, s] = input;
					packedInputs[q] >>= 5;
				}
				GroupInputCount[q] = packedInputs[q] + 1;
			}

			for (int u = 0; u < 24; u++)
			{
				if (!data.TryGetValue(InputKeys[u], out ElementImportData inputData))
					continue;

				string inputText = inputData.Value;
				// flag2 and flag4 are taken before parsing, so if the text ends early they keep
				// the state of bits 2 and 4 as they stood before this input's entry was read.
				int flag2 = InputFlags[u] & 2;
				int flag4 = InputFlags[u] & 4;
				pos = 0;

				// After the flags, two further fields can each switch on bit 2 or bit 4
				// separately. Example: "1,1,0" gives InputFlags 1 and flag2 1, so the OR below
				// makes the flags 3.
				_ = inputText.ScanNumber(ref pos, ref InputFlags[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref flag2)
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref flag4)
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputLowLimit[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputHighLimit[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputParameterA[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputParameterB[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputParameterC[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputParameterD[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputParameterE[u])
					&& inputText.PassComma(ref pos) && inputText.ScanNumber(ref pos, ref InputMode[u]);

				// The OR only sets bits, so a zero in these fields never clears a bit that the
				// first field already set.
				if (flag2 != 0)
					InputFlags[u] |= 2;
				if (flag4 != 0)
					InputFlags[u] |= 4;
			}
		}
	}
}

/*
 * Parses the text of an OziExplorer-style track into a caption, style numbers, line and fill
 * colours, and lists of coordinate runs. The first string-array constructor reads the description
 * line with ScanNumber and PassComma, which advance the shared cursor ib, then reads point lines
 * until one fails to parse. The first run of points goes to PExt, and every later run, started by
 * a nonzero break flag, goes to PInt.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Classes.Import
{
    /// <summary> Reading OziExplorer track files (PLT) </summary>
    public class PLTFile {
        const string VersionHeader = "OziExplorer Track Point File Version"; // version header

        public readonly string Caption;
        public readonly int ObjectType;
        public readonly int LineStyle;
        public readonly int FillStyle;


        public PLTFile(string fileName) : this(System.IO.File.ReadAllLines(fileName))
        { }

        public readonly List<List<Coordinates>> PExt = new List<List<Coordinates>>();
        public readonly List<List<Coordinates>> PInt = new List<List<Coordinates>>();

        public readonly int LineWidth = 1;
        public readonly Color LineColor = Color.Empty, FillColor = Color.Empty;

        public PLTFile(string[] lines) {
            // ib is the scan cursor shared by every ScanNumber and PassComma call; f and h collect
            // the line and fill colour values, and f1 takes fields that are read but not kept.
            int ib = 0, f = 0, h = 0, f1 = 0;
            string sv;

            // An early return leaves both lists empty, Caption null and both colours Color.Empty.
            if (lines.Length < 6)
                return;

            int n = 0;
            if (!lines[n++].StartsWith(VersionHeader))
                return;

            n += 3; // skip comments

            sv = lines[n++];

            // Description fields in order: unused number, width, line colour, caption, unused
            // number, object type, fill style, fill colour, line style.
            if (sv.ScanNumber(ref ib, ref f1) &&
                sv.PassComma(ref ib) &&
                sv.ScanNumber(ref ib, ref LineWidth) &&
                sv.PassComma(ref ib) &&
                sv.ScanNumber(ref ib, ref f) &&
                sv.PassComma(ref ib)) {
                int comma = sv.IndexOf(',', ib);
                if (comma >= 0) {
                    Caption = sv.Substring(ib, comma - ib).Trim();
                    ib = comma + 1;

                    if (sv.ScanNumber(ref ib, ref f1) &&
                        sv.PassComma(ref ib) &&
                        sv.ScanNumber(ref ib, ref ObjectType) &&
                        sv.PassComma(ref ib) &&
                        sv.ScanNumber(ref ib, ref FillStyle) &&
                        sv.PassComma(ref ib) &&
                        sv.ScanNumber(ref ib, ref h) &&
                        sv.PassComma(ref ib))
                        sv.ScanNumber(ref ib, ref LineStyle);
                } else
                    Caption = sv.Substring(ib).Trim();
            }

            // If the scan stopped before a colour field, f or h stays 0, and FromArgb(0) gives
            // transparent black rather than Color.Empty.
            LineColor = Color.FromArgb(f);
            FillColor = Color.FromArgb(h);
            // Skips one more line, so the points start at index 6.
            n++;

            List<List<Coordinates>> pt = PExt;
            var pts = new List<Coordinates>();
            int last = n;

            while (last < lines.Length) {
                ib = 0;
                sv = lines[last];
                Coordinates pt1 = Coordinates.Empty;

                // The first line without a readable latitude and longitude ends the read, and any
                // lines after it are ignored.
                if (!sv.ScanNumber(ref ib, ref pt1.latitude) ||
                    !sv.PassComma(ref ib) ||
                    !sv.ScanNumber(ref ib, ref pt1.longitude))
                    break;
                int skip = 0;
                // Altitude is replaced with 0 only when it is exactly -777 and all the fields
                // before it parsed.
                if (sv.PassComma(ref ib) &&
                    sv.ScanNumber(ref ib, ref skip) &&
                    sv.PassComma(ref ib) &&
                    sv.ScanNumber(ib, ref pt1.altitude) &&
                    pt1.altitude == -777.0)
                    pt1.altitude = 0;

                // With break flags 0,0,1,0,1 this gives PExt [[p1,p2]] and PInt [[p3,p4],[p5]]; a
                // flag on the first point starts no new run.
                if (skip != 0 && n < last) {
                    if (pts.Any())
                        pt.Add(pts);

                    pt = PInt;
                    pts = new List<Coordinates>();
                }
                pts.Add(pt1);

                last++;
            }

            if (pts.Any())
                pt.Add(pts);
        }
    }
}

/*
 * Holds the colouring settings for the records list, chiefly seven ARGB colours indexed by
 * ColorType. The constructor and the validator in DataViewer both go through createColorArray. It
 * starts from the defaults and lays the caller's values over them, so colors always ends up with
 * exactly seven entries.
 */
using GarraTix;
using System.Drawing;

namespace ZennoDor.Modules.DataViewer
{
    public sealed class ModComSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Each value is an index into colors. The second group of names are aliases, each equal to
        /// the index of its first-group counterpart.
        /// </summary>
        public enum ColorType
        {
            Unupdated = 0,
            Filtered = 1,
            Holidays = 2,
            SkippedRows = 3,
            FilesJoint = 4,
            Raising = 5,
            Lowering = 6,

            // the seven slots under the names 036's options sheet gives them, in its order
            Value = Unupdated, StringLiteral = Filtered, Command = Holidays, SpotWarning = SkippedRows,
            StopWarning = FilesJoint, Response = Raising, Echo = Lowering
        }

        string[] IAutoGRAPHSettings.Descriptions => new[] { "Appearance|Entries list colouring|coloring holydays lines background" };

        public int[] colors { get; set; }
        public string tabularColorPrmName { get; set; }
        public string finalColorPrmName { get; set; }
        public bool coloringColumns { get; set; }
        public bool autoheightHeaders { get; set; }

        /// <summary>
        /// There is one default per ColorType index, in order. Indices 1 and 2 share Red.
        /// </summary>
        private static readonly int[] defaultColor = new[] { Color.GreenYellow.ToArgb(), Color.Red.ToArgb(), Color.Red.ToArgb(), Color.Aqua.ToArgb(),
                                                Color.Blue.ToArgb(), Color.Fuchsia.ToArgb(), Color.Green.ToArgb() };
        public ModComSettings()
        {
            colors = createColorArray(null);
        }

        /// <summary>
        /// For example, {1, 2} gives {1, 2, Red, Aqua, Blue, Fuchsia, Green}, nine values keep only
        /// the first seven, and null gives a copy of the defaults. A fresh array is returned every
        /// time, so defaultColor itself is never handed out.
        /// </summary>
        internal static int[] createColorArray(int[] colors)
        {
            var newColor = new int[defaultColor.Length];
            defaultColor.CopyTo(newColor, 0);
            if (colors != null)
            {
                var countOfValues = colors.Length;
                if (countOfValues > newColor.Length)
                    countOfValues = newColor.Length;
                System.Array.Copy(colors, newColor, countOfValues);
            }
            return newColor;
        }
    }
}

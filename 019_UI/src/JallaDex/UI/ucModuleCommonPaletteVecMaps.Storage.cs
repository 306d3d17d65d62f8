/*
 * Saves this module control's palette vector maps to a binary file and loads them back, and
 * exchanges them with the host's settings object. Saving serializes PaletteVectorMaps as a whole.
 * Loading deserializes a file, copies its style values into the existing polygon, polyline and
 * pointer arrays in place, and then rebinds the three grids to those arrays. CopyPaletteVectorMaps
 * copies entries by position when the arrays line up, and otherwise falls back to
 * ApplyPaletteVectorValues, which matches entries by oTypeInt.
 */
using System.IO;
using Maler;

namespace JallaDex.UI
{
    public partial class ucModuleCommonPaletteVecMaps : GarraTix.ModuleControl
    {
        /// <summary>
        /// Any exception from serialization or the write is swallowed, so the caller only sees
        /// false.
        /// </summary>
        private bool SaveToFile(string file)
        {
            try
            {
                byte[] arraySaveSetting = AllPaletteVectorMaps.SerializeObject(PaletteVectorMaps);

                File.WriteAllBytes(file, arraySaveSetting);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Omzetten BIN naar setting 
        private bool LoadFromFile(string file)
        {
            try
            {
                byte[] binFileSetting = File.ReadAllBytes(file);
                // Values are copied into the current arrays rather than replacing
                // PaletteVectorMaps, so the same array objects stay bound to the grids. The
                // results of the three CopyPaletteVectorMaps calls are ignored, because false only
                // means the type-matching fallback was used.
                AllPaletteVectorMaps newPalVctMaps = AllPaletteVectorMaps.DeserializeObject(binFileSetting);

                CopyPaletteVectorMaps(PaletteVectorMaps.paletteVMPolygone, newPalVctMaps.paletteVMPolygone);
                CopyPaletteVectorMaps(PaletteVectorMaps.paletteVMPolyline, newPalVctMaps.paletteVMPolyline);
                CopyPaletteVectorMaps(PaletteVectorMaps.paletteVMPointers, newPalVctMaps.paletteVMPointers);

                // Reset de setting grids
                PolygonGrid.DataSource = null;
                PolylineGrid.DataSource = null;
                PointerGrid.DataSource = null;

                // Clearing DataSource first and then assigning the same arrays again makes each
                // grid bind anew and read the copied values.
                PolygonGrid.DataSource = PaletteVectorMaps.paletteVMPolygone;
                PolylineGrid.DataSource = PaletteVectorMaps.paletteVMPolyline;
                PointerGrid.DataSource = PaletteVectorMaps.paletteVMPointers;

                return true;
            }
            catch
            {
                // A missing or unreadable file also lands here. Arrays already copied before the
                // failure keep their new values, because nothing is rolled back.
                return false;
            }

        }

        /// <summary>
        /// Copies style fields from newPVectorMaps into orginalPVectorMaps. It returns true only
        /// when the lengths match and every pair at the same index has the same oTypeInt; otherwise
        /// it applies values by type and returns false.
        /// </summary>
        private bool CopyPaletteVectorMaps(classPaletteVectorMaps[] orginalPVectorMaps, classPaletteVectorMaps[] newPVectorMaps)
        {
            int no = orginalPVectorMaps.Length;
            int newNo = newPVectorMaps.Length;

            // A length mismatch, for example 10 stored entries against 12 current ones, skips the
            // positional copy entirely.
            if (no == newNo)
            {
            }
            else
            {
                ApplyPaletteVectorValues(orginalPVectorMaps, newPVectorMaps);
                return false;
            }

            for (int le = 0; le < orginalPVectorMaps.Length; le++)
            {
                classPaletteVectorMaps orginalPalVctMap = orginalPVectorMaps[le];
                classPaletteVectorMaps newPalVectrMap = newPVectorMaps[le];

                // When a mismatch is found at a later index, earlier indices have already been
                // copied by position. The fallback then copies again by type.
                if (orginalPalVctMap.oTypeInt != newPalVectrMap.oTypeInt)
                {
                    ApplyPaletteVectorValues(orginalPVectorMaps, newPVectorMaps);
                    return false;
                }

                // oTypeInt is never overwritten, so each entry keeps its type and only its style
                // changes.
                orginalPalVctMap.olfTypeFont = newPalVectrMap.olfTypeFont;
                orginalPalVctMap.olfUnderline = newPalVectrMap.olfUnderline;
                orginalPalVctMap.olfWeight = newPalVectrMap.olfWeight;
                orginalPalVctMap.olfItalic = newPalVectrMap.olfItalic;
                orginalPalVctMap.oTypeLine = newPalVectrMap.oTypeLine;
                orginalPalVctMap.oTextSize = newPalVectrMap.oTextSize;
                orginalPalVctMap.oWidth = newPalVectrMap.oWidth;
                orginalPalVctMap.oFontColor = newPalVectrMap.oFontColor;
                orginalPalVctMap.oColor = newPalVectrMap.oColor;
                orginalPalVctMap.oLayerPriority = newPalVectrMap.oLayerPriority;
                orginalPalVctMap.oZoomType = newPalVectrMap.oZoomType;
                orginalPalVctMap.oVisibly = newPalVectrMap.oVisibly;
                orginalPalVctMap.oYesNo = newPalVectrMap.oYesNo;
                orginalPalVctMap.oTwoColor = newPalVectrMap.oTwoColor;
                orginalPalVctMap.oTwoTypeLine = newPalVectrMap.oTwoTypeLine;
                orginalPalVctMap.oTwoWidth = newPalVectrMap.oTwoWidth;
            }

            return true;
        }

        // Waarden overnemen op basis van het type
        private bool ApplyPaletteVectorValues(classPaletteVectorMaps[] orginalPVectorMaps, classPaletteVectorMaps[] newPVectorMaps)
        {
            for (int le = 0; le < orginalPVectorMaps.Length; le++)
            {
                classPaletteVectorMaps orginalPalVctMap = orginalPVectorMaps[le];

                for (int ne = 0; ne < newPVectorMaps.Length; ne++)
                {
                    classPaletteVectorMaps newPalVectrMap = newPVectorMaps[ne];

                    if (orginalPalVctMap.oTypeInt != newPalVectrMap.oTypeInt)
                        continue;

                    orginalPalVctMap.olfTypeFont = newPalVectrMap.olfTypeFont;
                    orginalPalVctMap.olfUnderline = newPalVectrMap.olfUnderline;
                    orginalPalVctMap.olfWeight = newPalVectrMap.olfWeight;
                    orginalPalVctMap.olfItalic = newPalVectrMap.olfItalic;
                    orginalPalVctMap.oTypeLine = newPalVectrMap.oTypeLine;
                    orginalPalVctMap.oTextSize = newPalVectrMap.oTextSize;
                    orginalPalVctMap.oWidth = newPalVectrMap.oWidth;
                    orginalPalVctMap.oFontColor = newPalVectrMap.oFontColor;
                    orginalPalVctMap.oColor = newPalVectrMap.oColor;
                    orginalPalVctMap.oLayerPriority = newPalVectrMap.oLayerPriority;
                    orginalPalVctMap.oZoomType = newPalVectrMap.oZoomType;
                    orginalPalVctMap.oVisibly = newPalVectrMap.oVisibly;
                    orginalPalVctMap.oYesNo = newPalVectrMap.oYesNo;
                    orginalPalVctMap.oTwoColor = newPalVectrMap.oTwoColor;
                    orginalPalVctMap.oTwoTypeLine = newPalVectrMap.oTwoTypeLine;
                    orginalPalVctMap.oTwoWidth = newPalVectrMap.oTwoWidth;
                    // When the file holds duplicate types, only the first matching new entry is
                    // used.
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Takes the host's language and shell folder for both file dialogs. CommonSettings is
        /// replaced by a copy only when the settings object is a setModuleCommon; otherwise it
        /// stays unchanged.
        /// </summary>
        private void ApplyControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            CurrentLanguage = e.ShellProvider.TwoLetterLang;

            openDialog.InitialDirectory = saveDialog.InitialDirectory =
                e.ShellProvider.ShellFolder;

            var tmpModuleSetting = e.SettingsObject as setModuleCommon;
            if (tmpModuleSetting == null) return;

            CommonSettings = new setModuleCommon(tmpModuleSetting);
        }

        private void CollectControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            var tempModuleSetting = e.SettingsObject as setModuleCommon;
            if (tempModuleSetting == null) return;

            // Uses the same serialization that SaveToFile writes, so the settings object and a
            // saved file hold the same bytes for the same maps.
            tempModuleSetting.paletteVectorMaps = AllPaletteVectorMaps.SerializeObject(PaletteVectorMaps);

            // Each map array is passed to CheckedItemHelper.CopyPaletteArray together with its
            // matching Maler.PaletteInfoArray item set. This runs only when the settings object is
            // a setModuleCommon.
            CheckedItemHelper.CopyPaletteArray(Maler.PaletteInfoArray.PolygonePalItems, PaletteVectorMaps.paletteVMPolygone);
            CheckedItemHelper.CopyPaletteArray(Maler.PaletteInfoArray.PolylinePalItems, PaletteVectorMaps.paletteVMPolyline);
            CheckedItemHelper.CopyPaletteArray(Maler.PaletteInfoArray.PointPalItems, PaletteVectorMaps.paletteVMPointers);
        }

        /// <summary> 
        /// Alle gebruikte resources opschonen.
        /// </summary>
        /// <param name="disposing">True als beheerde resources moeten worden verwijderd; anders is dit onwaar.</param>
        protected override void Dispose(bool disposing)
        {
            // Components is disposed only on the managed path, while base disposal runs in both
            // cases.
            if (disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Manages area map files on disk. Save writes an area's binding text file and bitmap into the
 * configured area folder. DeleteUnusedAreaMaps removes files in that folder that no current area
 * record names. Save checks the image format, the folder and the area element first, then builds
 * both file names from the element name and an optional one-based index, and releases the bitmap
 * afterwards. DeleteUnusedAreaMaps checks the folder's files against completedAreasByArea or
 * tripsInfo, chosen by areaMode, and stores the paths it deleted in deletedAreaFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using GarraTix;

namespace ZennoDor.Classes
{
    public class AreaPolygonStore : IAreaPolygonStore
    {

        public void DeleteUnusedAreaMaps(DataArrays arrays)
        {
            if (System.IO.Directory.Exists(arrays.computeInfo.areaFolder))
            {
                try
                {
                    string[] files = System.IO.Directory.GetFiles(arrays.computeInfo.areaFolder);
                    List<string> destrFiles = new List<string>();
                    string[] filess;
                    if (arrays.computeInfo.areaMode)
                    {
                        // A file survives if it equals the map or image name of any entry.
                        // string.Compare matches the whole string and is case-sensitive, so stored
                        // names must have the same full path form that Directory.GetFiles returns.
                        // A null list means nothing is deleted.
                        filess = arrays.completedAreasByArea != null
                            ? files.Where(file => arrays.completedAreasByArea.All(info => string.Compare(file, info.MapFileName) != 0 && string.Compare(file, info.ImgFileName) != 0)).ToArray()
                            : null;
                    }
                    else
                    {
                        filess = arrays.tripsInfo != null
                            ? files.Where(file => arrays.tripsInfo.All(info => string.Compare(file, info.areaMapFileName) != 0 && string.Compare(file, info.areaImgFileName) != 0)).ToArray()
                            : null;
                    }
                    if (filess != null)
                    {
                        for (int Num = 0; Num < filess.Length; Num++)
                        {
                            string text = filess[Num];
                            // Each delete has its own try, so one failure is logged and the loop
                            // goes on. A file that fails to delete is not added to destrFiles.
                            try
                            {
                                System.IO.File.Delete(text);
                                destrFiles.Add(text);
                            }
                            catch (Exception exc)
                            {
                                GlobalSettings.LogError("Error intercepted when removing obsolete area map file: " + exc.Message);
                            }
                        }
                    }
                    // deletedAreaFiles is assigned only when at least one file was removed;
                    // otherwise it keeps its earlier value.
                    if (destrFiles.Any())
                    {
                        arrays.deletedAreaFiles = destrFiles.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Error intercepted when removing obsolete area map files: " + ex.Message);
                }
            }
        }

        public AreaPolygonSaveResult Save(IZennoDor shellProvider, Guid areaGuid, InitComputeInfo computeInfo, AreaInfo areaInfo, int? id)

        {

            // A null format returns null without logging, unlike the checks that follow.
            ImageFormat imageFormat = computeInfo.areaImageFormat;
            if (imageFormat == null)
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(computeInfo.areaFolder))
            {
                shellProvider.Logger.LogWarn("Area folder is not selected!");
                return null;
            }
            GroupOrElementInfo elementByGuid = shellProvider.GetElementNodeInfo(ElementType.Area, areaGuid);
            if (elementByGuid == null)
            {
                shellProvider.Logger.LogError("Area element is not found!");
                return null;
            }
            bool flag = true;
            if (!System.IO.Directory.Exists(computeInfo.areaFolder))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(computeInfo.areaFolder);
                }
                catch (Exception ex3)
                {
                    flag = false;
                    shellProvider.Logger.LogError("Error intercepted while creating AreaFolder: " + ex3.Message);
                }
            }
            // If the folder could not be created, Save stops before anything is written.
            if (!flag)
            {
                return null;
            }
            string text2 = null;
            // Only these three formats get an extension; any other format, such as Jpeg, is
            // rejected with an error.
            if (imageFormat == ImageFormat.Bmp)
            {
                text2 = ".bmp";
            }
            else if (imageFormat == ImageFormat.Png)
            {
                text2 = ".png";
            }
            else if (imageFormat == ImageFormat.Gif)
            {
                text2 = ".gif";
            }
            if (text2 == null)
            {
                shellProvider.Logger.LogError("Area image format is not supported!");
                return null;
            }
            try
            {
                if (areaInfo.BmpImage != null)
                {
                    string path;
                    // id is treated as zero-based and shown as id + 1. For example, id 0 and
                    // element "Lake" with Png give "1 - Lake.bin" and "1 - Lake.png" inside the
                    // area folder.
                    if (id.HasValue)
                    {
                        int? num2 = id;
                        int? num3 = (num2.HasValue ? new int?(num2.GetValueOrDefault() + 1) : null);
                        path = num3.ToString() + " - " + elementByGuid.Name;
                    }
                    else
                    {
                        path = elementByGuid.Name;
                    }
                    string path2 = Path.Combine(computeInfo.areaFolder, path);
                    string text5 = path2 + ".bin";
                    string text6 = path2 + text2;
                    // The binding text gets the bare name and the image file name without the
                    // folder, so it refers to the image relative to the area folder.
                    string contents = computeInfo.initInfo.AreaCalculation.CreateBindingFileText(areaInfo.BindingPoints, path, areaInfo.BmpImage.Size, path + text2);
                    // A failed write of either file is only logged. Save still returns a result
                    // holding both paths, even if one of those files was not written.
                    try
                    {
                        System.IO.File.WriteAllText(text5, contents, System.Text.Encoding.GetEncoding(1251));
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Error intercepted while creating area file: " + ex.Message);
                    }
                    try
                    {
                        areaInfo.BmpImage.Save(text6, imageFormat);
                    }
                    catch (Exception ex2)
                    {
                        shellProvider.Logger.LogError("Error intercepted while saving area bitmap: " + ex2.Message);
                    }
                    // The bitmap is disposed and cleared even if saving failed. A second Save with
                    // the same areaInfo then logs "BmpImage is null!" and returns null.
                    areaInfo.BmpImage.Dispose();
                    areaInfo.BmpImage = null;
                    // In a 32-bit process, two collections around the finalizer wait reclaim the
                    // released bitmap's memory before returning.
                    if (!Environment.Is64BitProcess)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                    return new AreaPolygonSaveResult(text5, text6);
                }
                shellProvider.Logger.LogError("BmpImage is null!");
            }
            catch (Exception ex3)
            {
                shellProvider.Logger.LogError("Error intercepted while saving area bitmap: " + ex3.Message + " - " + elementByGuid.Name);
            }
            return null;
        }
    }
}

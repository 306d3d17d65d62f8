/*
 * Helpers for the UI layer: copying an image collection, finding controls of a given type inside a
 * module's panels, building offline store file names for a server, schema and user, and building
 * the data source list for a lookup editor. The source list comes from the viewer's trips selector
 * and database GUIDs. Those are resolved to module infos, sorted, given localized captions and
 * optionally topped with an auto-select entry, while the caller's current selection index is kept
 * in step.
 */
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Classes;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.Localization;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.ModuleProviders;
using DryIoc;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IDeviceDataBase = GarraTix.IDeviceDataBase;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;


namespace ZennoDor.UI.Extenders
{
    public static class OtherExtenders
    {
        public static ImageCollection createCopy(this ImageCollection images)
        {
            ImageCollection newCollection = new ImageCollection();
            // Each image is cloned under a lock on the source image and re-added with its original
            // key, so the copy shares no image objects with the source.
            for (Int32 i = 0; i < images.Images.Count; i++)
            {
                System.Drawing.Image img = images.Images[i];
                lock (img)
                {
                    newCollection.AddImage((System.Drawing.Image)img.Clone(), images.Images.KeyOf(i));
                }
            }
            // The image size is set only after all images have been added.
            newCollection.ImageSize = images.ImageSize;

            return newCollection;
        }

        public static Control[] getModuleContainers<T>(this InstalledModule iModule)
            where T : Control
        {

            // The module is cast to the concrete UI InstalledModule type to get its controls, so
            // another implementation of the interface would fail this cast.
            var containers = ((ZennoDor.UI.Classes.InstalledModule)iModule).GetModuleControls();
            if (containers == null) return null;
            List<T> lst = new List<T>();
            // the containers are controls on the module's panels (a panel's device or geofence selector place)
            void find(Control control) { if (control is T tc) lst.Add(tc); foreach (Control child in control.Controls) find(child); }
            foreach (ModuleControl c in containers.Where((e)=>e!=null))
            {
                find(c);
            }
            // Returns null rather than an empty array when nothing matches, so callers must check
            // for null.
            return lst.Count > 0 ? lst.ToArray() : null;
            
        }
        /// <summary>
        /// Slashes and GlobalSettings.DSC are replaced with '-' in both host and login so neither
        /// adds path levels; e.g. host "a/b", port 8080, login "u" gives
        /// "&lt;schemaGUID&gt;-a-b-8080-u.dbf" inside dataFolder.
        /// </summary>
        public static String getOfflineStoreFileName(this HostEndPoint server, String dataFolder, Guid schemaGUID, String userLogin)
        {
            String sName = server.hostName.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
            String uName = userLogin.Replace('/', '-').Replace(GlobalSettings.DSC, '-');
            return Path.Combine(dataFolder, schemaGUID + "-" + sName + "-" + server.port + "-" + uName + ".dbf");
        }
        
    
        public static String[] getOfflineStoreFileNames(this Guid schemaGUID, String dataFolder)
        { 
            // The pattern matches every .dbf file whose name begins with the schema GUID, which is
            // how getOfflineStoreFileName names files; the names are returned lower-cased.
            return Directory.EnumerateFiles(dataFolder, schemaGUID + "*.dbf", SearchOption.TopDirectoryOnly).Select((fName) => fName.ToLower()).ToArray();
        }
        public static LookUpEditItem[] getSourceItems(IZennoDor shellProvider, String currName, String str_Autoselect, ref Int32 currIndex)
        {
            Guid tripsSelectorGuid = ((GarraTix.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetTripsSelectorGuid();
            var addTS = tripsSelectorGuid != Guid.Empty;
            List<SourceModuleInfo> guidList = new List<SourceModuleInfo>();
            // A non-empty trips selector GUID is put in the list before any database GUIDs.
            if (addTS)
            {
                guidList.Add(new SourceModuleInfo(SourceModuleInfo.Type.TripsSelector, tripsSelectorGuid));
            }
            Guid[] dbGuids = ((GarraTix.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetDataBaseGuidArray();
            if (dbGuids != null)
            {
                guidList.AddRange(dbGuids.Select((e) => new SourceModuleInfo(SourceModuleInfo.Type.DataBase, e)));
            }

            if (guidList.Count == 0)
            {
                return new LookUpEditItem[] { };
            }

            // infos runs parallel to guidList: index k of each describes the same source.
            Int32 i = 0, N = guidList.Count;
            ModuleInfo[] infos = new ModuleInfo[N];
            foreach (var g in guidList)
            {
                infos[i++] = shellProvider.GetModuleInfo(g.guid);
            }

            // Exchange sort by ModuleInfo.Compare that swaps guidList and infos together so the
            // two lists stay aligned.
            for (Int32 j = 0; j < N - 1; j++)
            {
                for (Int32 l = j + 1; l < N; l++) if (ModuleInfo.Compare(infos[j], infos[l]) > 0)
                    {
                        SourceModuleInfo v = guidList[j];
                        guidList[j] = guidList[l];
                        guidList[l] = v;
                        ModuleInfo u = infos[j];
                        infos[j] = infos[l];
                        infos[l] = u;
                    }
            }


            // Only neighbours in the sorted order are compared, case-insensitively; both items of
            // a matching pair are flagged, and the flagged items later get no name suffix.
            Boolean[] dups = new Boolean[N];
            for (Int32 i1 = 0, i2 = 1; i2 < N; i1++, i2++)
            {
                if (String.Compare(infos[i1]?.Caption, infos[i2]?.Caption, true) == 0)
                {
                    dups[i2] = dups[i1] = true;
                }
            }

            List<LookUpEditItem> aList = new List<LookUpEditItem>(1 + N);

            // Records whether currName was found, so currIndex can be shifted after the
            // auto-select insert; if several names match, the last one wins, and currIndex is left
            // unchanged when none does.
            Boolean ret = false;
            for (Int32 j = 0; j < N; j++)
            {
                var info = infos[j];
                // A source whose module info is null is skipped, so aList may end up shorter than
                // N.
                if (info != null)
                {
                    var t = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage.CommonFields;
                    // Database modules get the localized online-data caption and other modules the
                    // report-data caption, followed by ":Name" unless the caption was flagged as a
                    // duplicate.
                    String caption = (info.module is IDeviceDataBase ? t.str_OnlineData : t.str_ReportData);
                    if (!dups[j]) caption += ":" + info.Name;
                    if (info.Name == currName) { ret = true; currIndex = aList.Count; }
                    aList.Add(new LookUpEditItem(guidList[j], caption));
                }
            }


            // The auto-select entry is added only when there is more than one source; e.g. if the
            // match sat at index 1, currIndex becomes 2 once the entry is inserted at 0.
            if (aList.Count > 1)
            {
                aList.Insert(0, new LookUpEditItem(SourceModuleInfo.Empty, str_Autoselect));
                if (ret) currIndex += 1;
            }
            return aList.ToArray();
        }




    }
}

/*
 * Keeps camera entries that are addressed by their 1-based Id rather than by list position. The
 * counted constructor creates entries numbered 1 to N, all disabled. SetEnabledCameras switches on
 * the listed Ids through the indexer, and GetEnabledCameras reads back the Ids of enabled entries
 * in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class CamerasSettingsCollection
    {
        private List<CameraItem> camerasList;
        public List<CameraItem> CamerasList { get => camerasList; set => camerasList = value; }
        public int CamerasCount { get => CamerasList.Count; }

        public CamerasSettingsCollection()
        {
            CamerasList = new List<CameraItem>();
        }

        public CamerasSettingsCollection(int CameraCount)
        {
            CamerasList = new List<CameraItem>(CameraCount);

            for (var i = 0; i < CameraCount; i++)
            {
                CamerasList.Add(new CameraItem() { Id = i + 1 });
            }
        }


        public CameraItem this[int index]
        {
            get
            {
                // The range check uses the count, so it assumes Ids run from 1 to Count; with 3
                // cameras, index 0 or 4 throws.
                if (index < 1 || index > CamerasCount)
                    throw new IndexOutOfRangeException("Getting the value from CamerasSettingsCollection with index " + index + "  is not allowed, allowed range is 1-" + CamerasCount);

                // Gives null when no entry carries this Id, as can happen after CamerasList is
                // replaced.
                return CamerasList.FirstOrDefault(c => c.Id == index);
            }
        }

        public void SetEnabledCameras(List<int> enabledIndexes)
        {
            if(enabledIndexes != null)
            {
                foreach (var index in enabledIndexes)
                {
                    // An out-of-range Id throws, leaving Ids already processed enabled; unlisted
                    // cameras keep their state.
                    this[index].Enabled = true;
                }
            }

        }

        public List<int> GetEnabledCameras()
        {
            return CamerasList.Where(c => c.Enabled).Select(c => c.Id).ToList();
        }

    }
}

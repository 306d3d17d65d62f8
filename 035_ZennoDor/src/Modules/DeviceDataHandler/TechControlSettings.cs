/*
 * Stores an array of inspected objects, which is null until set, and a selected tab page index
 * that starts at 0.
 */
using GarraTix;


namespace ZennoDor.Modules.DeviceDataHandler
{
    public class TechControlSettings : BasicSettings
    {
        private InspectedObject[] inspectedObjects;
        private int selectedTabPageIndex = 0;

        public InspectedObject[] InspectedObjects { get => inspectedObjects; set => inspectedObjects = value; }
        public int SelectedTabPageIndex { get => selectedTabPageIndex; set => selectedTabPageIndex = value; }
    }
}

/*
 * Holds one camera's numeric Id and a flag for whether it is enabled.
 */
namespace ZennoDor.Modules.DeviceDataHandler
{
    public class CameraItem
    {
        private int id;
        private bool enabled;

        public int Id { get => id; set => id = value; }
        public bool Enabled { get => enabled; set => enabled = value; }

    }
}

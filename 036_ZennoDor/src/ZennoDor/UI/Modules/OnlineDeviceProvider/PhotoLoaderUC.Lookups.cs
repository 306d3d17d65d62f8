/*
 * Helpers that link grid rows to photo objects and turn a device GUID into a host and port pair;
 * ResolveHost asks two lookups for the parts and gives up unless both come back.
 */
using DataLoader;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        #region Работа со строками таблицы

        //Получаем имя хоста и порт устройства; если чего-то нет - возвращаем null
        private Tuple<string, int> ResolveHost(Guid deviceGUID)
        {
            // The value from GetSerialNumber serves as the port.
            int? port = GetSerialNumber(deviceGUID);
            string hostName = GetHostName(deviceGUID);

            // A port of zero passes this check; only a missing value or an empty host name fails.
            if (!port.HasValue || string.IsNullOrEmpty(hostName))
                return null;

            return new Tuple<string, int>(hostName, port.Value);
        }

        private object GetRowObject(int rowHandle)
        {
            return gridView.GetRow(rowHandle);
        }

        private int FindRowHandle(PhotoInfoExt photo)
        {
            return gridView.FindRow(photo);
        }

        private Tuple<int, PhotoInfoExt> GetPhotoByHandle(int rowHandle)
        {
            // The cast with as gives a null photo when the row is not a PhotoInfoExt, but the
            // handle is still returned.
            return new Tuple<int, PhotoInfoExt>(rowHandle, gridView.GetRow(rowHandle) as PhotoInfoExt);
        }

        #endregion
    }
}

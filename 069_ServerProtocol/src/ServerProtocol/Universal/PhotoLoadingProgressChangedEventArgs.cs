using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Обеспечивает данные для уведомления о ходе загрузки фотографий съемки.
    /// </summary>
    public class PhotoLoadingProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Инициализирует новый экземпляр <see cref="PhotoLoadingProgressChangedEventArgs"/>.
        /// </summary>
        /// <param name="photoInfos">Сведения о загруженных фотографиях.</param>
        public PhotoLoadingProgressChangedEventArgs(IList<PhotoInfo> photoInfos)
        {
            // Wraps the caller's list without copying, so later changes to that list show through;
            // a null list throws.
            PhotoInfos = new ReadOnlyCollection<PhotoInfo>(photoInfos);
        }

        /// <summary>
        /// Сведения о загруженных фотографиях.
        /// </summary>
        public ReadOnlyCollection<PhotoInfo> PhotoInfos { get; private set; }
    }
}

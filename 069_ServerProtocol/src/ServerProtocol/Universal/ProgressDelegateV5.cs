namespace ServerProtocol.Universal
{
    using System;

    /// <summary>
    /// Делегат для оповещения о ходе закачки.
    /// </summary>
    /// <param name="serialNumber">Серийный/справочный номер устройства</param>
    /// <param name="date">Дата записей</param>
    /// <param name="sizeOnClient">Объем данных на клиентском устройстве</param>
    /// <param name="sizeOnServer">Объем данных на сервере для выгрузки</param>
    /// <param name="received">Количество полученных данных</param>
    /// <param name="totalSize">Общий объем при положительном значении, либо шаг при отрицательном</param>
    /// <see cref="TrackProgressPosition.BodyData"/>
    internal delegate void ProgressDelegateV5(int serialNumber, DateTime date, int sizeOnClient, int sizeOnServer, int received, int totalSize);
}

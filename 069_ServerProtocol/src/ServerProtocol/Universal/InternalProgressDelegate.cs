namespace ServerProtocol.Universal
{
    /// <summary>
    /// Делегат для оповещения об ходе закачки
    /// </summary>
    /// <param name="received">Количество полученных данных</param>
    /// <param name="totalSize">Общий объем при положительном значении, либо шаг при отрицательном</param>
    /// <see cref="TrackProgressPosition.BodyData"/>        
    internal delegate void InternalProgressDelegate(int received, int totalSize);
}

namespace ZennoDor
{
    //нужно только для того, чтобы обозначить, для какого контрола открывается модуль
    public enum ControlType
    {
        None = 0,
        GroupsList = 1,
        TimeSpanSelector = 2,
        TripsList = 3,

        DPRepoter = 4, 
        DPCard = 5,
        TCStages = 6,
        TCReceiving = 7,
        TCOther = 8,

        MPMap = 9,
        MPIndicators = 10,
        MPGraphs = 11,
        MPPlayer = 12,

        EntriesList = 13
    }
}

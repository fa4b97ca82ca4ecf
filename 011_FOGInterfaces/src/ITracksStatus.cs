namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс характеризушийся отслеживанием статуса объектов.
    /// </summary>
    public interface ITracksStatus
    {
        /// <summary>
        /// Статус.
        /// </summary>
        FogRowStatuses Status { get; set; }
    }
}

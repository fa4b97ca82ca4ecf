namespace FOG.Interfaces
{
    /// <summary>
    /// Технологичекое событие, уведомляющее об изменении, резльтате модифицированного набора результатов расчета.
    /// Генерируется, в частности, результатом загрузки информации для анимации.
    /// </summary>
    /// <param name="keepExtent">Флаг, опреляющий нужно ли сбрасывать экстент,или же оставлить прежний экстент.</param>
    public delegate void OnProfileDatasetModified(bool keepExtent);
}

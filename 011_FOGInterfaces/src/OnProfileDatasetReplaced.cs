namespace FOG.Interfaces
{
    /// <summary>
    /// Технологичекое событие, уведомляющее об изменении, резльтате заменного набора результатов расчета.
    /// Генерируется, в частности, результатом вычисления моделирования.
    /// </summary>
   public delegate void OnProfileDatasetReplaced();
}

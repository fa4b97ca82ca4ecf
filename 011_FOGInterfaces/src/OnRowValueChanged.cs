namespace FOG.Interfaces
{
    /// <summary>
    /// Событие при изменении значений в строковом объекте.
    /// </summary>
    /// <param name="sender">Объект инициатор.</param>
    /// <param name="valueIndex">Индекс поля.</param>
    /// <param name="previousValue">Предыдущее значение.</param>
    public delegate void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue);
}

namespace FOG.Interfaces
{
    /// <summary>
    /// Событие запускается метод старващий новый расчет.
    /// </summary>
    public delegate void StartSimulationEventHandler();
}

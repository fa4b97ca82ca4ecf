namespace FOG.Interfaces
{
    /// <summary>
    /// Генерируеся при измененпии физического экстента, в результате зуммирования
    /// или перемещения.
    /// </summary>
    /// <param name="currentPhysicalDomains">Текущие экстенты.</param>
    public delegate void OnPhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains);
}

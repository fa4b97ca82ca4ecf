namespace FOG.Interfaces
{
    /// <summary>
    /// Произошло изменение специфичных объектов.
    /// </summary>
    public delegate void SpecificObjectChanged();
}

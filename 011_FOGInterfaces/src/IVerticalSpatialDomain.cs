namespace FOG.Interfaces
{
    /// <summary>
    /// Описатель вертикального домена.
    /// </summary>
    public interface IVerticalSpatialDomain
    {
        /// <summary>
        /// Нижняя граница.
        /// </summary>
        double ZMin { get; }

        /// <summary>
        /// Верхняя граница.
        /// </summary>
        double ZMax { get; }
    }
}
